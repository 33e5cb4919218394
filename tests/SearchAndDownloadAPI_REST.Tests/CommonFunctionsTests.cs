/*
 * Checks GetEntityDetails against the in-memory organisation service. Three-part filters must
 * filter, even with '&' or further colons in the value, while the two-part city:Leeds must not. In
 * the first call the contact record and Jones drop out by entity and name, and 30 is expected over
 * Leeds's 10, so the higher revenue must come first.
 */
using Microsoft.Xrm.Sdk;
using SearchAndDownloadAPI_REST;
using Stubs.Crm;
using Xunit;

public class CommonFunctionsTests
{
    private static Entity Record(string entityName, string name, string city, int revenue)
    {
        Entity entity = new Entity(entityName);
        entity["name"] = name;
        entity["city"] = city;
        entity["revenue"] = revenue;
        return entity;
    }

    [Fact]
    public void GetEntityDetails_FiltersOnWellFormedConditionsAndTakesFirstInOrder()
    {
        OrganizationService service = new OrganizationService(new[]
        {
            Record("account", "Smith & Sons", "Leeds", 10),
            Record("account", "Smith & Sons", "York", 30),
            Record("account", "Jones", "York", 50),
            Record("contact", "Smith & Sons", "York", 90),
            Record("account", "Open 09:00-17:00", "York", 20),
        });

        Entity found = CommonFunctions.GetEntityDetails(service, "account", new[] { "name", "city" },
            new[] { "name:eq:Smith & Sons", "city:Leeds" }, "revenue", true);

        Assert.Equal("account", found.LogicalName);
        Assert.Equal(30, found["revenue"]);

        found = CommonFunctions.GetEntityDetails(service, "account", new string[0],
            new[] { "name:eq:Open 09:00-17:00" }, "revenue", true);

        Assert.Equal(20, found["revenue"]);
    }
}
