/*
 * Tests the file manager through bUnit. The asset manager page creates a folder, selects two files
 * and drops them on the folder, with the result checked on disk. The bare FileManager component
 * shows that a ctrl-click without multi-select keeps one file.
 */
using AngleSharp.Dom;
using Bunit;
using Microsoft.AspNetCore.Components.Web;
using ValdeRa.ZalnoLor.FileManager.Demo.Pages;
using Xunit;
using FileManagerComponent = ValdeRa.ZalnoLor.FileManager.Blazor.Components.FileManager.FileManager;

namespace ValdeRa.ZalnoLor.FileManager.Tests;

public class AssetManagerTests : DemoTestContext
{
    [Fact]
    public void Page_manager_creates_a_folder_and_moves_the_selection_dropped_on_it()
    {
        // "one" and "two" are 3 bytes each, so the two selected files add up to 6 B below.
        Store("General", "/", "a.txt", "one");
        Store("General", "/", "b.txt", "two");
        var manager = Render<AssetManagerDemoPage>().FindComponents<FileManagerComponent>()[0];
        // Finds an item by its text, so a name must appear in only one item.
        IElement Item(string name) => manager.FindAll(".file-browser__item").Single(item => item.TextContent.Contains(name));

        // The first click, with no name typed, must show the required-name message.
        manager.FindAll("button").Single(button => button.TextContent.Contains("New folder")).Click();
        Assert.Contains("Enter a folder name.", manager.Find(".file-manager__toolbar").TextContent);
        manager.Find("input").Change("archive");
        manager.FindAll("button").Single(button => button.TextContent.Contains("New folder")).Click();
        Assert.Contains("archive", manager.Find(".file-manager__tree").TextContent);

        Item("a.txt").Click();
        Item("b.txt").Click(new MouseEventArgs { CtrlKey = true });
        Assert.Equal("2 files selected, 6 B in all", manager.Find(".file-manager__properties").TextContent.Trim());
        // Dragging b.txt, part of a two-file selection, and dropping it on archive moves both
        // files.
        Item("b.txt").DragStart();
        Item("archive").Drop();

        // Order sorts the names so the check does not depend on the order GetFiles returns.
        Assert.Equal(["a.txt", "b.txt"], Directory.GetFiles(Path.Combine(Root, "General", "archive")).Select(Path.GetFileName).Order());
        Assert.DoesNotContain("a.txt", manager.Find(".file-manager__list").TextContent);
    }

    [Fact]
    public void Without_multi_select_a_ctrl_click_replaces_the_selection()
    {
        Store("General", "/", "a.txt");
        Store("General", "/", "b.txt");
        // Only the properties panel is switched on; multi-select keeps its default.
        var manager = Render<FileManagerComponent>(parameters => parameters.Add(p => p.ShowPropertiesPanel, true));

        manager.FindAll(".file-browser__item")[0].Click();
        manager.FindAll(".file-browser__item")[1].Click(new MouseEventArgs { CtrlKey = true });

        // After the ctrl-click the properties list names only b.txt.
        Assert.Equal("b.txt", manager.Find(".file-manager__properties dd").TextContent);
    }
}
