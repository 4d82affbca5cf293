using System.Net.Http;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using static Microsoft.AspNetCore.Components.Web.RenderMode;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.Extensions.Localization;
using ValdeRa.ZalnoLor.UI.Localization;
using ValdeRa.ZalnoLor.FileManager.Localization;
using ValdeRa.ZalnoLor.FileManager.Demo;
using ValdeRa.ZalnoLor.FileManager.Demo.DemoComponents;
using ValdeRa.ZalnoLor.FileManager.Blazor;
using ValdeRa.VelneNix.Components;
using ValdeRa.VelneNix.Components.Typography;
using ValdeRa.VelneNix.Components.Surfaces;
using ValdeRa.VelneNix.Components.Layout;

namespace ValdeRa.ZalnoLor.FileManager.Demo;

/// <summary>
/// Holds the namespace imports for the Razor files in this folder; Execute is empty and exists only
/// as a member of the generated shape.
/// </summary>
public class _Imports
{
    protected void Execute()
    {
    }
}
