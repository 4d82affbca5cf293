/*
 * Tests the file browser demo page's selector, whose chip counts confirmed picks, and the
 * FileBrowser component's folder navigation, all on files stored in a temporary folder.
 */
using AngleSharp.Dom;
using Bunit;
using ValdeRa.ZalnoLor.FileManager.Blazor.Components.Browser;
using ValdeRa.ZalnoLor.FileManager.Demo.Pages;
using Xunit;

namespace ValdeRa.ZalnoLor.FileManager.Tests;

public class BrowserTests : DemoTestContext
{
    [Fact]
    public void Page_selector_picks_two_files_and_the_chip_shows_their_count_and_cancel_changes_nothing()
    {
        Store("General", "/", "a.txt");
        Store("General", "/", "b.txt");
        Store("General", "/", "c.txt");
        var page = Render<FileBrowserDemoPage>();
        IElement Item(string name) => page.FindAll(".file-selector .file-browser__item").Single(item => item.TextContent.Contains(name));

        // The first primary button opens the selector; inside it the primary button confirms the
        // picks.
        page.Find(".sb-button--primary").Click();
        Item("a.txt").Click();
        Item("b.txt").Click();
        page.Find(".file-selector .sb-button--primary").Click();
        Assert.Equal("2 selected", page.Find(".sb-chip").TextContent);
        // Confirming closes the selector.
        Assert.Empty(page.FindAll(".file-selector"));

        page.Find(".sb-button--primary").Click();
        Item("c.txt").Click();
        // The selector's last button is taken as cancel; the chip still shows the earlier two
        // picks.
        page.FindAll(".file-selector button").Last().Click();
        Assert.Empty(page.FindAll(".file-selector"));
        Assert.Equal("2 selected", page.Find(".sb-chip").TextContent);
    }

    [Fact]
    public void Browser_opens_a_folder_shows_its_images_and_leads_back_up()
    {
        // Storing under /web/demo creates both folders, so the root lists only "web" and shows no
        // up link.
        Store("General", "/web/demo", "cat.png");
        var browser = Render<FileBrowser>(parameters => parameters.Add(p => p.StructureKey, "General"));
        Assert.Empty(browser.FindAll(".file-browser__up"));

        // The first click opens web and the second opens demo, its only item.
        browser.Find(".file-browser__item").Click();
        browser.Find(".file-browser__item").Click();
        Assert.Equal("General/web/demo", browser.Find(".file-browser__path > span").TextContent);
        // The src is the Url that ToDto builds from the stored path.
        Assert.Equal("/files/General/web/demo/cat.png", browser.Find("img").GetAttribute("src"));

        // Going up returns to /web, which holds only the demo folder.
        browser.Find(".file-browser__up").Click();
        Assert.Equal("demo", browser.Find(".file-browser__name").TextContent);
        // Moving cat.png into /web empties demo; folders list before files, so the first item is
        // still demo.
        Storage.Move(Storage.List("General", "/web/demo")[0], "/web");
        browser.Find(".file-browser__item").Click();
        Assert.Equal("This folder is empty.", browser.Find(".file-browser__empty").TextContent);
    }
}
