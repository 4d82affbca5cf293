/*
 * Renders a routed demo page for the FileManager component by building the render tree in code
 * instead of Razor markup. BuildRenderTree sets the browser title, wraps RenderPageContent in
 * DemoLayout, and appends a style block. RenderPageContent lays out headings, intro text, five
 * parameter-group descriptions, two live FileManager samples and a DocViewer. Each helper opens a
 * region, so the helper can number its frames from 0 wherever it is called. All visible text is
 * looked up by key through L[key].Value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using ValdeRa.ZalnoLor.FileManager.Blazor;
using ValdeRa.ZalnoLor.FileManager.Blazor.Components.FileManager;
using ValdeRa.ZalnoLor.FileManager.Demo.DemoComponents;
using ValdeRa.ZalnoLor.FileManager.Localization;
using ValdeRa.VelneNix.Components;
using ValdeRa.VelneNix.Components.Layout;
using ValdeRa.VelneNix.Components.Surfaces;
using ValdeRa.VelneNix.Components.Typography;

namespace ValdeRa.ZalnoLor.FileManager.Demo.Pages;

[Route("/demo/file-manager/asset-manager")]
public class AssetManagerDemoPage : FileManagerComponentBase
{
    #region Source Code Constants

    /// <summary>
    /// Shown to the reader only as source text beside the live sample. It has no link to the real
    /// parameters, so it must be kept in step by hand with RenderFileManagerSection, where
    /// ShowFolderTree is the only value that differs between the two samples.
    /// </summary>
    private const string fullCode = @"<FileManager
    ShowFolderTree=""true""
    ShowTenantTree=""false""
    ShowPropertiesPanel=""true""
    AllowCreateFolders=""true""
    AllowDragDrop=""true""
    AllowMultiSelect=""true""
    InitialViewMode=""FileViewMode.LargeIcons"" />";

    /// <summary>
    /// Matches the second section, which passes showFolderTree as false.
    /// </summary>
    private const string noTreeCode = @"<FileManager
    ShowFolderTree=""false""
    ShowTenantTree=""false""
    ShowPropertiesPanel=""true""
    AllowCreateFolders=""true""
    AllowDragDrop=""true""
    AllowMultiSelect=""true""
    InitialViewMode=""FileViewMode.LargeIcons"" />";

    #endregion

    /// <summary>
    /// Gives the div that wraps each sample in RenderFileManagerSection a minimum height of 400px,
    /// so a sample keeps its size even when the listing is short.
    /// </summary>
    private const string demoStyle = @"<style>
    .file-manager-demo-height {
        min-height: 400px;
    }
</style>";

    /// <summary>
    /// Sequence numbers 0 to 4 are literal constants, so Blazor's diff matches the same frames on
    /// every render.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        // The title joins two localized strings with " - ", for example "Asset Manager - File
        // Manager" if those are the looked-up values.
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            title.AddContent(0, $"{L["Menu:FileManagerDemoAssetManager"].Value} - {L["Menu:FileManagerDemo"].Value}")));
        builder.CloseComponent();

        builder.OpenComponent<DemoLayout>(2);
        // DemoLayout runs this fragment on its own builder, so sequence numbers inside
        // RenderPageContent start again at 0.
        builder.AddAttribute(3, "ChildContent", new RenderFragment(RenderPageContent));
        builder.CloseComponent();

        builder.AddMarkupContent(4, demoStyle);
    }

    private void RenderPageContent(RenderTreeBuilder builder)
    {
        RenderHeading(builder, 0, 1, "Menu:FileManagerDemoAssetManager");

        builder.OpenComponent<SbText>(1);
        builder.AddComponentParameter(2, "Color", SbColor.Secondary);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(text => text.AddContent(0, L["Demo:AssetManagerIntro"].Value)));
        builder.CloseComponent();

        builder.OpenComponent<SbDivider>(4);
        builder.CloseComponent();

        RenderHeading(builder, 5, 3, "Demo:AssetManagerComponentTitle");

        builder.OpenComponent<SbText>(6);
        builder.AddComponentParameter(7, "Class", "mb-4");
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(text => text.AddContent(0, L["Demo:AssetManagerComponentDescription"].Value)));
        builder.CloseComponent();

        // Each RenderParameterGroup call gets its own sequence number, from 0 to 4, and opens a
        // region. Their inner frames therefore do not clash inside the same stack fragment.
        builder.OpenComponent<SbStack>(9);
        builder.AddComponentParameter(10, "Direction", SbStackDirection.Vertical);
        builder.AddComponentParameter(11, "Gap", 2);
        builder.AddComponentParameter(12, "Class", "mb-4");
        builder.AddAttribute(13, "ChildContent", (RenderFragment)(stack =>
        {
            RenderParameterGroup(stack, 0, "Demo:AssetManagerLayoutParams", "Demo:AssetManagerLayoutParamsDesc");
            RenderParameterGroup(stack, 1, "Demo:AssetManagerBehaviorParams", "Demo:AssetManagerBehaviorParamsDesc");
            RenderParameterGroup(stack, 2, "Demo:AssetManagerViewParams", "Demo:AssetManagerViewParamsDesc");
            RenderParameterGroup(stack, 3, "Demo:AssetManagerOptionalParams", "Demo:AssetManagerOptionalParamsDesc");
            RenderParameterGroup(stack, 4, "Demo:AssetManagerEventsParams", "Demo:AssetManagerEventsParamsDesc");
        }));
        builder.CloseComponent();

        builder.OpenComponent<SbDivider>(14);
        builder.CloseComponent();

        // The two sections differ only in their keys, their source string and the folder-tree
        // flag. Sequences 15 and 16 keep them apart, and each section's inner frames sit in its
        // own region.
        RenderFileManagerSection(builder, 15, "Demo:FileManagerFull", "Demo:FileManagerFullDescription", fullCode, true);
        RenderFileManagerSection(builder, 16, "Demo:FileManagerNoTree", "Demo:FileManagerNoTreeDescription", noTreeCode, false);

        builder.OpenComponent<SbDivider>(17);
        builder.CloseComponent();

        builder.OpenComponent<DocViewer>(18);
        builder.AddComponentParameter(19, "DocName", "FileManager");
        builder.AddComponentParameter(20, "ContentAssembly", "ValdeRa.ZalnoLor.FileManager.Blazor");
        builder.CloseComponent();
    }

    /// <summary>
    /// The region scopes the inner numbers 0 to 2, so this helper can be called several times in
    /// one builder, as with sequences 0 and 5, without duplicate sequence numbers.
    /// </summary>
    private void RenderHeading(RenderTreeBuilder builder, int sequence, int level, string textKey)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SbHeading>(0);
        builder.AddComponentParameter(1, "Level", level);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(heading => heading.AddContent(0, L[textKey].Value)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Draws one group as a bold title line, then a muted description line, both in a region opened
    /// at the caller's sequence.
    /// </summary>
    private void RenderParameterGroup(RenderTreeBuilder builder, int sequence, string titleKey, string descriptionKey)
    {
        builder.OpenRegion(sequence);

        builder.OpenComponent<SbText>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
        {
            title.OpenElement(0, "strong");
            title.AddContent(1, L[titleKey].Value);
            title.CloseElement();
        }));
        builder.CloseComponent();

        builder.OpenComponent<SbText>(2);
        builder.AddComponentParameter(3, "Class", "text-muted");
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(description => description.AddContent(0, L[descriptionKey].Value)));
        builder.CloseComponent();

        builder.CloseRegion();
    }

    /// <summary>
    /// Every FileManager parameter except ShowFolderTree is fixed here, and these values mirror
    /// fullCode and noTreeCode. Changing one here means changing both strings too.
    /// </summary>
    private void RenderFileManagerSection(RenderTreeBuilder builder, int sequence, string titleKey, string descriptionKey, string sourceCode, bool showFolderTree)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DemoSection>(0);
        builder.AddComponentParameter(1, "Title", L[titleKey].Value);
        builder.AddComponentParameter(2, "Description", L[descriptionKey].Value);
        builder.AddComponentParameter(3, "SourceCode", sourceCode);
        builder.AddAttribute(4, "ExampleContent", (RenderFragment)(example =>
        {
            example.OpenElement(0, "div");
            example.AddAttribute(1, "class", "file-manager-demo-height");
            // The full name is needed because, inside this page's namespace, the simple name
            // FileManager would bind to the enclosing ValdeRa.ZalnoLor.FileManager namespace and
            // not to the component.
            example.OpenComponent<ValdeRa.ZalnoLor.FileManager.Blazor.Components.FileManager.FileManager>(2);
            example.AddComponentParameter(3, "ShowFolderTree", showFolderTree);
            example.AddComponentParameter(4, "ShowTenantTree", false);
            example.AddComponentParameter(5, "ShowPropertiesPanel", true);
            example.AddComponentParameter(6, "AllowCreateFolders", true);
            example.AddComponentParameter(7, "AllowDragDrop", true);
            example.AddComponentParameter(8, "AllowMultiSelect", true);
            example.AddComponentParameter(9, "InitialViewMode", FileViewMode.LargeIcons);
            example.CloseComponent();
            example.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
