/*
 * Checks the demo app's wiring. It builds the main menu from the registered navigation
 * contributors and maps each menu URL to a routable component found by reflection in the router's
 * extra assemblies. Each component is then rendered inside the demo layout until its docs finish
 * loading. Further tests cover the overview page, DemoSection switching between example and
 * source, and DocViewer for a document that loads and one that returns 404.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using System.Reflection;
using ValdeRa.ZalnoLor.FileManager.Demo.DemoComponents;
using ValdeRa.ZalnoLor.FileManager.Demo.Menus;
using ValdeRa.ZalnoLor.FileManager.Demo.Pages;
using ValdeRa.ZalnoLor.UI.Navigation;
using ValdeRa.ZalnoLor.UI.Routing;
using Xunit;

namespace ValdeRa.ZalnoLor.FileManager.Tests;

public class StartTests : DemoTestContext
{
    [Fact]
    public async Task Menu_has_the_demo_group_and_every_entry_opens_its_page_with_its_docs()
    {
        var menu = new ApplicationMenuItem("Main", "Main");
        // Each contributor adds its items to the same root item in turn; together they must
        // produce exactly one top-level group with seven entries.
        foreach (var contributor in Get<IOptions<ZalnoLorNavigationOptions>>().Value.MenuContributors)
            await contributor.ConfigureMenuAsync(new(menu, Services));
        var group = Assert.Single(menu.Items);
        Assert.Equal((FileManagerDemoMenus.GroupName, "File Manager"), (group.Name, group.DisplayName));
        Assert.Equal(7, group.Items.Count);

        // Route templates are collected from every type in the router's additional assemblies;
        // ToDictionary throws if two components share a template, so a duplicate route fails the
        // test here.
        var pages = Get<IOptions<ZalnoLorRouterOptions>>().Value.AdditionalAssemblies
            .SelectMany(assembly => assembly.GetTypes())
            .SelectMany(type => type.GetCustomAttributes<RouteAttribute>().Select(route => (route.Template, type)))
            .ToDictionary(page => page.Template, page => page.type);
        foreach (var item in group.Items)
        {
            // The page type is only known at run time, so it is rendered through a render
            // fragment; pages[item.Url!] throws if a menu URL has no matching route.
            var page = Render(builder => { builder.OpenComponent(0, pages[item.Url!]); builder.CloseComponent(); });
            // FindComponent throws if DemoLayout is absent, so every menu page must render inside
            // it.
            page.FindComponent<DemoLayout>();
            // Documentation loads asynchronously, so this retries across renders until loading
            // ends; the next line then checks it did not end in the error text.
            page.WaitForAssertion(() => Assert.DoesNotContain("Loading documentation", page.Markup));
            Assert.DoesNotContain("Could not load documentation", page.Markup);
        }
    }

    [Fact]
    public void Overview_shows_its_localized_hero_and_six_cards_to_the_page_routes()
    {
        var page = Render<FileManagerOverviewDemoPage>();

        Assert.Equal("File Manager", page.Find(".docs-hero-title").TextContent);
        Assert.StartsWith("Components that", page.Find(".docs-hero-subtitle").TextContent);
        Assert.Equal(
            ["asset-manager", "browser", "upload", "rich-text-editor", "markdown-editor", "file-structure"],
            page.FindAll(".demo-category-card").Select(card => card.GetAttribute("href")!.Replace("/demo/file-manager/", "")));
        // Index 4 is the fifth card, the markdown-editor one.
        Assert.Equal("Markdown editor", page.FindAll(".demo-category-card h3")[4].TextContent);
    }

    [Fact]
    public void DemoSection_shows_the_source_and_related_code_under_their_labels()
    {
        var section = Render<DemoSection>(parameters => parameters
            .Add(p => p.SourceCode, "<Markup />")
            .Add(p => p.RelatedCode, "var code = 1;")
            .Add(p => p.ExampleContent, "example"));
        Assert.Contains("example", section.Markup);

        // The second tab replaces the example with the source view.
        section.FindAll(".demo-section__tab")[1].Click();

        Assert.DoesNotContain("example", section.Markup);
        // Related code is listed before the markup, each under its own label.
        Assert.Equal(["Code", "Markup"], section.FindAll(".demo-section__source-label").Select(label => label.TextContent));
        Assert.Equal(["var code = 1;", "<Markup />"], section.FindAll("pre code").Select(code => code.TextContent));
    }

    [Fact]
    public void DocViewer_shows_a_doc_that_loads_and_its_error_text_for_one_that_does_not()
    {
        var doc = Render<DocViewer>(parameters => parameters
            .Add(p => p.DocName, "FileManager").Add(p => p.ContentAssembly, "ValdeRa.ZalnoLor.FileManager.Blazor"));
        doc.WaitForAssertion(() => Assert.Equal("FileManager", doc.Find(".demo-docs-block__content h1").TextContent));

        // No ContentAssembly is given; the expected message shows the request for Missing failed
        // with status 404.
        var missing = Render<DocViewer>(parameters => parameters.Add(p => p.DocName, "Missing"));
        missing.WaitForAssertion(() => Assert.Contains("Could not load documentation: Response status code does not indicate success: 404", missing.Markup));
    }
}
