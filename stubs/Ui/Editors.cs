// Stand-in for the maker's UI component library (ValdeRa.VelneNix): the editor contracts.
namespace ValdeRa.VelneNix.Contracts.Editors;

public enum SbMarkEditorMode { Markdown, Markup }

/// <summary>Adds a button to the toolbar of every editor that sets UseToolbarContributors.</summary>
public interface ISbMarkEditorToolbarContributor
{
    string Icon { get; }
    string Title { get; }
    Task ExecuteAsync(SbMarkEditorToolbarContext context);
}

/// <summary>What a toolbar click hands the contributor: the editor's mode and a way to insert text.</summary>
public record SbMarkEditorToolbarContext(SbMarkEditorMode Mode, Func<string, Task> InsertAsync);
