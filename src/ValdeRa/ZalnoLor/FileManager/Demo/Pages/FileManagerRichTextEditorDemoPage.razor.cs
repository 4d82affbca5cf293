using Microsoft.AspNetCore.Components;

namespace ValdeRa.ZalnoLor.FileManager.Demo.Pages;

/// <summary>
/// Demo page for the file manager's rich-text editor integration.
/// Shows an <see cref="ValdeRa.VelneNix.Components.Forms.SbMarkEditor"/> with toolbar contributors enabled.
/// </summary>
[Route("/demo/file-manager/rich-text-editor")]
public partial class FileManagerRichTextEditorDemoPage
{
  /// <summary>
  /// Two-way bound to the editor; null until the user types.
  /// </summary>
  private string? _content;

  /// <summary>
  /// Shown as related code; mirrors the _content field.
  /// </summary>
  private const string rteCodeBehind = """
    private string? _content;
    """;

  /// <summary>
  /// Shown as source text only and never rendered, so edits to the live editor markup must be
  /// copied here by hand to keep them matching.
  /// </summary>
  private const string rteCode = """
<FileGalleryHost />

<SbFormField Label="Content">
    <SbMarkEditor @bind-Value="_content"
                  Height="500px"
                  Mode="ValdeRa.VelneNix.Contracts.Editors.SbMarkEditorMode.Markup"
                  UseToolbarContributors="true" />
</SbFormField>
""";
}
