using System.Runtime.CompilerServices;

// The 9400 add-in writes its parameter set files with the PSF generator.
[assembly: InternalsVisibleTo("Lanrovel.AddIn.Device9400")]
