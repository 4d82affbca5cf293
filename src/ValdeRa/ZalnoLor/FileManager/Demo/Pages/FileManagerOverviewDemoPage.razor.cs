/*
 * Renders the file manager landing page at /demo/file-manager: a hero section with the localized
 * demo name and intro text, followed by a row of link cards, one for each demo page.
 * BuildRenderTree wraps RenderPageBody in the demo layout. The body calls RenderCategoryCard six
 * times, each time with a distinct sequence number, a route and two localization keys.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using ValdeRa.ZalnoLor.FileManager.Blazor;
using ValdeRa.ZalnoLor.FileManager.Demo.DemoComponents;

namespace ValdeRa.ZalnoLor.FileManager.Demo.Pages;

[Route("/demo/file-manager")]
public class FileManagerOverviewDemoPage : FileManagerComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            title.AddContent(0, L["Menu:FileManagerDemoOverview"].Value + " - " + L["Menu:FileManagerDemo"].Value)));
        builder.CloseComponent();

        builder.OpenComponent<DemoLayout>(2);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)RenderPageBody);
        builder.CloseComponent();
    }

    private void RenderPageBody(RenderTreeBuilder builder)
    {
        // Only plain elements with CSS classes are used here, so the look of the page comes from
        // the docs-home, docs-hero and demo-categories styles.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "docs-home");

        builder.OpenElement(2, "section");
        builder.AddAttribute(3, "class", "docs-hero");
        builder.OpenElement(4, "h1");
        builder.AddAttribute(5, "class", "docs-hero-title");
        builder.AddContent(6, L["Menu:FileManagerDemo"].Value);
        builder.CloseElement();
        builder.OpenElement(7, "p");
        builder.AddAttribute(8, "class", "docs-hero-subtitle");
        builder.AddContent(9, L["Demo:FileManagerOverviewIntro"].Value);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(10, "section");
        builder.AddAttribute(11, "class", "demo-categories");
        // Each href is a literal route and must equal the Route attribute of its target page; for
        // example, the browser and markdown-editor paths match the routes declared on those two
        // pages.
        RenderCategoryCard(builder, 12, "/demo/file-manager/asset-manager",
            "Menu:FileManagerDemoAssetManager", "Demo:FileManagerOverviewAssetManagerDesc");
        RenderCategoryCard(builder, 13, "/demo/file-manager/browser",
            "Menu:FileManagerDemoFileBrowser", "Demo:FileManagerOverviewFileBrowserDesc");
        RenderCategoryCard(builder, 14, "/demo/file-manager/upload",
            "Menu:FileManagerDemoUpload", "Demo:FileManagerOverviewUploadDesc");
        RenderCategoryCard(builder, 15, "/demo/file-manager/rich-text-editor",
            "Menu:FileManagerDemoRichTextEditor", "Demo:FileManagerOverviewRichTextEditorDesc");
        RenderCategoryCard(builder, 16, "/demo/file-manager/markdown-editor",
            "Menu:FileManagerDemoMarkdownEditor", "Demo:FileManagerOverviewMarkdownEditorDesc");
        RenderCategoryCard(builder, 17, "/demo/file-manager/file-structure",
            "Menu:FileManagerDemoFileStructure", "Demo:FileManagerOverviewFileStructureDesc");
        builder.CloseElement();

        builder.CloseElement();
    }

    private void RenderCategoryCard(RenderTreeBuilder builder, int sequence, string href, string titleKey, string descriptionKey)
    {
        // The region takes the caller's sequence number (12 to 17 here) and gives each card its
        // own sequence space, so the inner numbers 0 to 6 can repeat across calls without
        // confusing the diff. Callers must pass distinct values.
        builder.OpenRegion(sequence);
        // The whole card is a single anchor, so clicking anywhere on the heading or the
        // description follows the link.
        builder.OpenElement(0, "a");
        builder.AddAttribute(1, "href", href);
        builder.AddAttribute(2, "class", "demo-category-card");
        builder.OpenElement(3, "h3");
        // The keys are resolved at render time, so a missing key shows whatever the localizer
        // returns for it rather than failing.
        builder.AddContent(4, L[titleKey].Value);
        builder.CloseElement();
        builder.OpenElement(5, "p");
        builder.AddContent(6, L[descriptionKey].Value);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }
}
