/*
 * Defines fixed string keys for one group and seven entries; each entry key is the group key plus
 * a dot and its own suffix.
 */
namespace ValdeRa.ZalnoLor.FileManager.Demo.Menus;

public static class FileManagerDemoMenus
{
    /// <summary>
    /// As const values, these are compiled into any calling assembly, so a changed value reaches
    /// callers only after they are rebuilt.
    /// </summary>
    public const string GroupName = "FileManager.FileManagerDemo";
    public const string Overview = "FileManager.FileManagerDemo.Overview";
    public const string AssetManager = "FileManager.FileManagerDemo.AssetManager";
    public const string FileBrowser = "FileManager.FileManagerDemo.FileBrowser";
    public const string Upload = "FileManager.FileManagerDemo.Upload";
    public const string RichTextEditor = "FileManager.FileManagerDemo.RichTextEditor";
    public const string MarkdownEditor = "FileManager.FileManagerDemo.MarkdownEditor";
    public const string FileStructure = "FileManager.FileManagerDemo.FileStructure";
}
