using System.Net;
using Microsoft.Extensions.Localization;
using ValdeRa.VelneNix.Contracts.Editors;
using ValdeRa.ZalnoLor.FileManager.Blazor.Components.Gallery;
using ValdeRa.ZalnoLor.FileManager.FileItems;
using ValdeRa.ZalnoLor.FileManager.Localization;

namespace ValdeRa.ZalnoLor.FileManager.Blazor.Public.Editors;

/// <summary>Holds the gallery of the page's FileGalleryHost for the toolbar buttons.</summary>
public class FileGalleryPicker
{
    public FileGallery? Gallery { get; set; }
}

/// <summary>
/// An editor toolbar button that inserts a file picked in the gallery: with imagesOnly an image
/// (gallery), else a link to any file (attach), written for the editor's mode.
/// </summary>
public class FileGalleryToolbarContributor(FileGalleryPicker picker, IStringLocalizer<FileManagerResource> l, bool imagesOnly)
    : ISbMarkEditorToolbarContributor
{
    public string Icon => imagesOnly ? "folder" : "paperclip";

    public string Title => l[imagesOnly ? "InsertImage" : "AttachFile"];

    public Task ExecuteAsync(SbMarkEditorToolbarContext context) =>
        picker.Gallery?.ShowAsync(imagesOnly, file => context.InsertAsync(Format(file, context.Mode))) ?? Task.CompletedTask;

    private string Format(FileItemDto file, SbMarkEditorMode mode)
    {
        var name = WebUtility.HtmlEncode(file.Name);
        return (imagesOnly, mode) switch
        {
            (true, SbMarkEditorMode.Markdown) => $"![{file.Name}]({file.Url})",
            (true, _) => $"<img src=\"{file.Url}\" alt=\"{name}\" />",
            (false, SbMarkEditorMode.Markdown) => $"[{file.Name}]({file.Url})",
            _ => $"<a href=\"{file.Url}\">{name}</a>",
        };
    }
}
