/*
 * Registers localization, the storage with two structures, and a startup filter that serves stored
 * files as static files under FileStorage.UrlPrefix.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using ValdeRa.ZalnoLor.FileManager.FileItems;
using ValdeRa.ZalnoLor.FileManager.Localization;
using ValdeRa.ZalnoLor.UI.Localization;
using Volo.Abp.Modularity;

namespace ValdeRa.ZalnoLor.FileManager.Blazor;

public class ZalnoLorFileManagerBlazorModule : AbpModule
{
    /// <summary>
    /// Registers the storage with its two file structures, the texts, and the serving of stored files.
    /// </summary>
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddLocalization();
        Configure<ZalnoLorLocalizationOptions>(options => options.DefaultResourceType = typeof(FileManagerResource));

        Configure<FileManagerOptions>(options =>
        {
            // General takes any file type and any single size, up to its 50 MB quota in all.
            options.Structures.Add(new FileStructure { Key = "General", Name = "General files", Quota = 50 * 1024 * 1024 });
            // Images takes five image types, at most 5 MB each and 20 MB in all.
            options.Structures.Add(new FileStructure
            {
                Key = "Images", Name = "Images", Quota = 20 * 1024 * 1024, MaxFileSize = 5 * 1024 * 1024,
                AllowedExtensions = [".jpg", ".jpeg", ".png", ".gif", ".webp"],
            });
        });
        // A singleton, so RootPath is computed once and is the same folder the startup filter
        // serves.
        context.Services.AddSingleton<FileStorage>();
        context.Services.AddTransient<IStartupFilter, StoredFilesStartupFilter>();
    }

    /// <summary>Serves every stored file at its Url.</summary>
    private class StoredFilesStartupFilter(FileStorage storage) : IStartupFilter
    {
        public Action<IApplicationBuilder> Configure(Action<IApplicationBuilder> next) => app =>
        {
            // PhysicalFileProvider throws for a missing root, so the folder is created first on a
            // fresh install.
            Directory.CreateDirectory(storage.RootPath);
            // A request for "/files/General/a.txt" maps to RootPath/General/a.txt;
            // ServeUnknownFileTypes also serves extensions without a known content type.
            app.UseStaticFiles(new StaticFileOptions
            {
                FileProvider = new PhysicalFileProvider(storage.RootPath),
                RequestPath = FileStorage.UrlPrefix,
                ServeUnknownFileTypes = true,
            });
            // Calling next afterwards places the stored-file middleware ahead of the host's own
            // pipeline.
            next(app);
        };
    }
}
