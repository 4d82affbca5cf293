/*
 * Renders an upload demo page through a hand-built render tree instead of Razor markup.
 * BuildRenderTree sets the browser title and hands BuildLayoutContent to DemoLayout as its child
 * content. BuildLayoutContent emits a heading and a lead text, then six demo sections through
 * RenderSection, and ends with two DocViewer blocks. Each section pairs a live FileUploader or
 * QuickImageUploader with a markup snippet constant shown as its source code. QuickImageExample
 * builds the three image-uploader examples from two switches. Upload callbacks are wired to the
 * page but their handlers are empty.
 */
using System.Collections.Generic;
using ValdeRa.ZalnoLor.FileManager.FileItems;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using ValdeRa.ZalnoLor.FileManager.Blazor;
using ValdeRa.ZalnoLor.FileManager.Blazor.Components.Upload;
using ValdeRa.VelneNix.Components;
using ValdeRa.VelneNix.Components.Surfaces;
using ValdeRa.VelneNix.Components.Layout;
using ValdeRa.VelneNix.Components.Typography;
using ValdeRa.ZalnoLor.FileManager.Demo.DemoComponents;

namespace ValdeRa.ZalnoLor.FileManager.Demo.Pages;

[Route("/demo/file-manager/upload")]
public class FileManagerUploadDemoPage : FileManagerComponentBase
{
    /// <summary>
    /// These snippets are display text only, passed to DemoSection as SourceCode, so changing a
    /// live example's parameters does not change what its snippet shows.
    /// </summary>
    private const string fileUploaderCode = "<FileUploader\n    StructureKey=\"General\"\n    AllowMultiple=\"true\"\n    ShowStorageQuota=\"true\"\n    OnUploadCompleted=\"@HandleUploadCompleted\" />";
    private const string fileUploaderWithSelectorCode = "<FileUploader\n    StructureKey=\"General\"\n    ShowStorageQuota=\"true\"\n    ShowStructureSelector=\"true\"\n    ShowFolderPathField=\"true\" />";
    private const string fileUploaderWithFolderPathCode = "<FileUploader\n    StructureKey=\"General\"\n    FolderPath=\"/web/demo\"\n    AllowMultiple=\"true\"\n    ShowStorageQuota=\"true\"\n    OnUploadCompleted=\"@HandleUploadCompleted\" />";

    /// <summary>
    /// The image snippets likewise are never parsed, so the literal Placeholder shown here is
    /// separate from the placeholder the live uploader receives.
    /// </summary>
    private const string quickImageUploaderCode = "<QuickImageUploader\n    StructureKey=\"General\"\n    Placeholder=\"Max 5MB, JPG/PNG/WebP\"\n    OnImageUploaded=\"@HandleImageUploaded\" />";
    private const string quickImageUploaderWithSelectorCode = "<QuickImageUploader\n    StructureKey=\"General\"\n    ShowStructureSelector=\"true\"\n    ShowFolderPathField=\"true\"\n    Placeholder=\"Max 5MB, JPG/PNG/WebP\"\n    OnImageUploaded=\"@HandleImageUploaded\" />";
    private const string quickImageUploaderWithFolderPathCode = "<QuickImageUploader\n    StructureKey=\"General\"\n    FolderPath=\"/web/avatars\"\n    Placeholder=\"Max 5MB, JPG/PNG/WebP\"\n    OnImageUploaded=\"@HandleImageUploaded\" />";

    /// <summary>
    /// Sequence numbers 0 to 4 are fixed per call site, which the renderer's diff relies on to
    /// match frames between renders, so new frames need fresh numbers rather than renumbering.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        // The cast is needed because AddAttribute takes an object, and the title text is joined as
        // "upload title - demo title" from two L lookups.
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            title.AddContent(0, L["Menu:FileManagerDemoUpload"].Value + " - " + L["Menu:FileManagerDemo"].Value)));
        builder.CloseComponent();

        builder.OpenComponent<DemoLayout>(2);
        // The method group becomes a RenderFragment that DemoLayout invokes when it renders its
        // child content, so the page body is built inside the layout.
        builder.AddAttribute(3, "ChildContent", (RenderFragment)BuildLayoutContent);
        builder.CloseComponent();

        // The style block defines the min-width of 320px for the upload-demo-container class that
        // RenderSection wraps around every example.
        builder.AddMarkupContent(4, "<style>\n    .upload-demo-container {\n        min-width: 320px;\n    }\n</style>");
    }

    /// <summary>
    /// Builds the page body in order: heading, muted description, divider, six sections using outer
    /// sequences 7 to 12, then the two documentation viewers using 13 to 20.
    /// </summary>
    private void BuildLayoutContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SbHeading>(0);
        builder.AddComponentParameter(1, "Level", 1);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(heading =>
            heading.AddContent(0, L["Menu:FileManagerDemoUpload"].Value)));
        builder.CloseComponent();

        builder.OpenComponent<SbText>(3);
        builder.AddComponentParameter(4, "Color", SbColor.Muted);
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(text =>
            text.AddContent(0, L["Demo:FileUploadBasicDescription"].Value)));
        builder.CloseComponent();

        builder.OpenComponent<SbDivider>(6);
        builder.CloseComponent();

        // Each RenderSection call takes its own outer sequence number; inside, the section's
        // region restarts numbering, so the example lambdas can all start at 0.
        RenderSection(builder, 7, "Demo:FileUploaderFull", "Demo:FileUploaderFullDescription", fileUploaderCode, example =>
        {
            example.OpenComponent<FileUploader>(0);
            example.AddComponentParameter(1, "StructureKey", "General");
            example.AddComponentParameter(2, "AllowMultiple", true);
            example.AddComponentParameter(3, "ShowStorageQuota", true);
            example.AddComponentParameter(4, "ShowStructureSelector", false);
            // The factory binds HandleUploadCompleted with this page as the receiver, so the event
            // is dispatched through the page component.
            example.AddComponentParameter(5, "OnUploadCompleted", EventCallback.Factory.Create<List<FileItemDto>>(this, HandleUploadCompleted));
            example.CloseComponent();
        });

        // This section wires no OnUploadCompleted, so its uploads are not reported back to the
        // page.
        RenderSection(builder, 8, "Demo:FileUploaderWithStructureSelector", "Demo:FileUploaderWithStructureSelectorDescription", fileUploaderWithSelectorCode, example =>
        {
            example.OpenComponent<FileUploader>(0);
            example.AddComponentParameter(1, "StructureKey", "General");
            example.AddComponentParameter(2, "AllowMultiple", true);
            example.AddComponentParameter(3, "ShowStorageQuota", true);
            example.AddComponentParameter(4, "ShowStructureSelector", true);
            example.AddComponentParameter(5, "ShowFolderPathField", true);
            example.CloseComponent();
        });

        RenderSection(builder, 9, "Demo:FileUploaderWithFolderPath", "Demo:FileUploaderWithFolderPathDescription", fileUploaderWithFolderPathCode, example =>
        {
            example.OpenComponent<FileUploader>(0);
            example.AddComponentParameter(1, "StructureKey", "General");
            example.AddComponentParameter(2, "FolderPath", "/web/demo");
            example.AddComponentParameter(3, "AllowMultiple", true);
            example.AddComponentParameter(4, "ShowStorageQuota", true);
            example.AddComponentParameter(5, "OnUploadCompleted", EventCallback.Factory.Create<List<FileItemDto>>(this, HandleUploadCompleted));
            example.CloseComponent();
        });

        // QuickImageExample runs here and returns a fragment that captures its arguments; for
        // example, (false, null) adds neither selector flags nor FolderPath.
        RenderSection(builder, 10, "Demo:QuickImageUploader", "Demo:QuickImageUploaderDescription", quickImageUploaderCode,
            QuickImageExample(false, null));

        RenderSection(builder, 11, "Demo:QuickImageUploaderWithStructureSelector", "Demo:QuickImageUploaderWithStructureSelectorDescription", quickImageUploaderWithSelectorCode,
            QuickImageExample(true, null));

        RenderSection(builder, 12, "Demo:QuickImageUploaderWithFolderPath", "Demo:QuickImageUploaderWithFolderPathDescription", quickImageUploaderWithFolderPathCode,
            QuickImageExample(false, "/web/avatars"));

        builder.OpenComponent<SbDivider>(13);
        builder.CloseComponent();

        // DocViewer gets only two strings, the document name and the assembly name, and each
        // viewer follows its own divider.
        builder.OpenComponent<DocViewer>(14);
        builder.AddComponentParameter(15, "DocName", "FileUploader");
        builder.AddComponentParameter(16, "ContentAssembly", "ValdeRa.ZalnoLor.FileManager.Blazor");
        builder.CloseComponent();

        builder.OpenComponent<SbDivider>(17);
        builder.CloseComponent();

        builder.OpenComponent<DocViewer>(18);
        builder.AddComponentParameter(19, "DocName", "QuickImageUploader");
        builder.AddComponentParameter(20, "ContentAssembly", "ValdeRa.ZalnoLor.FileManager.Blazor");
        builder.CloseComponent();
    }

    /// <summary>
    /// OpenRegion gives the inner frames a separate sequence space, which is what lets all six
    /// calls reuse 0 to 4 without colliding; the caller must still pass a different sequence for
    /// each call site. The supplied example is nested inside a div carrying the
    /// upload-demo-container class.
    /// </summary>
    private void RenderSection(RenderTreeBuilder builder, int sequence, string titleKey, string descriptionKey, string sourceCode, RenderFragment example)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DemoSection>(0);
        builder.AddComponentParameter(1, "Title", L[titleKey].Value);
        builder.AddComponentParameter(2, "Description", L[descriptionKey].Value);
        builder.AddComponentParameter(3, "SourceCode", sourceCode);
        builder.AddAttribute(4, "ExampleContent", (RenderFragment)(content =>
        {
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "upload-demo-container");
            content.AddContent(2, example);
            content.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Returns a fragment rather than rendering directly, so it can be passed to RenderSection.
    /// Conditional parameters keep fixed sequences 6, 7 and 8 even when skipped, so frames still
    /// line up across renders.
    /// </summary>
    private RenderFragment QuickImageExample(bool showSelectors, string? folderPath) => builder =>
    {
        builder.OpenComponent<SbStack>(0);
        builder.AddComponentParameter(1, "Direction", SbStackDirection.Row);
        builder.AddComponentParameter(2, "Gap", 4);
        builder.AddComponentParameter(3, "Wrap", true);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenElement(0, "div");

            stack.OpenComponent<SbText>(1);
            stack.AddComponentParameter(2, "Class", "mb-2");
            stack.AddAttribute(3, "ChildContent", (RenderFragment)(text =>
                text.AddContent(0, L["Demo:QuickImageUploaderSingle"].Value)));
            stack.CloseComponent();

            stack.OpenComponent<QuickImageUploader>(4);
            stack.AddComponentParameter(5, "StructureKey", "General");
            // A true showSelectors sets both the structure selector and the folder path field
            // together, and neither can be set alone through this method.
            if (showSelectors)
            {
                stack.AddComponentParameter(6, "ShowStructureSelector", true);
                stack.AddComponentParameter(7, "ShowFolderPathField", true);
            }
            // A null folderPath leaves FolderPath unset on the uploader, while "/web/avatars"
            // passes that path as given.
            if (folderPath != null)
            {
                stack.AddComponentParameter(8, "FolderPath", folderPath);
            }
            // The placeholder comes from L by key, and OnImageUploaded is bound on all three image
            // examples.
            stack.AddComponentParameter(9, "Placeholder", L["ImageUploaderPlaceholder"].Value);
            stack.AddComponentParameter(10, "OnImageUploaded", EventCallback.Factory.Create<FileItemDto>(this, HandleImageUploaded));
            stack.CloseComponent();

            stack.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Bound to the first and third FileUploader examples through OnUploadCompleted, so any
    /// handling of uploaded files belongs here.
    /// </summary>
    private void HandleUploadCompleted(List<FileItemDto> files)
    {
        // Демо — ничего не делаем
    }

    /// <summary>
    /// Bound to every QuickImageUploader example, receiving the single FileItemDto that
    /// OnImageUploaded passes.
    /// </summary>
    private void HandleImageUploaded(FileItemDto file)
    {
        // Демо — ничего не делаем
    }
}
