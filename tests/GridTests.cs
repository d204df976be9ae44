/*
 * Renders the Grid page with bUnit and checks only its markup: a header and three data rows,
 * single-cell batch editing, and per-row split button menus. Row 0 is the header.
 */
using System.Linq;
using BlazorApp1.Pages;
using Bunit;
using Xunit;

public class GridTests : BunitContext
{
    private static string[] Cells(IRenderedComponent<Grid> grid, int row) =>
        grid.FindAll("tr")[row].Children.Select(cell => cell.TextContent).ToArray();

    [Fact]
    public void ShowsThreeRowsInColumnOrder()
    {
        var grid = Render<Grid>();

        // The second header is empty because that column has a template and no Field.
        Assert.Equal(new[] { "Id", "", "Field1", "Field2", "Field3", "Field4", "Field5", "Field6" }, Cells(grid, 0));
        Assert.Equal(4, grid.FindAll("tr").Count);
        Assert.Equal(3, Enumerable.Range(1, 3).Select(row => Cells(grid, row)[0]).Distinct().Count());
        Assert.Equal(new[] { "0", "0", "0", "0", "0", "0" }, Cells(grid, 2).Skip(2));
    }

    [Fact]
    public void BatchEditKeepsANumberInItsCellOnlyAndRefusesOthers()
    {
        var grid = Render<Grid>();

        grid.FindAll("tr")[2].Children[3].Click();
        grid.Find("input").Change("42");
        Assert.Equal("42", Cells(grid, 2)[3]);
        Assert.Equal("changed", grid.FindAll("tr")[2].Children[3].ClassName);
        Assert.Single(grid.FindAll("td.changed"));
        // The same field in another row stays 0, since pending changes are keyed by row key and
        // field.
        Assert.Equal("0", Cells(grid, 1)[3]);

        grid.FindAll("tr")[2].Children[3].Click();
        grid.Find("input").Change("abc");
        Assert.Equal("42", Cells(grid, 2)[3]);

        // The Id cell gets no click handler, so bUnit throws instead of opening an editor.
        Assert.Throws<MissingEventHandlerException>(() => grid.FindAll("tr")[1].Children[0].Click());
        Assert.Empty(grid.FindAll("input"));
    }

    [Fact]
    public void SplitButtonOpensItsOwnMenuAndClosesOnChoice()
    {
        var grid = Render<Grid>();

        Assert.All(grid.FindAll("tr").Skip(1), row => Assert.Equal("Button", row.Children[1].QuerySelector("button").TextContent));
        grid.FindAll("button.arrow")[0].Click();
        Assert.Equal(new[] { "Option1", "Option2", "Option3", "Option4" }, grid.FindAll("tr")[1].QuerySelectorAll("li").Select(item => item.TextContent));
        Assert.Equal(4, grid.FindAll("li").Count);

        // The click on an item reaches the popup's handler, which closes the menu and removes
        // every li.
        grid.FindAll("li")[2].Click();
        Assert.Empty(grid.FindAll("li"));
    }
}
