using System.Runtime.CompilerServices;

// 010's framework is internal; the program's other assemblies use it.
[assembly: InternalsVisibleTo("Lanrovel.Implementations")]
[assembly: InternalsVisibleTo("Lanrovel.Implementations.SafetyEditorController")]
[assembly: InternalsVisibleTo("Lanrovel.Tests")]
[assembly: InternalsVisibleTo("Lanrovel.Adapters.Communication.Simulation")]
[assembly: InternalsVisibleTo("Lanrovel.Adapters.Communication.Opc")]
[assembly: InternalsVisibleTo("Lanrovel.Adapters.Communication.GDD")]
[assembly: InternalsVisibleTo("Lanrovel.Adapters.Communication.SOLTANO")]
