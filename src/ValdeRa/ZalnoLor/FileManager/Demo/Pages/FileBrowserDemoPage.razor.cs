/*
 * Renders the demo page at /demo/file-manager/browser. It shows a file browser and a file
 * selector, each in a demo section that also displays its sample markup, followed by two
 * documentation viewers. BuildRenderTree emits the page title, wraps RenderPageBody in the demo
 * layout and appends a style block. The body passes RenderBrowserExample and RenderSelectorExample
 * to the sections as render fragments. The selector example captures a reference to its
 * FileSelector so the button's OpenSelector can call ShowAsync on it, and the selector's callback
 * stores the chosen files in _selectedFiles, which RenderSelectorActions reads to decide whether
 * to show a count chip.
 */
using ValdeRa.ZalnoLor.FileManager.Blazor;
using ValdeRa.ZalnoLor.FileManager.Blazor.Components.Browser;
using ValdeRa.ZalnoLor.FileManager.Blazor.Components.Gallery;
using ValdeRa.ZalnoLor.FileManager.Demo.DemoComponents;
using ValdeRa.ZalnoLor.FileManager.FileItems;
using ValdeRa.VelneNix.Components;
using ValdeRa.VelneNix.Components.Actions;
using ValdeRa.VelneNix.Components.Common;
using ValdeRa.VelneNix.Components.Feedback;
using ValdeRa.VelneNix.Components.Forms;
using ValdeRa.VelneNix.Components.Layout;
using ValdeRa.VelneNix.Components.Surfaces;
using ValdeRa.VelneNix.Components.Typography;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ValdeRa.ZalnoLor.FileManager.Demo.Pages;

[Route("/demo/file-manager/browser")]
public class FileBrowserDemoPage : FileManagerComponentBase
{
    /// <summary>
    /// Assigned by the reference capture in RenderSelectorExample, so it stays null until that
    /// FileSelector has rendered once; OpenSelector checks for that.
    /// </summary>
    private FileSelector? _fileSelectorRef;
    /// <summary>
    /// Starts empty, so the count chip stays hidden until the first selection; HandleFileSelected
    /// replaces the list rather than adding to it.
    /// </summary>
    private List<FileItemDto> _selectedFiles = new List<FileItemDto>();

    /// <summary>
    /// Only displayed as source text by the demo section and never executed, so it has to be kept
    /// matching RenderBrowserExample by hand.
    /// </summary>
    private const string basicCode = """
    <FileBrowser StructureKey="General" />
    """;

    /// <summary>
    /// Display-only markup that mirrors what RenderSelectorExample builds in code: a button that
    /// calls ShowAsync on the captured reference, and a multi-select callback.
    /// </summary>
    private const string selectorCode = """
    <SbButton OnClick="@OpenSelector">Select File</SbButton>
    <FileSelector @ref="_fileSelectorRef"
        StructureKey="General"
        AllowMultiple="true"
        OnFileSelected="@HandleFileSelected" />

    @code {
        private FileSelector? _fileSelectorRef;
        private async Task OpenSelector() => await _fileSelectorRef!.ShowAsync();
        private void HandleFileSelected(List<FileItemDto> files) { }
    }
    """;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed constants per call site so Blazor's diff can match frames
        // between renders. Each RenderFragment lambda or method has its own sequence space and
        // restarts at 0.
        builder.OpenComponent<PageTitle>(0);
        // The browser tab title joins two localized strings with " - ": the page name first, then
        // the demo group name.
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            title.AddContent(0, L["Menu:FileManagerDemoFileBrowser"].Value + " - " + L["Menu:FileManagerDemo"].Value)));
        builder.CloseComponent();

        builder.OpenComponent<DemoLayout>(2);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)RenderPageBody);
        builder.CloseComponent();

        // Defines the class that RenderBrowserExample puts on its wrapper div, giving the browser
        // a minimum height of 400px even when the folder is empty.
        builder.AddMarkupContent(4, "<style>\n    .file-browser-demo-height {\n        min-height: 400px;\n    }\n</style>");
    }

    private void RenderPageBody(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SbHeading>(0);
        builder.AddComponentParameter(1, "Level", 1);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(heading =>
            heading.AddContent(0, L["Menu:FileManagerDemoFileBrowser"].Value)));
        builder.CloseComponent();

        builder.OpenComponent<SbText>(3);
        builder.AddComponentParameter(4, "Color", SbColor.Muted);
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(text =>
            text.AddContent(0, L["Demo:FileBrowserBasicDescription"].Value)));
        builder.CloseComponent();

        builder.OpenComponent<SbDivider>(6);
        builder.CloseComponent();

        builder.OpenComponent<DemoSection>(7);
        builder.AddComponentParameter(8, "Title", L["Demo:FileBrowserBasic"].Value);
        builder.AddComponentParameter(9, "Description", L["Demo:FileBrowserBasicDescription"].Value);
        builder.AddComponentParameter(10, "SourceCode", basicCode);
        // The method group becomes a RenderFragment, and DemoSection decides where ExampleContent
        // is placed; the same pattern is used for the selector section below.
        builder.AddAttribute(11, "ExampleContent", (RenderFragment)RenderBrowserExample);
        builder.CloseComponent();

        builder.OpenComponent<DemoSection>(12);
        builder.AddComponentParameter(13, "Title", L["Demo:FileSelectorBasic"].Value);
        builder.AddComponentParameter(14, "Description", L["Demo:FileSelectorBasicDescription"].Value);
        builder.AddComponentParameter(15, "SourceCode", selectorCode);
        builder.AddAttribute(16, "ExampleContent", (RenderFragment)RenderSelectorExample);
        builder.CloseComponent();

        builder.OpenComponent<SbDivider>(17);
        builder.CloseComponent();

        // Each DocViewer is given a document name and the name of the assembly it reads the
        // content from.
        builder.OpenComponent<DocViewer>(18);
        builder.AddComponentParameter(19, "DocName", "FileBrowser");
        builder.AddComponentParameter(20, "ContentAssembly", "ValdeRa.ZalnoLor.FileManager.Blazor");
        builder.CloseComponent();

        builder.OpenComponent<SbDivider>(21);
        builder.CloseComponent();

        builder.OpenComponent<DocViewer>(22);
        builder.AddComponentParameter(23, "DocName", "FileSelector");
        builder.AddComponentParameter(24, "ContentAssembly", "ValdeRa.ZalnoLor.FileManager.Blazor");
        builder.CloseComponent();
    }

    private void RenderBrowserExample(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "file-browser-demo-height");
        builder.OpenComponent<FileBrowser>(2);
        builder.AddComponentParameter(3, "StructureKey", "General");
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void RenderSelectorExample(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SbStack>(0);
        builder.AddComponentParameter(1, "Direction", SbStackDirection.Horizontal);
        builder.AddComponentParameter(2, "Gap", 2);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)RenderSelectorActions);
        builder.CloseComponent();

        // The selector is a sibling of the button stack, not inside it; it is rendered on every
        // pass and only brought up when ShowAsync is called.
        builder.OpenComponent<FileSelector>(4);
        builder.AddComponentParameter(5, "StructureKey", "General");
        builder.AddComponentParameter(6, "AllowMultiple", true);
        // The callback is created with this page as receiver, so Blazor re-renders the page after
        // HandleFileSelected runs, and the chip picks up the new count without an explicit
        // StateHasChanged.
        builder.AddComponentParameter(7, "OnFileSelected",
            EventCallback.Factory.Create<List<FileItemDto>>(this, HandleFileSelected));
        // Runs after the component is created and stores the instance that OpenSelector uses.
        builder.AddComponentReferenceCapture(8, reference => _fileSelectorRef = (FileSelector)reference);
        builder.CloseComponent();
    }

    private void RenderSelectorActions(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SbButton>(0);
        builder.AddComponentParameter(1, "Color", SbColor.Primary);
        // A button click reaches OpenSelector through this callback; MouseEventArgs is required by
        // the parameter type but is not used.
        builder.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenSelector));
        builder.AddAttribute(3, "StartIcon", (RenderFragment)(icon =>
        {
            icon.OpenComponent<SbIcon>(0);
            icon.AddComponentParameter(1, "Name", "folder");
            icon.CloseComponent();
        }));
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(label =>
            label.AddContent(0, L["SelectFile"].Value)));
        builder.CloseComponent();

        // The chip appears only for a non-empty selection. For example, picking three files passes
        // 3 as the format argument to the "SelectCount" string.
        if (_selectedFiles.Any())
        {
            builder.OpenComponent<SbChip>(5);
            builder.AddComponentParameter(6, "Color", SbColor.Success);
            builder.AddComponentParameter(7, "Size", SbSize.Small);
            builder.AddAttribute(8, "ChildContent", (RenderFragment)(chip =>
                chip.AddContent(0, L["SelectCount", _selectedFiles.Count].Value)));
            builder.CloseComponent();
        }
    }

    private async Task OpenSelector()
    {
        // If the click comes before the reference has been captured, nothing happens instead of a
        // null dereference.
        if (_fileSelectorRef != null)
            await _fileSelectorRef.ShowAsync();
    }

    private void HandleFileSelected(List<FileItemDto> files)
    {
        // Keeps the list instance handed over by the selector; the page re-renders because of the
        // EventCallback receiver.
        _selectedFiles = files;
    }
}
