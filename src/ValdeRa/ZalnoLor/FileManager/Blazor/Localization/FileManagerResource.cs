namespace ValdeRa.ZalnoLor.FileManager.Localization;

/// <summary>Names the file manager's texts, held in FileManagerResource.resx beside this file.</summary>
public class FileManagerResource
{
}
