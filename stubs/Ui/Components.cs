// Stand-in for the maker's UI component library (ValdeRa.VelneNix): the shared colours, sizes and
// the plain HTML that every stand-in component renders.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace ValdeRa.VelneNix.Components;

public enum SbColor { Default, Primary, Secondary, Success, Info, Danger, Muted }

public enum SbSize { Medium, Small }

public abstract class SbComponentBase : ComponentBase
{
    [Parameter] public string? Class { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }

    /// <summary>Renders one element with the given CSS classes, Class, and ChildContent inside.</summary>
    protected void Element(RenderTreeBuilder builder, string tag, string cssClass, RenderFragment? content = null)
    {
        builder.OpenElement(0, tag);
        builder.AddAttribute(1, "class", $"{cssClass.ToLowerInvariant()} {Class}".Trim());
        builder.AddContent(2, content ?? ChildContent);
        builder.CloseElement();
    }
}
