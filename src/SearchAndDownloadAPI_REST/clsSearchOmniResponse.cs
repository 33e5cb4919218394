/*
 * Response shapes for a download call and a search call, marked for DataContractSerializer so that
 * each member is written under its Name and in its Order rather than under its C# property name.
 * Both responses hold a list of per-item entries, and each entry carries its own list of code and
 * description error pairs. IsRequired is set on every member, so deserializing data that lacks any
 * of them throws.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SearchAndDownloadAPI_REST
{
    [DataContract(Name = "clsOmniDocsDownloadResponse")]
    public class clsOmniDocsDownloadResponse
    {
        /// <summary>
        /// Serialized as DownloadResponse, matching the property name; the entry type's contract
        /// name is Downloadresponse with a lower-case r.
        /// </summary>
        [DataMember(Name = "DownloadResponse", Order = 0, IsRequired = true)]
        public List<Downloadresponse> DownloadResponse { get; set; }
    }


    [DataContract(Name = "Downloadresponse")]
    public class Downloadresponse
    {
        /// <summary>
        /// The download prefix appears only in C#; the serialized names drop it, as in GlobalId.
        /// </summary>
        [DataMember(Name = "GlobalId", Order = 0, IsRequired = true)]
        public string downloadGlobalId { get; set; }

        [DataMember(Name = "OmniDocImageIndex", Order = 1, IsRequired = true)]
        public string downloadOmniDocImageIndex { get; set; }

        [DataMember(Name = "FileName", Order = 2, IsRequired = true)]
        public string downloadFileName { get; set; }

        /// <summary>
        /// The payload is carried as a string, not a byte array, despite its serialized name.
        /// </summary>
        [DataMember(Name = "ByteArray", Order = 3, IsRequired = true)]
        public string downloadByteArray { get; set; }

        [DataMember(Name = "Error", Order = 4, IsRequired = true)]
        public List<downloadError> Error { get; set; }
    }

    /// <summary>
    /// downloadError and searchError share the contract name Error and the same two members, Code
    /// then Description.
    /// </summary>
    [DataContract(Name = "Error")]
    public class downloadError
    {
        [DataMember(Name = "Code", Order = 0, IsRequired = true)]
        public string downloadCode { get; set; }

        [DataMember(Name = "Description", Order = 1, IsRequired = true)]
        public string downloadDescription { get; set; }
    }



    /// <summary>
    /// The class name differs from its contract name, so serialized output uses
    /// OmniDocsSearchResponse as the root element.
    /// </summary>
    [DataContract(Name = "OmniDocsSearchResponse")]
    public class clsOmniDocsSearchRes
    {
        [DataMember(Name = "SearchResponse", Order = 0, IsRequired = true)]
        public List<SearchResponse> SearchResponse { get; set; }

        [DataMember(Name = "CategoryId", Order = 1, IsRequired = true)]
        public string CategoryId { get; set; }

        [DataMember(Name = "DocumentId", Order = 2, IsRequired = true)]
        public string DocumentId { get; set; }

        [DataMember(Name = "ReferenceId", Order = 3, IsRequired = true)]
        public string ReferenceId { get; set; }
    }

    [DataContract(Name = "SearchResponse")]
    public class SearchResponse
    {
        [DataMember(Name = "GlobalId", Order = 0, IsRequired = true)]
        public string searchGlobalId { get; set; }

        [DataMember(Name = "OmniDocImageIndex", Order = 1, IsRequired = true)]
        public string searchOmniDocImageIndex { get; set; }

        [DataMember(Name = "OmniDocIndex", Order = 2, IsRequired = true)]
        public string searchOmniDocIndex { get; set; }

        [DataMember(Name = "VID", Order = 3, IsRequired = true)]
        public string searchVID { get; set; }

        [DataMember(Name = "FileName", Order = 4, IsRequired = true)]
        public string searchFileName { get; set; }
        
        [DataMember(Name = "Description", Order = 5, IsRequired = true)]
        public string searchDescription { get; set; }

        [DataMember(Name = "UploadedDate", Order = 6, IsRequired = true)]
        public string searchUploadedDate { get; set; }

        /// <summary>
        /// Each entry pairs a DocSearchParamId with a Value, the same pairing the request side
        /// sends in searchDataClassParam.
        /// </summary>
        [DataMember(Name = "DataClassParam", Order = 7, IsRequired = true)]
        public List<searchDataClassParamRes> dataClassParams { get; set; }
        
        /// <summary>
        /// Errors belong to each search entry rather than to the whole response, so entries report
        /// failures separately.
        /// </summary>
        [DataMember(Name = "Error", Order = 8, IsRequired = true)]
        public List<searchError> ListErrorResponse { get; set; }
    }

    [DataContract(Name = "Error")]
    public class searchError
    {
        [DataMember(Name = "Code", Order = 0, IsRequired = true)]
        public string searchCode { get; set; }

        [DataMember(Name = "Description", Order = 1, IsRequired = true)]
        public string searchDescription { get; set; }
    }

    [DataContract(Name = "DataClassParam")]
    public class searchDataClassParamRes
    {
        [DataMember(Name = "DocSearchParamId", Order = 0, IsRequired = true)]
        public string searchDocSearchParamId { get; set; }

        [DataMember(Name = "Value", Order = 1, IsRequired = true)]
        public string searchValue { get; set; }
    }
}
