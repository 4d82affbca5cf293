/*
 * Renders the file structure demo page directly with a RenderTreeBuilder: a page title, then
 * inside DemoLayout a heading, a muted text and a table. The table has one header row and one row
 * per structure from FileStorage. Each row's used space is read from disk at render time.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using ValdeRa.ZalnoLor.FileManager.Blazor;
using ValdeRa.ZalnoLor.FileManager.Demo.DemoComponents;
using ValdeRa.ZalnoLor.FileManager.FileItems;
using ValdeRa.VelneNix.Components;
using ValdeRa.VelneNix.Components.Typography;

namespace ValdeRa.ZalnoLor.FileManager.Demo.Pages;

/// <summary>
/// Lists each file structure that the module defines, with its limits and the space it uses.
/// </summary>
[Route("/demo/file-manager/file-structure")]
public class FileStructureDemoPage : FileManagerComponentBase
{
    [Inject] private FileStorage Storage { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Each ChildContent lambda gets its own builder, so its sequence numbers start again at 0.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            title.AddContent(0, L["Menu:FileManagerDemoFileStructure"].Value + " - " + L["Menu:FileManagerDemo"].Value)));
        builder.CloseComponent();

        builder.OpenComponent<DemoLayout>(2);
        // RenderPageBody is passed as a method group and runs when DemoLayout renders its child
        // content.
        builder.AddAttribute(3, "ChildContent", (RenderFragment)RenderPageBody);
        builder.CloseComponent();
    }

    private void RenderPageBody(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SbHeading>(0);
        builder.AddComponentParameter(1, "Level", 1);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(heading =>
            heading.AddContent(0, L["Menu:FileManagerDemoFileStructure"].Value)));
        builder.CloseComponent();

        builder.OpenComponent<SbText>(3);
        builder.AddComponentParameter(4, "Color", SbColor.Muted);
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(text =>
            text.AddContent(0, L["Demo:FileManagerOverviewFileStructureDesc"].Value)));
        builder.CloseComponent();

        // The table has no thead or tbody; rows go straight into the table element.
        builder.OpenElement(6, "table");
        builder.AddAttribute(7, "class", "file-structure-table");
        // The header row uses sequence 8 and every body row shares 9; RenderRow's region keeps the
        // inner numbers of each row apart.
        RenderRow(builder, 8, "th", L["StructureKey"], L["Name"], L["AllowedTypes"], L["MaxFileSize"], L["Storage"]);
        foreach (var structure in Storage.Structures)
        {
            // Example: the Images row shows ".jpg, .jpeg, .png, .gif, .webp" and "5 MB"; General
            // shows the AnyType and NoLimit texts.
            RenderRow(builder, 9, "td", structure.Key, structure.Name,
                structure.AllowedExtensions.Length > 0 ? string.Join(", ", structure.AllowedExtensions) : L["AnyType"],
                structure.MaxFileSize is { } max ? FileStorage.FormatSize(max) : L["NoLimit"],
                L["StorageQuota", FileStorage.FormatSize(Storage.GetUsedSpace(structure.Key)), FileStorage.FormatSize(structure.Quota)]);
        }
        builder.CloseElement();
    }

    /// <summary>
    /// One table row in a region of its own, so the inner numbers 0 to 2 repeat for every row.
    /// </summary>
    private static void RenderRow(RenderTreeBuilder builder, int sequence, string cellElement, params string[] cells)
    {
        // Opening a region makes the builder compare the inner sequence numbers only within this
        // row.
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "tr");
        foreach (var cell in cells)
        {
            // Header and body rows differ only in the cell element passed in, th or td.
            builder.OpenElement(1, cellElement);
            builder.AddContent(2, cell);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseRegion();
    }
}
