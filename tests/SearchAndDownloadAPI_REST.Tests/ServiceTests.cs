using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.ServiceModel.Web;
using Newtonsoft.Json.Linq;
using SearchAndDownloadAPI_REST;
using Xunit;

/// <summary>
/// Hosts the service at ServiceUrl and the archive stand-in at SearchUrl's address for each test;
/// the tests share one class so they don't race for the ports.
/// </summary>
public class ServiceTests : IDisposable
{
    private readonly WebServiceHost host = new WebServiceHost(typeof(Service), new Uri(ConfigurationManager.AppSettings["ServiceUrl"]));
    /// <summary>
    /// The one listener is bound to SearchUrl's scheme, host and port, so Download reaches it only
    /// if DownloadUrl shares that address.
    /// </summary>
    private readonly HttpListener archive = Stubs.Archive.Program.Start(new Uri(ConfigurationManager.AppSettings["SearchUrl"]).GetLeftPart(UriPartial.Authority) + "/");

    /// <summary>
    /// xUnit builds a new instance for each test and disposes it afterwards, so each test opens its
    /// own host and listener, and closing them frees the ports.
    /// </summary>
    public ServiceTests()
    {
        host.Open();
    }

    public void Dispose()
    {
        archive.Close();
        host.Close();
    }

    private static JObject Post(string operation, string json)
    {
        using (WebClient client = new WebClient())
        {
            client.Headers[HttpRequestHeader.ContentType] = "application/json";
            return JObject.Parse(client.UploadString(ConfigurationManager.AppSettings["ServiceUrl"] + operation, json));
        }
    }

    private static string SearchBody(string customerNo, string docType, string searchOperator)
    {
        return "{\"SearchOperator\":\"" + searchOperator + "\",\"SearchRequest\":[{\"CategoryID\":\"CAT1\",\"DocumentID\":\"DOC1\",\"ReferenceID\":\"REF1\",\"DataClassParam\":["
            + "{\"DocSearchParamId\":\"11\",\"Value\":\"" + customerNo + "\"},{\"DocSearchParamId\":\"12\",\"Value\":\"" + docType + "\"}]}]}";
    }

    [Fact]
    public void Search_ReturnsArchiveHitsMappedToTheContract()
    {
        JObject answer = Post("Search", SearchBody("C200", "Contract", "Or"));

        Assert.Equal("CAT1", (string)answer["CategoryId"]);
        Assert.Equal("REF1", (string)answer["ReferenceId"]);
        JArray hits = (JArray)answer["SearchResponse"];
        Assert.Equal(2, hits.Count);
        Assert.Equal("102", (string)hits[0]["OmniDocIndex"]);
        Assert.Equal("202", (string)hits[0]["OmniDocImageIndex"]);
        Assert.Equal("1", (string)hits[0]["VID"]);
        Assert.Equal("contract-c100.txt", (string)hits[0]["FileName"]);
        Assert.Equal("Service contract", (string)hits[0]["Description"]);
        Assert.Equal("2026-02-11 09:00:00", (string)hits[0]["UploadedDate"]);
        Assert.Equal("Contract", (string)hits[0]["DataClassParam"][1]["Value"]);
        Assert.Equal("0", (string)hits[0]["Error"][0]["Code"]);
        Assert.Equal("203", (string)hits[1]["OmniDocImageIndex"]);
        Assert.Equal("2", (string)hits[1]["VID"]);
    }

    [Fact]
    public void Search_NoHitsGivesEmptyListAndArchiveDownGivesOneError()
    {
        // With And, no document holds both values, so the list is empty and carries no error
        // entry.
        Assert.Empty((JArray)Post("Search", SearchBody("C200", "Contract", "And"))["SearchResponse"]);

        // Once the listener is closed, the archive call fails, and the service reports one entry
        // with a non-zero code.
        archive.Close();
        JArray failed = (JArray)Post("Search", SearchBody("C200", "Contract", "Or"))["SearchResponse"];

        Assert.Single(failed);
        Assert.NotEqual("0", (string)failed[0]["Error"][0]["Code"]);
    }

    [Fact]
    public void Download_GivesEachEntryItsContentOrItsOwnError()
    {
        JArray downloads = (JArray)Post("Download", "{\"DownloadRequest\":[{\"GlobalId\":\"G1\",\"OmniDocImageIndex\":\"203\",\"FileName\":\"invoice-1002.txt\"},"
            + "{\"GlobalId\":\"G2\",\"OmniDocImageIndex\":\"999\",\"FileName\":\"missing.txt\"}]}")["DownloadResponse"];

        Assert.Equal(2, downloads.Count);
        Assert.Equal("G1", (string)downloads[0]["GlobalId"]);
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "documents", "invoice-1002.txt")), Convert.FromBase64String((string)downloads[0]["ByteArray"]));
        Assert.Equal("0", (string)downloads[0]["Error"][0]["Code"]);
        Assert.Equal("G2", (string)downloads[1]["GlobalId"]);
        // A non-zero status leaves ByteArray null and passes the archive's code and message
        // through.
        Assert.Null((string)downloads[1]["ByteArray"]);
        Assert.Equal("1", (string)downloads[1]["Error"][0]["Code"]);
        Assert.Equal("Document 999 not found", (string)downloads[1]["Error"][0]["Description"]);
    }
}
