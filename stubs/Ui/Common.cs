// Stand-in for the maker's UI component library (ValdeRa.VelneNix): icons and chips.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace ValdeRa.VelneNix.Components.Common;

/// <summary>Shows a named icon as a symbol; names without a symbol show as text.</summary>
public class SbIcon : SbComponentBase
{
    private static readonly Dictionary<string, string> symbols = new()
    {
        ["folder"] = "📁", ["paperclip"] = "📎", ["file"] = "📄", ["up"] = "⬆",
    };

    [Parameter] public string Name { get; set; } = "";

    protected override void BuildRenderTree(RenderTreeBuilder builder) =>
        Element(builder, "span", "sb-icon", icon => icon.AddContent(0, symbols.GetValueOrDefault(Name, Name)));
}

public class SbChip : SbComponentBase
{
    [Parameter] public SbColor Color { get; set; }
    [Parameter] public SbSize Size { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder) => Element(builder, "span", $"sb-chip sb-chip--{Color} sb-chip--{Size}");
}
