using System.Runtime.CompilerServices;

// 010's framework is internal; the program's other assemblies use it.
[assembly: InternalsVisibleTo("Lanrovel.Implementations")]
[assembly: InternalsVisibleTo("Lanrovel.Implementations.SafetyEditorController")]
[assembly: InternalsVisibleTo("Lanrovel.Tests")]
[assembly: InternalsVisibleTo("Lanrovel.Adapters.Communication.Simulation")]
[assembly: InternalsVisibleTo("Lanrovel.Adapters.Communication.Opc")]
[assembly: InternalsVisibleTo("Lanrovel.Adapters.Communication.GDD")]
[assembly: InternalsVisibleTo("Lanrovel.Adapters.Communication.SOLTANO")]
[assembly: InternalsVisibleTo("Lanrovel.StrategyLibrary.Device8400")]
[assembly: InternalsVisibleTo("Lanrovel.StrategyLibrary.Device9400")]
[assembly: InternalsVisibleTo("PackageStrategy.ImportStrategyLibrary")]
[assembly: InternalsVisibleTo("PackageStrategy.InstallStrategyLibrary")]
[assembly: InternalsVisibleTo("PackageManagerCmd")]
[assembly: InternalsVisibleTo("PackageManagerSysTray")]
[assembly: InternalsVisibleTo("PackageManager")]
[assembly: InternalsVisibleTo("Lanrovel.StrategyLibrary.ParameterSetTransfer")]
[assembly: InternalsVisibleTo("Lanrovel.StrategyLibrary.Engineering")]
