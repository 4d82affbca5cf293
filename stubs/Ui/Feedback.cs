// Stand-in for the maker's UI component library (ValdeRa.VelneNix): an alert.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace ValdeRa.VelneNix.Components.Feedback;

public enum SbAlertSeverity { Info }

public class SbAlert : SbComponentBase
{
    [Parameter] public SbAlertSeverity Severity { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder) => Element(builder, "div", $"sb-alert sb-alert--{Severity}");
}
