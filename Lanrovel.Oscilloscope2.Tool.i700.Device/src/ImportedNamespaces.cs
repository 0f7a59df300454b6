// The i700 tool reads the device's oscillogram file and packed files with the 8400 tool's
// readers (OscillogramDocument, LzwReader).
global using Lanrovel.Oscilloscope2.Tool.D8400.Device;

// The i700 facade's name for the number a parameter read gives.
global using IConfiguredNumber = Lanrovel.Oscilloscope2.Contracts.Model.Data.INumber;
