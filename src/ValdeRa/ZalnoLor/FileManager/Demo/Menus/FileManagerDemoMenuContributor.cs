/*
 * Builds the demo's menu group with seven entries, each pairing a name constant, a localized label
 * and a route under /demo/file-manager, and appends the group to the menu.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using ValdeRa.ZalnoLor.FileManager.Localization;
using ValdeRa.ZalnoLor.UI.Navigation;

namespace ValdeRa.ZalnoLor.FileManager.Demo.Menus;

/// <summary>Adds the demo group with one entry for each demo page.</summary>
public class FileManagerDemoMenuContributor : IMenuContributor
{
    public Task ConfigureMenuAsync(MenuConfigurationContext context)
    {
        // The localizer is resolved from the context's service provider on each call, as the class
        // takes no constructor arguments.
        var l = context.ServiceProvider.GetRequiredService<IStringLocalizer<FileManagerResource>>();
        // The group itself has no URL; only its items link to pages.
        var group = new ApplicationMenuItem(FileManagerDemoMenus.GroupName, l["Menu:FileManagerDemo"]);
        // The entries keep this order in the menu.
        group.Items.Add(new(FileManagerDemoMenus.Overview, l["Menu:FileManagerDemoOverview"], "/demo/file-manager"));
        group.Items.Add(new(FileManagerDemoMenus.AssetManager, l["Menu:FileManagerDemoAssetManager"], "/demo/file-manager/asset-manager"));
        group.Items.Add(new(FileManagerDemoMenus.FileBrowser, l["Menu:FileManagerDemoFileBrowser"], "/demo/file-manager/browser"));
        group.Items.Add(new(FileManagerDemoMenus.Upload, l["Menu:FileManagerDemoUpload"], "/demo/file-manager/upload"));
        group.Items.Add(new(FileManagerDemoMenus.RichTextEditor, l["Menu:FileManagerDemoRichTextEditor"], "/demo/file-manager/rich-text-editor"));
        group.Items.Add(new(FileManagerDemoMenus.MarkdownEditor, l["Menu:FileManagerDemoMarkdownEditor"], "/demo/file-manager/markdown-editor"));
        // This route matches the Route attribute of FileStructureDemoPage.
        group.Items.Add(new(FileManagerDemoMenus.FileStructure, l["Menu:FileManagerDemoFileStructure"], "/demo/file-manager/file-structure"));
        // The group is appended after all its items are filled, at the end of the menu's top-level
        // items.
        context.Menu.Items.Add(group);
        // All work is synchronous, so a completed task is returned.
        return Task.CompletedTask;
    }
}
