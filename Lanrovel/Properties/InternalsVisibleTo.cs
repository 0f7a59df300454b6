using System.Runtime.CompilerServices;

// 010's framework is internal; the program's other assemblies use it.
[assembly: InternalsVisibleTo("Lanrovel.Implementations")]
[assembly: InternalsVisibleTo("Lanrovel.Implementations.SafetyEditorController")]
[assembly: InternalsVisibleTo("Lanrovel.Tests")]
[assembly: InternalsVisibleTo("Lanrovel.StrategyLibrary.ParameterSetTransfer")]
