// Stand-in for the host application: the shortest Blazor Web App (interactive server) that starts
// the demo module, routes to the pages of its assemblies and shows the menu of its contributors.
using Microsoft.Extensions.Options;
using ValdeRa.ZalnoLor.FileManager.Demo;
using ValdeRa.ZalnoLor.UI.Routing;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddScoped<HttpClient>();
var application = builder.Services.AddApplication<ZalnoLorFileManagerDemoModule>();

var app = builder.Build();
application.Initialize(app.Services);
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<Host.App>()
    .AddInteractiveServerRenderMode()
    .AddAdditionalAssemblies([.. app.Services.GetRequiredService<IOptions<ZalnoLorRouterOptions>>().Value.AdditionalAssemblies]);
app.Run();
