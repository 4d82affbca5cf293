/*
 * Sets up the demo module on top of the FileManager Blazor and public Blazor modules. It adds this
 * assembly to the router's extra assemblies, so routed pages here such as the asset manager demo
 * can be reached, and it registers the demo menu contributor.
 */
using ValdeRa.ZalnoLor.FileManager.Blazor;
using ValdeRa.ZalnoLor.FileManager.Blazor.Public;
using ValdeRa.ZalnoLor.FileManager.Demo.Menus;
using ValdeRa.ZalnoLor.UI.Navigation;
using ValdeRa.ZalnoLor.UI.Routing;
using Volo.Abp.Modularity;

namespace ValdeRa.ZalnoLor.FileManager.Demo;

[DependsOn(
    typeof(ZalnoLorFileManagerBlazorModule),
    typeof(ZalnoLorFileManagerBlazorPublicModule))]
public class ZalnoLorFileManagerDemoModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<ZalnoLorRouterOptions>(options =>
        {
            options.AdditionalAssemblies.Add(typeof(ZalnoLorFileManagerDemoModule).Assembly);
        });

        Configure<ZalnoLorNavigationOptions>(options =>
        {
            options.MenuContributors.Add(new FileManagerDemoMenuContributor());
        });
    }
}
