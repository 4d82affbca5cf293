// Stand-in for the maker's UI framework (ValdeRa.ZalnoLor.UI): localization settings.
namespace ValdeRa.ZalnoLor.UI.Localization;

public class ZalnoLorLocalizationOptions
{
    /// <summary>The resource of components that name none.</summary>
    public Type? DefaultResourceType { get; set; }
}
