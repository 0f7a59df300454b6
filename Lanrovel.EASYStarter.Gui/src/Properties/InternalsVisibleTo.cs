using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Lanrovel.Tests")]
