using System.Net;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using ValdeRa.ZalnoLor.FileManager.Demo;
using ValdeRa.ZalnoLor.FileManager.FileItems;

namespace ValdeRa.ZalnoLor.FileManager.Tests;

/// <summary>
/// Wires the demo module as the host does, with the storage in a temporary folder and DocViewer's
/// HttpClient serving the docs that the build copies beside the tests.
/// </summary>
public abstract class DemoTestContext : BunitContext
{
    protected readonly string Root = Directory.CreateTempSubdirectory().FullName;

    protected DemoTestContext()
    {
        Services.AddApplication<ZalnoLorFileManagerDemoModule>();
        Services.Configure<FileManagerOptions>(options => options.RootPath = Root);
        Services.AddSingleton(new HttpClient(new DocsHandler()));
        JSInterop.Mode = JSRuntimeMode.Loose;
    }

    protected FileStorage Storage => Get<FileStorage>();

    /// <summary>Resolves a service; the ABP package adds a GetRequiredService of its own to the collection.</summary>
    protected T Get<T>() where T : notnull => ((IServiceProvider)Services).GetRequiredService<T>();

    protected FileItemDto Store(string structureKey, string folderPath, string name, string text = "content") =>
        Storage.SaveAsync(structureKey, folderPath, name, text.Length, new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text))).Result;

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        Directory.Delete(Root, true);
    }

    private class DocsHandler : HttpMessageHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "docs", Path.GetFileName(request.RequestUri!.AbsolutePath));
            return Task.FromResult(File.Exists(file)
                ? new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(File.ReadAllText(file)) }
                : new HttpResponseMessage(HttpStatusCode.NotFound));
        }
    }
}
