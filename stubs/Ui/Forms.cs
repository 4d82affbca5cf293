// Stand-in for the maker's UI component library (ValdeRa.VelneNix): a labelled form field.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace ValdeRa.VelneNix.Components.Forms;

public class SbFormField : SbComponentBase
{
    [Parameter] public string? Label { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder) => Element(builder, "div", "sb-form-field", field =>
    {
        field.OpenElement(0, "label");
        field.AddContent(1, Label);
        field.CloseElement();
        field.AddContent(2, ChildContent);
    });
}
