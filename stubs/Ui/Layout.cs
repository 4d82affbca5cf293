// Stand-in for the maker's UI component library (ValdeRa.VelneNix): layout and surfaces.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace ValdeRa.VelneNix.Components.Layout;

public enum SbStackDirection { Vertical, Horizontal, Row }

public class SbStack : SbComponentBase
{
    [Parameter] public SbStackDirection Direction { get; set; }
    [Parameter] public int Gap { get; set; }
    [Parameter] public bool Wrap { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", $"sb-stack {Class}");
        builder.AddAttribute(2, "style", $"display:flex;gap:{Gap * 4}px;flex-direction:{(Direction == SbStackDirection.Vertical ? "column" : "row")};flex-wrap:{(Wrap ? "wrap" : "nowrap")}");
        builder.AddContent(3, ChildContent);
        builder.CloseElement();
    }
}
