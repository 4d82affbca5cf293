// Stand-in for the maker's UI component library (ValdeRa.VelneNix): a divider.
using Microsoft.AspNetCore.Components.Rendering;

namespace ValdeRa.VelneNix.Components.Surfaces;

public class SbDivider : SbComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "hr");
        builder.AddAttribute(1, "class", "sb-divider");
        builder.CloseElement();
    }
}
