namespace ValdeRa.ZalnoLor.FileManager.FileItems;

/// <summary>
/// A stored file or folder as the components show it. Path is the folder path inside its structure,
/// such as "/web/demo/photo.png"; Url is where the running host serves the file.
/// </summary>
public record FileItemDto(string StructureKey, string Name, string Path, bool IsFolder, long Size, DateTime LastModified, string Url)
{
    private static readonly string[] imageExtensions = [".jpg", ".jpeg", ".png", ".gif", ".webp", ".svg"];

    public bool IsImage => !IsFolder && imageExtensions.Contains(System.IO.Path.GetExtension(Name).ToLowerInvariant());
}
