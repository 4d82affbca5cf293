// Stand-in for the maker's UI framework (ValdeRa.ZalnoLor.UI): the menu that contributors build.
namespace ValdeRa.ZalnoLor.UI.Navigation;

public class ZalnoLorNavigationOptions
{
    public List<IMenuContributor> MenuContributors { get; } = new();
}

public interface IMenuContributor
{
    Task ConfigureMenuAsync(MenuConfigurationContext context);
}

public record MenuConfigurationContext(ApplicationMenuItem Menu, IServiceProvider ServiceProvider);

public class ApplicationMenuItem(string name, string displayName, string? url = null)
{
    public string Name { get; } = name;
    public string DisplayName { get; } = displayName;
    public string? Url { get; } = url;
    public List<ApplicationMenuItem> Items { get; } = new();
}
