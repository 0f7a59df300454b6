using System.Runtime.CompilerServices;

// 010's framework is internal; the program's other assemblies use it.
[assembly: InternalsVisibleTo("Lanrovel.Implementations")]
[assembly: InternalsVisibleTo("Lanrovel.Tests")]
[assembly: InternalsVisibleTo("PackageStrategy.ImportStrategyLibrary")]
[assembly: InternalsVisibleTo("PackageStrategy.InstallStrategyLibrary")]
[assembly: InternalsVisibleTo("PackageManagerCmd")]
[assembly: InternalsVisibleTo("PackageManagerSysTray")]
[assembly: InternalsVisibleTo("PackageManager")]
