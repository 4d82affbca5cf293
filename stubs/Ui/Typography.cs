// Stand-in for the maker's UI component library (ValdeRa.VelneNix): headings, text and Markdown.
using Markdig;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace ValdeRa.VelneNix.Components.Typography;

public class SbHeading : SbComponentBase
{
    [Parameter] public int Level { get; set; } = 2;
    [Parameter] public int? Size { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder) =>
        Element(builder, $"h{Level}", $"sb-heading sb-heading--{Size ?? Level}");
}

public class SbText : SbComponentBase
{
    [Parameter] public SbColor Color { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder) => Element(builder, "p", $"sb-text sb-text--{Color}");
}

/// <summary>Renders Markdown as HTML through Markdig.</summary>
public class SbMarkdownViewer : SbComponentBase
{
    private static readonly MarkdownPipeline pipeline = new MarkdownPipelineBuilder().UseAdvancedExtensions().Build();

    [Parameter] public string? Content { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder) => Element(builder, "div", "sb-markdown",
        content => content.AddMarkupContent(0, Markdown.ToHtml(Content ?? "", pipeline)));
}
