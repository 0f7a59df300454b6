/*
 * FrameStandIn plays both the engineering frame and an offline device for the oscilloscope tests;
 * it returns itself from both factory methods, so everything the tool writes or reads comes back
 * to this object. Parameter values are stored by address text, and reading one that was never
 * written throws the tool's CommunicationException; signal source collections and files come from
 * what the test assigns. Errors are not shown but kept in LastError, and the culture is always the
 * invariant one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Exceptions;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using System.Xml;

namespace Lanrovel.Tests.Oscilloscope
{
    /// <summary>
    /// The engineering frame's side of the tool for the tests, until the frame adapters (147) are
    /// in the build: an offline device holding the parameter values written to it (others cannot
    /// be read) and the
    /// parameters it is given as signal sources, and the files it is given; the invariant culture, errors
    /// collected.
    /// </summary>
    internal sealed class FrameStandIn : IAdapterFactory, IFrameEnvironmentAdapter, IDeviceAdapter
    {
        /// <summary>
        /// Holds only the text of the most recent error; each report overwrites the last one.
        /// </summary>
        public string LastError { get; private set; }

        public IFrameEnvironmentAdapter CreateFrameEnvironmentAdapter() => this;
        /// <summary>
        /// Every device object, null included, gets this same adapter.
        /// </summary>
        public IDeviceAdapter CreateDeviceAdapter(IToolBase toolBase, object deviceObject) => this;

        public event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;
        public void Cleanup() { }
        public Version FirmwareVersion() => new Version(1, 0);
        /// <summary>
        /// Always disconnected and read-only, whatever the test writes.
        /// </summary>
        public ConnectionState ConnectionState => ConnectionState.Disconnected;
        public bool IsReadOnly => true;
        public bool IsParameterBlockWritingActive { get; set; }

        /// <summary>The device's parameter values by address text, as written and read.</summary>
        public Dictionary<string, INumber> ParameterValues { get; } = new Dictionary<string, INumber>();

        public int Commits { get; private set; }

        /// <summary>
        /// Counts commits only; writes are stored at once, whether committed or not.
        /// </summary>
        public void CommitWritingParameterValues() => Commits++;
        /// <summary>
        /// Keyed by AsText, so two address objects with the same text hit the same entry, and a
        /// later write replaces an earlier one.
        /// </summary>
        public void WriteParameterValue(IAddress parameterAddress, INumber value) => ParameterValues[parameterAddress.AsText()] = value;
        /// <summary>
        /// Raw and scaled values share one store, so a raw write reads back through
        /// ReadParameterValue and the other way round.
        /// </summary>
        public void WriteParameterRawValue(IAddress parameterAddress, INumber rawValue) => WriteParameterValue(parameterAddress, rawValue);
        /// <summary>
        /// Only values written before, by the tool or by the test, can be read; any other address
        /// throws CommunicationException with its text.
        /// </summary>
        public INumber ReadParameterValue(IAddress parameterAddress) => ParameterValues.TryGetValue(parameterAddress.AsText(), out var value) ? value : throw new CommunicationException(parameterAddress.AsText() + " cannot be read.");
        public INumber ReadParameterRawValue(IAddress parameterAddress) => ReadParameterValue(parameterAddress);
        public bool HasParameter(IAddress parameterAddress) => ParameterValues.ContainsKey(parameterAddress.AsText());
        /// <summary>The parameters the device's description offers as signal sources.</summary>
        public ISignalSourceCollection Parameters { get; set; }

        /// <summary>The device's other signal source collections by name.</summary>
        public Dictionary<string, ISignalSourceCollection> Collections { get; } = new Dictionary<string, ISignalSourceCollection>();

        /// <summary>
        /// The Parameters collection wins when its name matches; otherwise Collections is searched,
        /// and an unknown name gives null.
        /// </summary>
        public ISignalSourceCollection GetSignalSourceCollection(string name) => Parameters != null && Parameters.Name == name ? Parameters : Collections.TryGetValue(name, out var collection) ? collection : null;
        /// <summary>
        /// No description property has a value here.
        /// </summary>
        public INumber GetDescriptionPropertyValue(string propertyName) => null;
        /// <summary>The device's files by name.</summary>
        public Dictionary<string, byte[]> Files { get; } = new Dictionary<string, byte[]>();

        public bool FileExists(string fileName) => Files.ContainsKey(fileName);
        /// <summary>
        /// The size comes from UploadFile, so a missing file has size 0.
        /// </summary>
        public uint GetFileSize(string fileName) => (uint)UploadFile(fileName).Length;
        /// <summary>
        /// A missing file gives an empty array rather than null.
        /// </summary>
        public byte[] UploadFile(string fileName) => Files.TryGetValue(fileName, out var content) ? content : new byte[0];
        public byte[] LoadSymbolFile(string fileName) => null;
        XmlDocument IDeviceAdapter.LoadDescriptionFile(string fileNamePattern) => null;
        public IDeviceIdentificationData DeviceIdentificationData => null;
        public string GetEncodedType() => string.Empty;

        public object FrameApplicationWindow => null;
        public string TemporaryDirectoryPath => Path.GetTempPath();
        public string WorkingDirectoryPath => Path.GetTempPath();
        public IResourceProvider ResourceProvider => null;
        public bool IsProjectRepositoryAvailable => false;
        public bool IsLargeIconSetPreferred => false;
        public bool IsViewOnlyModeActive => false;
        public bool IsExternalSymbolFileLoadOptionActive => false;
        public bool IsAutomotiveAddOnInstalled => false;
        /// <summary>
        /// The invariant culture keeps number formatting independent of the machine running the
        /// tests.
        /// </summary>
        public CultureInfo RegionalCulture => CultureInfo.InvariantCulture;
        /// <summary>
        /// The frame is returned unchanged and nothing is drawn.
        /// </summary>
        public RectangleF PrintDocumentFrame(RectangleF rectF, Graphics graphics, string pages, string footerName) => rectF;
        public void SetGlobalToolOptionValue(string key, string value) { }
        /// <summary>
        /// Nothing is stored, so every option reads as its default.
        /// </summary>
        public string GetGlobalToolOptionValue(string key, string defaultValue) => defaultValue;
        public int PanelBoxBackgroundColor => Color.White.ToArgb();
        public int PanelBoxLineColor => Color.Gray.ToArgb();
        public int ActiveFilterBackgroundColor => Color.White.ToArgb();
        public void ShowError(string text) => LastError = text;
        /// <summary>
        /// The exception is dropped; only the text is kept.
        /// </summary>
        public void ShowError(string text, Exception exception) => LastError = text;
        public void ShowQuietError(string text) => LastError = text;
        public void ShowQuietError(string text, Exception exception) => LastError = text;
    }
}
