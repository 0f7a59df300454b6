using System.Runtime.CompilerServices;

// The i700 and i900 tools read the device's oscillogram file (OscillogramDocument) and its
// packed files (LzwReader) as the 8400 tool does.
[assembly: InternalsVisibleTo("Lanrovel.Oscilloscope2.Tool.i700")]
[assembly: InternalsVisibleTo("Lanrovel.Oscilloscope2.Tool.i900")]
