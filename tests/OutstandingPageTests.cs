/*
 * Each test opens the page and then walks a chain of postbacks. Every step reposts all the fields
 * scraped from the previous response, so whatever state the page keeps in its form carries
 * forward. Page wraps one HTML response: Fields gathers what a browser would submit, Post overlays
 * the changes and the event target, and the reply becomes a new Page. Assertions then read row
 * item names, the highlighted header and field values, so they depend on the site's sample data
 * and its order.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace GridViewWithFilter.Tests;

// Drives Default.aspx as hosted by start.sh (tests/run.sh sets SITE_URL), posting the page's own
// form fields back the way the browser's __doPostBack does.
public class OutstandingPageTests
{
    /// <summary>
    /// Falls back to a local address when SITE_URL is unset.
    /// </summary>
    static readonly string Url = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/Default.aspx";
    static readonly HttpClient Client = new();

    /// <summary>
    /// A snapshot of one response; Post and Filter return a new Page instead of changing this one.
    /// </summary>
    class Page(string html)
    {
        public readonly string Html = html;

        public static async Task<Page> Open() => new(await Client.GetStringAsync(Url));

        // The full name of a control, e.g. "grdViewOutstanding$ctl01$txtQty" for "txtQty".
        public string Name(string id) => Regex.Match(Html, @"(?<![\w$])(\w+\$)*" + id + @"\b").Value;

        // The rest of a tag, whose quoted values may hold '>'.
        const string Attrs = "(?:[^>\"]|\"[^\"]*\")*>";

        /// <summary>
        /// Later matches overwrite earlier ones that share a name.
        /// </summary>
        Dictionary<string, string> Fields()
        {
            var fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input " + Attrs))
            {
                var name = Attr(input.Value, "name");
                // Inputs without a name are skipped, and an input without a value attribute posts
                // an empty string.
                if (name != null) fields[name] = Attr(input.Value, "value") ?? "";
            }
            // The name has to be the first attribute after "<select". The lazy match stops at the
            // first closing tag, so each match covers one list.
            foreach (Match select in Regex.Matches(Html, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
            {
                var options = Regex.Matches(select.Value, "<option " + Attrs).Select(o => o.Value).ToList();
                // With no option marked selected, the first option is sent, as a browser would. A
                // select with no options would make options[0] throw.
                var chosen = options.FirstOrDefault(o => o.Contains("selected=")) ?? options[0];
                fields[select.Groups[1].Value] = Attr(chosen, "value")!;
            }
            return fields;
        }

        /// <summary>
        /// Returns the first quoted value of the attribute, HTML-decoded so that "&amp;gt;=" comes
        /// back as "&gt;=", or null when the attribute is absent.
        /// </summary>
        static string? Attr(string tag, string name)
        {
            var m = Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        // Posts back with __EVENTTARGET set to the control with this ID;
        // "changes" sets form fields first, by control ID.
        public async Task<Page> Post(string target, string argument = "", params (string id, string value)[] changes)
        {
            var fields = Fields();
            // An ID that is not on the page resolves to an empty name, so its value is posted
            // under an empty key.
            foreach (var (id, value) in changes) fields[Name(id)] = value;
            fields["__EVENTTARGET"] = Name(target);
            fields["__EVENTARGUMENT"] = argument;
            var response = await Client.PostAsync(Url, new FormUrlEncodedContent(fields));
            var html = await response.Content.ReadAsStringAsync();
            // The response body becomes the failure message.
            Assert.True(response.IsSuccessStatusCode, html);
            return new Page(html);
        }

        /// <summary>
        /// The box text is appended last, so it overrides any entry for the same box in "more". The
        /// box itself becomes the event target, as a text-change postback would.
        /// </summary>
        public Task<Page> Filter(string box, string text, params (string id, string value)[] more) =>
            Post(box, "", more.Append((box, text)).ToArray());

        /// <summary>
        /// Takes the first cell of each row whose first cell is a td, so header cells (th) are
        /// never counted. Only rows written as a bare "&lt;tr&gt;" match.
        /// </summary>
        public string[] Items => Regex.Matches(Html, @"<tr>\s*<td>([^<]*)</td>").Select(m => m.Groups[1].Value).ToArray();

        /// <summary>
        /// Throws KeyNotFoundException when the control renders no field.
        /// </summary>
        public string Value(string id) => Fields()[Name(id)];

        // The header cell that is coloured, and the arrow image in it.
        public (string column, string arrow) Highlighted()
        {
            // The sorted column is found by its inline background colour. When no header has it,
            // both parts come back empty.
            var th = Regex.Match(Html, "<th scope=\"col\" style=\"background-color:#2F8CDE;\">(.*?)</th>", RegexOptions.Singleline).Value;
            // For example, "Images/up.png" in the cell yields "up".
            return (Regex.Match(th, @">(\w+)</a>").Groups[1].Value, Regex.Match(th, @"Images/(\w+)\.png").Groups[1].Value);
        }
    }

    [Fact]
    public async Task Open_ShowsTheFirstPageInRegDateOrder_WithRegDateHighlighted()
    {
        var page = await Page.Open();
        // The unfiltered first page holds five rows.
        Assert.Equal(new[] { "CocaCola", "Coffee", "Sugar", "Milk", "Green Tea" }, page.Items);
        Assert.Equal(("RegDate", "up"), page.Highlighted());
    }

    [Fact]
    public async Task Sort_SortsTheFilteredRowsDescendingThenAscending_KeepingTheFilter()
    {
        var page = await (await Page.Open()).Filter("txtLocation", "nz");

        // The first click on a new column sorts descending and the second click ascending.
        page = await page.Post("lnkQty");
        Assert.Equal(new[] { "Sugar", "Milk", "Green Tea" }, page.Items);
        Assert.Equal(("Qty", "down"), page.Highlighted());
        // The lower-case "nz" typed earlier comes back upper-cased.
        Assert.Equal("NZ", page.Value("txtLocation"));

        page = await page.Post("lnkQty");
        Assert.Equal(new[] { "Green Tea", "Sugar", "Milk" }, page.Items);
        Assert.Equal(("Qty", "up"), page.Highlighted());
    }

    [Fact]
    public async Task Page_ShowsTheRemainingRows_InTheCurrentOrder()
    {
        var page = await Page.Open();
        // "Page$2" is the grid's argument for its second page.
        Assert.Equal(new[] { "BubbleGum", "Biscuit", "Wrap" }, (await page.Post("grdViewOutstanding", "Page$2")).Items);

        // After sorting by Item, the second page starts with CocaCola.
        page = await (await page.Post("lnkItem")).Post("grdViewOutstanding", "Page$2");
        Assert.Equal(new[] { "CocaCola", "BubbleGum", "Biscuit" }, page.Items);
    }

    [Fact]
    public async Task Filter_Text_KeepsRowsContainingTheTextInAnyCase_AndKeepsTheHeaderWhenNothingMatches()
    {
        // The spaces and lower case are dropped, as the asserted box value "C" shows.
        var page = await (await Page.Open()).Filter("txtItem", " c ");
        Assert.Equal(new[] { "CocaCola", "Coffee", "Biscuit" }, page.Items);
        Assert.Equal("C", page.Value("txtItem"));

        page = await page.Filter("txtOrder", "999");
        // The header row uses th cells, so Items stays empty even though the header is still
        // rendered.
        Assert.Empty(page.Items);
        Assert.Equal("C", page.Value("txtItem"));
        Assert.Equal("999", page.Value("txtOrder"));
    }

    [Fact]
    public async Task Filter_Number_UsesTheChosenComparison_AndCombinesWithOtherFilters()
    {
        // The comparison is set in the same postback as the text.
        var page = await (await Page.Open()).Filter("txtQty", "2300", ("ddlFilterTypeQty", ">="));
        Assert.Equal(new[] { "Coffee", "Sugar", "Milk", "BubbleGum" }, page.Items);

        page = await page.Filter("txtLocation", "nz");
        Assert.Equal(new[] { "Sugar", "Milk" }, page.Items);
        Assert.Equal(">=", page.Value("ddlFilterTypeQty"));
        Assert.Equal("2300", page.Value("txtQty"));

        // An emptied box leaves the rows as they are; a quantity may have decimals.
        page = await page.Filter("txtQty", "");
        Assert.Equal(new[] { "Sugar", "Milk" }, page.Items);
        page = await page.Filter("txtAllocQty", "250.5", ("ddlFilterTypeAllocQty", ">"));
        Assert.Equal(new[] { "Sugar" }, page.Items);
    }

    [Fact]
    public async Task Filter_Date_MatchesTheDayWithEquals_AndAnEmptiedBoxKeepsTheRows()
    {
        var page = await (await Page.Open()).Filter("txtRegDate", "2014-01-10", ("ddlFilterTypeRegDate", "="));
        Assert.Equal(new[] { "Coffee", "Sugar", "Milk", "Green Tea" }, page.Items);
        Assert.Equal(new[] { "Coffee", "Sugar", "Milk", "Green Tea" }, (await page.Filter("txtRegDate", "")).Items);
    }

    [Fact]
    public async Task RemoveFilter_ListsAllEightRowsAgain()
    {
        var page = await (await (await Page.Open()).Filter("txtItem", "c")).Post("lbRemoveFilterOutstanding");
        Assert.Equal("", page.Value("txtItem"));
        // The eight rows span two pages and come back in RegDate order.
        var all = page.Items.Concat((await page.Post("grdViewOutstanding", "Page$2")).Items);
        Assert.Equal(new[] { "CocaCola", "BubbleGum", "Coffee", "Sugar", "Milk", "Green Tea", "Biscuit", "Wrap" }, all);
    }
}
