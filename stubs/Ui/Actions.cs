// Stand-in for the maker's UI component library (ValdeRa.VelneNix): a button.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace ValdeRa.VelneNix.Components.Actions;

public class SbButton : SbComponentBase
{
    [Parameter] public SbColor Color { get; set; }
    [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
    [Parameter] public RenderFragment? StartIcon { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", $"sb-button sb-button--{Color.ToString().ToLowerInvariant()}");
        builder.AddAttribute(3, "onclick", OnClick);
        builder.AddContent(4, StartIcon);
        builder.AddContent(5, ChildContent);
        builder.CloseElement();
    }
}
