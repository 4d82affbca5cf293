namespace ValdeRa.ZalnoLor.FileManager.FileItems;

public class FileManagerOptions
{
    /// <summary>The folder that holds one folder per structure; a relative path starts at the host's content root.</summary>
    public string RootPath { get; set; } = "App_Data/files";

    public List<FileStructure> Structures { get; } = new();
}

/// <summary>A named storage area with its own limits.</summary>
public class FileStructure
{
    public required string Key { get; init; }
    public required string Name { get; init; }
    public long Quota { get; set; }
    /// <summary>Null for no limit beside the quota.</summary>
    public long? MaxFileSize { get; init; }
    /// <summary>Lower-case extensions with their dot; empty for any type.</summary>
    public string[] AllowedExtensions { get; init; } = [];
}
