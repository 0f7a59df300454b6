// The i900 tool reads the device's oscillogram file and packed files with the 8400 tool's
// readers (OscillogramDocument, LzwReader).
global using Lanrovel.Oscilloscope2.Tool.D8400.Device;

// The oscilloscope presenter imports these namespaces; none of its members needs a type of them.
namespace Lanrovel.Oscilloscope2.Contracts.Extension
{
}

namespace Lanrovel.Oscilloscope2.Tool.i900.Extension
{
}
