/*
 * Renders the markdown editor demo at /demo/file-manager/markdown-editor, with a live editor bound
 * two-way to _content. BuildRenderTree outputs the page title, a FileGalleryHost and the demo
 * layout around RenderPageBody. The body places the editor example in a demo section, with mdCode
 * and mdCodeBehind shown as source, and then a documentation viewer. RenderEditorExample stacks an
 * info alert above a form field whose content is RenderEditor, which passes _content in as Value
 * and writes each edit back through ValueChanged.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using ValdeRa.ZalnoLor.FileManager.Blazor;
using ValdeRa.VelneNix.Components;
using ValdeRa.VelneNix.Components.Feedback;
using ValdeRa.VelneNix.Components.Forms;
using ValdeRa.VelneNix.Components.Layout;
using ValdeRa.VelneNix.Components.Surfaces;
using ValdeRa.VelneNix.Components.Typography;
using ValdeRa.VelneNix.Contracts.Editors;
using ValdeRa.ZalnoLor.FileManager.Blazor.Public.Editors;
using ValdeRa.ZalnoLor.FileManager.Demo.DemoComponents;

namespace ValdeRa.ZalnoLor.FileManager.Demo.Pages;

[Route("/demo/file-manager/markdown-editor")]
public class FileManagerMarkdownEditorDemoPage : FileManagerComponentBase
{
    /// <summary>
    /// Mutable initial editor text, overwritten by the ValueChanged callback on every edit. It
    /// includes a mermaid block so the enabled diagram rendering has something to show.
    /// </summary>
    private string _content = """
        # File gallery integration

        Use the toolbar buttons to insert content from the file manager:

        - **Gallery (folder icon)** — insert an image as `![alt](url)` markdown
        - **Attach (paperclip icon)** — insert a file as `[filename](url)` download link

        ## Example diagram

        ```mermaid
        flowchart TD
            Editor -->|Pick image| Gallery
            Gallery --> InsertMarkdown
        ```

        Add your own attachments using the toolbar above.
        """;

    private const string mdCode = """
        <FileGalleryHost />

        <SbMarkEditor @bind-Value="_content"
                      MinHeight="420px"
                      Mode="ValdeRa.VelneNix.Contracts.Editors.SbMarkEditorMode.Markdown"
                      UseToolbarContributors="true"
                      EnableMermaid="true"
                      EnableHighlight="true" />
        """;

    /// <summary>
    /// Passed as RelatedCode so the section can show the backing field next to the markup.
    /// </summary>
    private const string mdCodeBehind = """
        private string _content = "# File gallery integration";
        """;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            title.AddContent(0, L["Menu:FileManagerDemoMarkdownEditor"].Value + " - " + L["Menu:FileManagerDemo"].Value)));
        builder.CloseComponent();

        // Rendered once at the top level of the page, before and outside DemoLayout, with no
        // parameters.
        builder.OpenComponent<FileGalleryHost>(2);
        builder.CloseComponent();

        builder.OpenComponent<DemoLayout>(3);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)RenderPageBody);
        builder.CloseComponent();
    }

    private void RenderPageBody(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SbHeading>(0);
        builder.AddComponentParameter(1, "Level", 1);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(heading =>
            heading.AddContent(0, L["Menu:FileManagerDemoMarkdownEditor"].Value)));
        builder.CloseComponent();

        builder.OpenComponent<SbText>(3);
        builder.AddComponentParameter(4, "Color", SbColor.Muted);
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(text =>
            text.AddContent(0, L["Demo:FileManagerOverviewMarkdownEditorDesc"].Value)));
        builder.CloseComponent();

        builder.OpenComponent<SbDivider>(6);
        builder.CloseComponent();

        builder.OpenComponent<DemoSection>(7);
        builder.AddComponentParameter(8, "Title", L["Menu:FileManagerDemoMarkdownEditor"].Value);
        builder.AddComponentParameter(9, "SourceCode", mdCode);
        builder.AddComponentParameter(10, "RelatedCode", mdCodeBehind);
        // ExampleContent is a method group converted to a RenderFragment, so the editor is built
        // only when DemoSection renders it.
        builder.AddAttribute(11, "ExampleContent", (RenderFragment)RenderEditorExample);
        builder.CloseComponent();

        builder.OpenComponent<SbDivider>(12);
        builder.CloseComponent();

        builder.OpenComponent<DocViewer>(13);
        builder.AddComponentParameter(14, "DocName", "FileManagerMarkdownEditorIntegration");
        builder.AddComponentParameter(15, "ContentAssembly", "ValdeRa.ZalnoLor.FileManager.Blazor");
        builder.CloseComponent();
    }

    private void RenderEditorExample(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SbStack>(0);
        builder.AddComponentParameter(1, "Gap", 4);
        // The nested lambda has its own builder, so its sequence numbers restart at 0
        // independently of the outer stack.
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SbAlert>(0);
            stack.AddComponentParameter(1, "Severity", SbAlertSeverity.Info);
            stack.AddAttribute(2, "ChildContent", (RenderFragment)(alert =>
                alert.AddContent(0, L["Demo:FileManagerMarkdownEditorToolbarHint"].Value)));
            stack.CloseComponent();

            stack.OpenComponent<SbFormField>(3);
            stack.AddComponentParameter(4, "Label", L["Menu:FileManagerDemoMarkdownEditor"].Value);
            stack.AddAttribute(5, "ChildContent", (RenderFragment)RenderEditor);
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderEditor(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SbMarkEditor>(0);
        builder.AddComponentParameter(1, "MinHeight", "420px");
        builder.AddComponentParameter(2, "Mode", SbMarkEditorMode.Markdown);
        // The toolbar-contributor, mermaid and highlight switches all match the values shown in
        // mdCode.
        builder.AddComponentParameter(3, "UseToolbarContributors", true);
        builder.AddComponentParameter(4, "EnableMermaid", true);
        builder.AddComponentParameter(5, "EnableHighlight", true);
        // Value together with ValueChanged does by hand what @bind-Value does. Because the
        // callback's receiver is this page, each edit assigns _content and triggers a re-render,
        // so the next Value passed in matches what the editor holds.
        builder.AddComponentParameter(6, "Value", _content);
        builder.AddComponentParameter(7, "ValueChanged",
            EventCallback.Factory.Create<string>(this, value => _content = value));
        builder.CloseComponent();
    }
}
