/*
 * Starts the whole app in memory with WebApplicationFactory and checks served HTML: the
 * prerendered grid's four rows with the Blazor Server script, the router's not-found text, and,
 * under the Production environment, the error page.
 */
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using BlazorApp1;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

public class HostTests
{
    [Fact]
    public async Task ServesPrerenderedGridNotFoundAndErrorPages()
    {
        using var factory = new WebApplicationFactory<Program>();
        var client = factory.CreateClient();

        var grid = await client.GetStringAsync("/grid");
        Assert.Equal(4, Regex.Matches(grid, "<tr>").Count);
        Assert.Contains("_framework/blazor.server.js", grid);
        Assert.Contains("nothing at this address", await client.GetStringAsync("/no-such-page"));

        using var production = factory.WithWebHostBuilder(builder => builder.UseEnvironment("Production"));
        Assert.Contains("An error occurred", await production.CreateClient().GetStringAsync("/Error"));
    }
}
