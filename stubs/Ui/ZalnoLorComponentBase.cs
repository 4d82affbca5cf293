// Stand-in for the maker's UI framework (ValdeRa.ZalnoLor.UI): the base of its components.
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using ValdeRa.ZalnoLor.UI.Localization;

namespace ValdeRa.ZalnoLor.UI.Blazor;

public abstract class ZalnoLorComponentBase : ComponentBase
{
    [Inject] private IStringLocalizerFactory LocalizerFactory { get; set; } = null!;
    [Inject] private IOptions<ZalnoLorLocalizationOptions> LocalizationOptions { get; set; } = null!;

    private IStringLocalizer? localizer;

    /// <summary>The resource that L reads; the default resource of ZalnoLorLocalizationOptions when unset.</summary>
    protected Type? LocalizationResource { get; set; }

    protected IStringLocalizer L => localizer ??=
        LocalizerFactory.Create(LocalizationResource ?? LocalizationOptions.Value.DefaultResourceType!);
}
