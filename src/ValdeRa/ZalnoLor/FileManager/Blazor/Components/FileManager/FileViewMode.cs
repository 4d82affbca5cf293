namespace ValdeRa.ZalnoLor.FileManager.Blazor.Components.FileManager;

public enum FileViewMode
{
    LargeIcons,
    Details,
}
