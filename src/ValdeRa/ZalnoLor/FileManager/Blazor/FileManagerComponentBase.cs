using ValdeRa.ZalnoLor.FileManager.Localization;
using ValdeRa.ZalnoLor.UI.Blazor;

namespace ValdeRa.ZalnoLor.FileManager.Blazor;

/// <summary>Base of the file manager's components and pages: L reads FileManagerResource.</summary>
public abstract class FileManagerComponentBase : ZalnoLorComponentBase
{
    protected FileManagerComponentBase()
    {
        LocalizationResource = typeof(FileManagerResource);
    }
}
