namespace Lanrovel.Services.Packages.Strategies
{
    /// <summary>
    /// An import strategy for development use, which the public import lists leave out.
    /// </summary>
    public interface IDevelopmentImportStrategy : IImportModuleStrategy
    {
        string DisplayName { get; }

        string StrategyName { get; }

        bool UseGui { get; set; }

        bool IsPermitted { get; }
    }
}
