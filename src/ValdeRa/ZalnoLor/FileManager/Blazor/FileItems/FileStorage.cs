/*
 * Keeps every structure's files on disk in a folder named by its key under RootPath. Each method
 * turns a structure key and a slash path into a disk path through FullPath, which drops empty, "."
 * and ".." segments. Each result goes back to the caller as a FileItemDto through ToDto, which
 * rebuilds the item's Path and its Url under UrlPrefix. SaveAsync checks type, then size, then
 * quota before it writes anything. RootPath is fixed when the instance is built, while Structures
 * reads the options on each access.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using ValdeRa.ZalnoLor.FileManager.Localization;

namespace ValdeRa.ZalnoLor.FileManager.FileItems;

/// <summary>
/// Keeps the files of every structure on disk: a structure is a folder under RootPath, and a folder
/// path names folders inside it.
/// </summary>
public class FileStorage(IOptions<FileManagerOptions> options, IStringLocalizer<FileManagerResource> l, IHostEnvironment? environment = null)
{
    /// <summary>The URL under which the host serves RootPath.</summary>
    public const string UrlPrefix = "/files";

    /// <summary>
    /// Path.Combine returns the second part when it is absolute, so an absolute RootPath ignores
    /// the content root; with no environment a relative RootPath resolves against the process's
    /// current directory.
    /// </summary>
    public string RootPath { get; } = Path.GetFullPath(Path.Combine(environment?.ContentRootPath ?? "", options.Value.RootPath));

    public IReadOnlyList<FileStructure> Structures => options.Value.Structures;

    /// <summary>
    /// Single throws InvalidOperationException for an unknown key or a key defined twice, before
    /// any disk access.
    /// </summary>
    public FileStructure GetStructure(string key) => Structures.Single(s => s.Key == key);

    /// <summary>The folders, then the files, of one folder; none where the folder does not exist yet.</summary>
    public List<FileItemDto> List(string structureKey, string folderPath)
    {
        var folder = new DirectoryInfo(FullPath(structureKey, folderPath));
        // A structure or folder not created yet lists as empty instead of throwing.
        if (!folder.Exists)
            return [];
        // Folders come first, each group sorted by name, so the first item of a folder that holds
        // a subfolder is always a folder.
        return folder.EnumerateDirectories().OrderBy(d => d.Name).Select(d => ToDto(structureKey, d))
            .Concat(folder.EnumerateFiles().OrderBy(f => f.Name).Select(f => ToDto(structureKey, f)))
            .ToList();
    }

    public FileItemDto CreateFolder(string structureKey, string folderPath, string? name)
    {
        // Segments strips "..", so a name such as "../x" creates "x" inside folderPath;
        // CreateDirectory also makes missing parents and returns an existing folder of that name
        // without error.
        if (string.IsNullOrWhiteSpace(name))
            throw new InvalidOperationException(l["FolderNameRequired"]);
        return ToDto(structureKey, Directory.CreateDirectory(FullPath(structureKey, folderPath + "/" + name)));
    }

    /// <summary>Stores a file after checking the structure's allowed types, maximum size and quota.</summary>
    public async Task<FileItemDto> SaveAsync(string structureKey, string folderPath, string fileName, long size, Stream content)
    {
        var structure = GetStructure(structureKey);
        var extension = Path.GetExtension(fileName).ToLowerInvariant();
        if (structure.AllowedExtensions.Length > 0 && !structure.AllowedExtensions.Contains(extension))
            throw new InvalidOperationException(l["FileTypeNotAllowed", extension]);
        // A null MaxFileSize makes this lifted comparison false, so the Value below is only read
        // when a limit is set.
        if (size > structure.MaxFileSize)
            throw new InvalidOperationException(l["FileTooLarge", FormatSize(structure.MaxFileSize.Value)]);
        // Example for Images: 19 MB already used plus a 2 MB upload gives 21 MB, more than the 20
        // MB quota, so the save throws.
        if (GetUsedSpace(structureKey) + size > structure.Quota)
            throw new InvalidOperationException(l["QuotaExceeded", FormatSize(structure.Quota)]);

        // GetFileName keeps only the last part of the client's name, so "a/b.png" is saved as
        // "b.png" in folderPath.
        var path = FullPath(structureKey, folderPath + "/" + Path.GetFileName(fileName));
        // Uploading into a folder that does not exist yet creates it first.
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        // File.Create overwrites a file of the same name, and the using block closes it before the
        // FileInfo below reads its final length.
        await using (var file = File.Create(path))
            await content.CopyToAsync(file);
        return ToDto(structureKey, new FileInfo(path));
    }

    /// <summary>Moves a file or folder into another folder of its structure.</summary>
    public void Move(FileItemDto item, string targetFolderPath)
    {
        // Both paths go through FullPath, so a move stays inside the item's own structure.
        var source = FullPath(item.StructureKey, item.Path);
        var target = FullPath(item.StructureKey, targetFolderPath + "/" + item.Name);
        // Directory.Move and File.Move throw IOException when the target name already exists.
        if (item.IsFolder)
            Directory.Move(source, target);
        else
            File.Move(source, target);
    }

    public long GetUsedSpace(string structureKey)
    {
        var folder = new DirectoryInfo(FullPath(structureKey, "/"));
        // Counts the files of every subfolder; a structure whose folder does not exist yet uses 0
        // bytes.
        return folder.Exists ? folder.EnumerateFiles("*", SearchOption.AllDirectories).Sum(f => f.Length) : 0;
    }

    /// <summary>
    /// Examples: 1023 gives "1023 B", 1536 gives "1.5 KB", 5 * 1024 * 1024 gives "5 MB"; the
    /// decimal separator follows the current culture.
    /// </summary>
    public static string FormatSize(long bytes) => bytes switch
    {
        < 1024 => $"{bytes} B",
        < 1024 * 1024 => $"{bytes / 1024.0:0.#} KB",
        _ => $"{bytes / (1024.0 * 1024):0.#} MB",
    };

    /// <summary>Empty, "." and ".." parts are dropped, so a typed path cannot leave its structure.</summary>
    private string FullPath(string structureKey, string path) =>
        Path.Combine([RootPath, GetStructure(structureKey).Key, .. Segments(path)]);

    /// <summary>
    /// Splitting on both separators also catches backslash paths typed on any system.
    /// </summary>
    private static IEnumerable<string> Segments(string path) =>
        path.Split('/', '\\').Where(part => part is not ("" or "." or ".."));

    private FileItemDto ToDto(string structureKey, FileSystemInfo info)
    {
        // Example: Root/General/web/demo/cat.png gives segments web, demo, cat.png, Path
        // "/web/demo/cat.png" and Url "/files/General/web/demo/cat.png", each segment escaped.
        var segments = Segments(Path.GetRelativePath(Path.Combine(RootPath, structureKey), info.FullName)).ToList();
        return new FileItemDto(structureKey, info.Name, "/" + string.Join("/", segments), info is DirectoryInfo,
            (info as FileInfo)?.Length ?? 0, info.LastWriteTime,
            $"{UrlPrefix}/{Uri.EscapeDataString(structureKey)}/{string.Join("/", segments.Select(Uri.EscapeDataString))}");
    }
}
