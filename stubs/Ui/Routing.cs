// Stand-in for the maker's UI framework (ValdeRa.ZalnoLor.UI): the router's settings.
using System.Reflection;

namespace ValdeRa.ZalnoLor.UI.Routing;

public class ZalnoLorRouterOptions
{
    /// <summary>Assemblies whose pages the router finds beside the host's own.</summary>
    public List<Assembly> AdditionalAssemblies { get; } = new();
}
