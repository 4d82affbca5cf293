/*
 * Registers a scoped picker shared by two toolbar contributors, one inserting images and one
 * attaching any file.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using ValdeRa.VelneNix.Contracts.Editors;
using ValdeRa.ZalnoLor.FileManager.Blazor.Public.Editors;
using ValdeRa.ZalnoLor.FileManager.Localization;
using Volo.Abp.Modularity;

namespace ValdeRa.ZalnoLor.FileManager.Blazor.Public;

[DependsOn(typeof(ZalnoLorFileManagerBlazorModule))]
public class ZalnoLorFileManagerBlazorPublicModule : AbpModule
{
    /// <summary>Adds the gallery and attach buttons to every editor that uses toolbar contributors.</summary>
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Scoped, so contributors resolved in the same scope reach the gallery that the page sets
        // on the same picker.
        context.Services.AddScoped<FileGalleryPicker>();
        // A foreach variable is fresh in each iteration, so each factory keeps its own imagesOnly
        // value.
        foreach (var imagesOnly in new[] { true, false })
        {
            context.Services.AddTransient<ISbMarkEditorToolbarContributor>(services => new FileGalleryToolbarContributor(
                services.GetRequiredService<FileGalleryPicker>(),
                services.GetRequiredService<IStringLocalizer<FileManagerResource>>(), imagesOnly));
        }
    }
}
