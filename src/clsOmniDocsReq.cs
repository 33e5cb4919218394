/*
 * Plain request classes for the download and search calls with no serialization attributes, so
 * default serializers use the property names unchanged as keys. A download request lists items by
 * GlobalId, OmniDocImageIndex and FileName. A search request carries sender metadata plus a list
 * of criteria, each with its own DataClassParam pairs.
 */
using System.Collections.Generic;

public class clsOmniDownloadReq
{
    public List<Downloadrequest> DownloadRequest { get; set; }

    public string Identifier { get; set; }

    public string SourceSystemName { get; set; }
}

public class Downloadrequest
{
    public string GlobalId { get; set; }

    public string OmniDocImageIndex { get; set; }

    public string FileName { get; set; }
    
}

public class clsOmniSearchReq
{

    public searchMetadata Metadata { get; set; }
    public List<SearchRequest> SearchRequest { get; set; }

    public string SourceSystemName { get; set; }

    /// <summary>
    /// SearchOperator is a free string, and nothing here limits its values.
    /// </summary>
    public string SearchOperator { get; set; }
}

public class searchMetadata
{
    public searchSender Sender { get; set; }
}

public class searchSender
{
    public string LogicalID { get; set; }

    public string TaskID { get; set; }

    public string ReferenceID { get; set; }

    public string CreationDateTime { get; set; }

    public string TODID { get; set; }
}

public class SearchRequest
{
    public string CategoryID { get; set; }

    public string DocumentID { get; set; }

    public string ReferenceID { get; set; }
    
    public string FileName { get; set; }

    public string Description { get; set; }

    public List<searchDataClassParam> DataClassParam { get; set; }
}

public class searchDataClassParam
{
    public string DocSearchParamId { get; set; }

    public string Value { get; set; }
}
