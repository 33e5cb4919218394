/*
 * Plain data classes describing the JSON body of a document search call and the JSON it returns.
 * None of them carry attributes, so with Json.NET's default settings each property name is used as
 * the JSON key. The request side nests from SearchdocumentRequest through NGOExecuteAPIBDO,
 * InputData and NGOSearchDocumentExtInput down to a list of criteria. The response side nests from
 * SearchdocumentResponse_res through the output block to a list of search results, each holding
 * one Document_res with its data definition fields. Nearly every scalar, counts and flags
 * included, is typed as string, so callers parse numbers themselves.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Web;

/// <summary>
/// Wrapper whose only member is the criteria list; in JSON the list sits one level below the
/// DataDefCriterion key of NGOSearchDocumentExtInput, under DataDefCriteria.
/// </summary>
public class DataDefCriterion
{
    public List<DataDefCriterion2> DataDefCriteria { get; set; }
}

/// <summary>
/// One search criterion; camel-case names such as indexId keep their exact casing in serialized
/// JSON, while DataDefIndex stays Pascal case.
/// </summary>
public class DataDefCriterion2
{
    public string DataDefIndex { get; set; }

    public string indexId { get; set; }

    /// <summary>
    /// The @ prefix lets the C# keyword operator be used as a property name; the @ is not part of
    /// the name, so the JSON key is operator.
    /// </summary>
    public string @operator { get; set; }

    public string indexValue { get; set; }

    public string joinCondition { get; set; }
}

public class InputData
{
    /// <summary>
    /// The underscore in the property name is kept, so the JSON key is NGOSearchDocumentExt_Input.
    /// </summary>
    public NGOSearchDocumentExtInput NGOSearchDocumentExt_Input { get; set; }
}

/// <summary>
/// Envelope for the input block; the other members travel beside inputData at the same level, not
/// inside it.
/// </summary>
public class NGOExecuteAPIBDO
{
    public InputData inputData { get; set; }

    public string base64Encoded { get; set; }

    public string locale { get; set; }

    public string authToken { get; set; }

    public string authTokenType { get; set; }
}

public class NGOSearchDocumentExtInput
{
    public string Option { get; set; }

    public string CabinetName { get; set; }

    public string UserDBId { get; set; }

    public string LookInFolder { get; set; }

    public string IncludeSubFolder { get; set; }

    public DataDefCriterion DataDefCriterion { get; set; }

    public string SearchScope { get; set; }

    public string OrderBy { get; set; }

    public string SearchOnAlias { get; set; }

    public string Keywords { get; set; }

    public string MainGroupId { get; set; }

    public string SortOrder { get; set; }

    public string GroupIndex { get; set; }

    /// <summary>
    /// StartFrom and NoOfRecordsToFetch are strings like the rest, so page offsets or counts must
    /// be formatted as text before assignment.
    /// </summary>
    public string StartFrom { get; set; }

    public string NoOfRecordsToFetch { get; set; }

    public string DataAlsoFlag { get; set; }
}

public class SearchdocumentRequest
{
    public NGOExecuteAPIBDO NGOExecuteAPIBDO { get; set; }
}
//request


//reponse
public class AnotherLanguage_res
{
    public string Locale { get; set; }

    public string Name { get; set; }
}

/// <summary>
/// Holds a single AnotherLanguage object rather than a list, and both DataClassMetaData_res and
/// FieldMetaData_res reuse this type.
/// </summary>
public class AnotherLanguages_res
{
    public AnotherLanguage_res AnotherLanguage { get; set; }
}

public class DataClassMetaData_res
{
    public AnotherLanguages_res AnotherLanguages { get; set; }
}

public class DataDefinition_res
{
    public Fields_res Fields { get; set; }

    public string DataDefName { get; set; }

    public string DataDefIndex { get; set; }

    public DataClassMetaData_res DataClassMetaData { get; set; }
}

public class Document_res
{
    public string FinalizedDateTime { get; set; }

    public string Owner { get; set; }

    public string FinalizedFlag { get; set; }

    public string OriginalFolderLocation { get; set; }

    public string ISIndex { get; set; }

    public string SignFlag { get; set; }

    public string OwnerType { get; set; }

    public string FiledByUser { get; set; }

    public OwnerInfo_res OwnerInfo { get; set; }

    public string DocumentName { get; set; }

    public string LoginUserRights { get; set; }

    public string Comment { get; set; }

    public string DocStatus { get; set; }

    public string CheckoutStatus { get; set; }

    public string RecordFlag { get; set; }

    public string AccessDateTime { get; set; }

    /// <summary>
    /// NoOfPages is the one list of plain strings in Document_res; every other scalar member is a
    /// single string.
    /// </summary>
    public List<string> NoOfPages { get; set; }

    public string DocumentSize { get; set; }

    public string DocumentType { get; set; }

    public string ISSecureFlag { get; set; }

    public string DocumentVersionNo { get; set; }

    public string EnableLog { get; set; }

    public string CreatedByAppName { get; set; }

    public DataDefinition_res DataDefinition { get; set; }

    public string OwnerIndex { get; set; }

    public string FTSFlag { get; set; }

    public string ReferenceFlag { get; set; }

    public string VersionFlag { get; set; }

    public string CreationDateTime { get; set; }

    public string ExpiryDateTime { get; set; }

    public string RevisedDateTime { get; set; }

    public string Author { get; set; }

    public string ThumbnailFlag { get; set; }

    public string ParentFolderIndex { get; set; }

    public string PullPrintFlag { get; set; }

    public string DocumentLock { get; set; }

    public string DocumentIndex { get; set; }

    public string DocOrderNo { get; set; }
}

public class Field_res
{
    public string IndexName { get; set; }

    public string IndexId { get; set; }

    public FieldMetaData_res FieldMetaData { get; set; }

    public string IndexFlag { get; set; }

    public string UsefulInfoFlag { get; set; }

    public string Pickable { get; set; }

    public string IndexAttribute { get; set; }

    public string IndexType { get; set; }

    public string UsefulInfosize { get; set; }

    public string IndexLength { get; set; }

    public string IndexValue { get; set; }
}

public class FieldMetaData_res
{
    public AnotherLanguages_res AnotherLanguages { get; set; }
}

public class Fields_res
{
    public List<Field_res> Field { get; set; }
}

public class NGOExecuteAPIResponseBDO_res
{
    public string base64Encoded { get; set; }

    public string statusCode { get; set; }

    public OutputData_res outputData { get; set; }
}

public class NGOSearchDocumentExtOutput_res
{
    public string Status { get; set; }

    public string MaximumHitCount { get; set; }

    public string UserDBId { get; set; }

    public string TotalNoOfRecords { get; set; }

    public string NoOfRecordsFetched { get; set; }

    public string Option { get; set; }

    public string Error { get; set; }

    public SearchResults_res SearchResults { get; set; }

    public string LoginUserIndex { get; set; }
}

public class OutputData_res
{
    public NGOSearchDocumentExtOutput_res NGOSearchDocumentExt_Output { get; set; }
}

public class OwnerInfo_res
{
    public string Type { get; set; }

    public string PersonalName { get; set; }

    public string Index { get; set; }

    public string Name { get; set; }
}

public class SearchdocumentResponse_res
{
    public NGOExecuteAPIResponseBDO_res NGOExecuteAPIResponseBDO { get; set; }
}

public class SearchResult_res
{
    public Document_res Document { get; set; }
}

public class SearchResults_res
{
    /// <summary>
    /// Each entry wraps one Document_res under a Document key, so reaching a document name takes
    /// SearchResult[i].Document.DocumentName.
    /// </summary>
    public List<SearchResult_res> SearchResult { get; set; }
}
