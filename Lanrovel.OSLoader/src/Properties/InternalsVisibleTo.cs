using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Lanrovel.Tests")]
[assembly: InternalsVisibleTo("Lanrovel.StrategyLibrary.Engineering")]
