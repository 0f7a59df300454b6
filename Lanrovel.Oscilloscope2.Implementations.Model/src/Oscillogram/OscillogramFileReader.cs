namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram {
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Xml;
	using Lanrovel.Oscilloscope2.Common;
	using Lanrovel.Oscilloscope2.Contracts;
	using Lanrovel.Oscilloscope2.Contracts.Adapter;
	using Lanrovel.Oscilloscope2.Contracts.Exceptions;
	using Lanrovel.Oscilloscope2.Contracts.Model.Data;
	using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

	/// <summary>
	/// Implements the <see cref="IOscillogramFileReader"/> interface to read a LOS file.
	/// </summary>
	internal sealed class OscillogramFileReader : IOscillogramFileReader {
		internal OscillogramFileReader(IToolBase toolBase) {
			this.ToolBase = toolBase;
		}

		/// <inheritdoc />
		public IToolBase ToolBase { get; private set; }

		/// <summary>
		/// Gets a value showing whether the reader can read the specified stream.
		/// </summary>
		/// <param name="filePath">The LOS file path.</param>
		/// <returns>True if the reader can read.</returns>
		public bool CanRead(string filePath) {
			if (string.IsNullOrEmpty(filePath)) {
				return false;
			}

			// Trimming and upper-casing let "data.los " and "DATA.LOS" pass; only the extension is
			// checked, not the contents.
			return filePath.Trim().ToUpper(CultureInfo.InvariantCulture).EndsWith(".LOS", StringComparison.Ordinal);
		}

		/// <summary>
		/// Reads a archived oscillogram based on the specified LOS file path.
		/// </summary>
		/// <param name="filePath">The LOS file path.</param>
		/// <returns>A <see cref="IArchivedOscillogram"/> instance.</returns>
		/// <exception cref="IOException">On any read error.</exception>
		public IArchivedOscillogram Read(string filePath) {
			if (!this.CanRead(filePath)) {
				throw new IOException("Wrong file type.");
			}

			// Both failures throw, while parse errors from Read(Stream) are reported as a null
			// result instead.
			if (!File.Exists(filePath)) {
				throw new IOException("File not found.");
			}

			var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
			try {
				var oscillogram = this.Read(stream);
				// The file name is set only on a successful read, because a failed read returns
				// null.
				if (oscillogram != null) {
					oscillogram.FileName = filePath;
				}

				return oscillogram;
			} finally {
				// The stream is closed whether reading succeeds, returns null, or throws.
				stream.Close();
			}
		}

		/// <summary>
		/// Reads a archived oscillogram based on the specified LOS file path.
		/// </summary>
		/// <param name="stream">The stream with LOS file data.</param>
		/// <returns>A <see cref="IArchivedOscillogram"/> instance (null in the case of an error).</returns>
		public IArchivedOscillogram Read(Stream stream) {
			var xmlDocument = new XmlDocument { XmlResolver = null };
			// The model is created before parsing so each Load step can fill it in place. Any
			// exception further down turns the whole result into null.
			var oscillogram = this.ToolBase.ModelFactory.CreateOscillogram<IArchivedOscillogram>(string.Empty, new ChannelList(new List<IChannel>()));
			try {
				xmlDocument.Load(stream);
				var root = xmlDocument.SelectSingleNode("Oscillogram");
				this.CheckTargetPlatform(root);

				// The order matters. Channels must exist before the trigger, so a channel trigger
				// can resolve its channel, and before the cursors, which also resolve a channel.
				OscillogramFileReader.LoadSettings(oscillogram, root);
				this.LoadChannels(oscillogram, root);
				this.LoadTrigger(oscillogram, root);
				OscillogramFileReader.LoadComment(oscillogram, root);
				OscillogramFileReader.LoadZoomState(oscillogram, root);
				OscillogramFileReader.LoadCursor(oscillogram, root);
				OscillogramFileReader.LoadUploadDateTime(oscillogram, root);
				OscillogramFileReader.LoadDeviceIdentification(oscillogram, root);

				// Fix parent properties.
				foreach (var channel in oscillogram.Channels) {
					channel.ParentOscillogram = oscillogram;

					var signalSource = channel.SignalSource as IMathSignalSource;
					if (signalSource != null) {
						signalSource.ParentChannel = channel;
					}
				}

				// This is set only after every step succeeded; a failed read never returns a
				// model.
				oscillogram.IsUploaded = true;
			} catch (Exception) {
				// Swallow errors: In case of failure null is returned.
				oscillogram = null;
			}

			return oscillogram;
		}

		/// <summary>
		/// Loads the settings part of the <see cref="IArchivedOscillogram"/> model.
		/// </summary>
		/// <param name="oscillogram">The oscillogram model instance.</param>
		/// <param name="xmlRoot">The XML root object.</param>
		/// <exception cref="OscillogramDocumentLoadException">If the settings section is not defined in the LOS document.</exception>
		private static void LoadSettings(IArchivedOscillogram oscillogram, XmlNode xmlRoot) {
			if (xmlRoot == null) {
				throw new OscillogramDocumentLoadException("XML data error.");
			}

			var xmlSettings = xmlRoot["Settings"];
			if (xmlSettings == null) {
				throw new OscillogramDocumentLoadException("Settings definition not found.");
			}

			var xmlTimeBase = xmlSettings["TimeBase"];
			if (xmlTimeBase == null) {
				throw new OscillogramDocumentLoadException("Time base not found.");
			}

			oscillogram.TimeBase = Convert.ToUInt64(xmlTimeBase.GetAttribute("Value"), CultureInfo.InvariantCulture);
			oscillogram.ViewTimeBase = oscillogram.TimeBase;

			var xmlSampleRate = xmlSettings["SampleRate"];
			if (xmlSampleRate == null) {
				throw new OscillogramDocumentLoadException("Sample rate not found.");
			}

			oscillogram.SampleRate = Convert.ToUInt64(xmlSampleRate.GetAttribute("Value"), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Loads the channels part of the <see cref="IArchivedOscillogram"/> model.
		/// </summary>
		/// <param name="oscillogram">The oscillogram model instance.</param>
		/// <param name="xmlRoot">The XML root object.</param>
		/// <exception cref="OscillogramDocumentLoadException">If the channels section is not defined in the LOS document.</exception>
		private void LoadChannels(IArchivedOscillogram oscillogram, XmlNode xmlRoot) {
			if (xmlRoot == null) {
				throw new OscillogramDocumentLoadException("XML data error.");
			}

			var xmlChannels = xmlRoot["Channels"];
			if (xmlChannels == null) {
				throw new OscillogramDocumentLoadException("Channels definitions not found.");
			}

			// Creating a channel switches manufacturer view mode on for internal variables. The
			// finally block restores the caller's mode even when loading throws.
			var isViewMode = this.ToolBase.IsManufacturerViewModeActive;
			try {
				// PlcTasks.
				var tasks = new List<ITask>();
				foreach (XmlElement channelElement in xmlChannels.ChildNodes) {
					if (channelElement.Name == "PlcChannel") {
						var taskElement = channelElement["TaskContext"];
						if (taskElement != null) {
							var taskName = taskElement.GetAttribute("Name");
							var taskIndex = taskElement.GetAttribute("Index");
							if (string.IsNullOrEmpty(taskIndex)) {
								taskIndex = "0";
							}

							var index = Convert.ToInt32(taskIndex, CultureInfo.InvariantCulture);
							var task = tasks.FirstOrDefault(t => t.Index == index);
							if (task == null) {
								tasks.Add(new Task(taskName, index));
							}
						}
					}
				}

				var signalSources = new List<ISignalSource>();
				var mathChannels = new Dictionary<uint, XmlElement>();
				var otherChannels = new Dictionary<uint, XmlElement>();
				var channelCollection = new Dictionary<uint, IChannel>();
				// The first pass only sorts channels by kind. A repeated channel number makes
				// Dictionary.Add throw, and the whole file then reads as null. Channels without a
				// SignalSource element are left out here and only come back as padding below.
				foreach (XmlElement channelElement in xmlChannels.ChildNodes) {
					var channelNumber = Convert.ToUInt32(channelElement.GetAttribute("Number"), CultureInfo.InvariantCulture);
					var signalSourceElement = channelElement["SignalSource"];
					if (signalSourceElement != null) {
						// Distribute with respect to internal math channel processing
						if (signalSourceElement.GetAttribute("Origin") == "Formulae") {
							mathChannels.Add(channelNumber, channelElement);
						} else {
							otherChannels.Add(channelNumber, channelElement);
						}

						channelCollection.Add(channelNumber, null);
					}
				}

				// Non-formula channels are built first, because math channels resolve their
				// operands from the oscillogram's channel list.
				foreach (var otherChannel in otherChannels) {
					var channel = this.CreateChannel(oscillogram, otherChannel.Value, otherChannel.Key, signalSources, tasks);
					if (channel != null) {
						oscillogram.Channels.Add(channel);
						channelCollection[otherChannel.Key] = channel;
					}
				}

				foreach (var mathChannel in mathChannels) {
					var channel = this.CreateChannel(oscillogram, mathChannel.Value, mathChannel.Key, signalSources, tasks);
					if (channel != null) {
						oscillogram.Channels.Add(channel);
						channelCollection[mathChannel.Key] = channel;
					}
				}

				// The list is rebuilt from channelCollection so its order follows the first pass
				// rather than the order channels were created in. Numbers whose channel came back
				// null are dropped.
				oscillogram.Channels.Clear();
				foreach (var kvp in channelCollection) {
					if (kvp.Value != null) {
						oscillogram.Channels.Add(kvp.Value);
					}
				}

				// Only PLC variable sources are collected into this list; without any, the
				// oscillogram's signal sources are left as they are.
				if (signalSources.Count > 0) {
					oscillogram.SignalSources = this.ToolBase.ModelFactory.CreateSignalSourceCollection<IPlcSignalSourceCollection>("ArchivedSignalSources", signalSources, tasks);
				}

				// This pads up to the device's channel count, using the lowest free numbers
				// starting at 1. For example, with a count of 4 and channels 1 and 3 loaded, empty
				// channels 2 and 4 are added.
				uint channelId = 0;
				while (oscillogram.Channels.Count() < this.ToolBase.DeviceFacade.ChannelCount) {
					channelId++;
					if (oscillogram.Channels[channelId] == null) {
						// non-regular channel was not created, because no appropriate signal source was resolved
						oscillogram.Channels.Add(this.ToolBase.ModelFactory.CreateChannel<IChannel>(channelId));
					}
				}
			} finally {
				this.ToolBase.IsManufacturerViewModeActive = isViewMode;
			}
		}

		/// <summary>
		/// Creates a channel.
		/// </summary>
		/// <param name="oscillogram">The parent oscillogram.</param>
		/// <param name="xmlChannel">The XML data for the channel.</param>
		/// <param name="number">The channel number.</param>
		/// <param name="signalSourcesList">List of varibale signal sources.</param>
		/// <param name="tasks">The list of PLC tasks.</param>
		/// <returns>A <see cref="IChannel"/> instance.</returns>
		private IChannel CreateChannel(IArchivedOscillogram oscillogram, XmlElement xmlChannel, uint number, ICollection<ISignalSource> signalSourcesList, IEnumerable<ITask> tasks) {
			IChannel channel;
			var xmlSignalSource = xmlChannel["SignalSource"];
			// The element name decides between a plain channel and a PLC channel; PLC channels
			// additionally get a task context.
			var isPlcChannel = xmlChannel.Name == "PlcChannel";
			INumberSet numberSet = null;

			// Create channel based on signal source type
			if (xmlSignalSource != null) {
				ISignalSource signalSource = null;

				// Math channels need to be checked first
				if (xmlSignalSource.GetAttribute("Origin") == "Formulae") {
					signalSource = this.CreateMathSignalSource(oscillogram, number, isPlcChannel, xmlSignalSource);
				} else {
					var origin = xmlSignalSource.GetAttribute("Origin");
					// This stays switched on after return; LoadChannels resets it once every
					// channel is done.
					if (origin == "InternalVariables") {
						// internal variables are dependent on viewmode
						this.ToolBase.IsManufacturerViewModeActive = true;
					}

					var address = CreateAddress(xmlSignalSource);
					var nameElement = xmlSignalSource["Name"];
					var name = string.Empty;
					if (nameElement != null) {
						name = nameElement.InnerText;
					}

					// This check comes after reading the name but before any lookup, so a
					// non-formula source without a recognised address aborts the whole file.
					if (address == null) {
						// The address definition checked and not accepted or not found
						throw new OscillogramDocumentLoadException("Address definition not accepted or not found.");
					}

					var signalSourceCollection = this.ToolBase.DeviceFacade.GetSignalSourceCollection(origin, false);
					if (signalSourceCollection != null) {
						// A collection that prefers symbolic resolving is searched by name when a
						// name exists. Otherwise the address is used, but only if the tool itself
						// does not prefer symbols. Found entries are cloned so the device's
						// templates are never modified.
						if (signalSourceCollection.IsSymbolicResolvingPreferred && !string.IsNullOrEmpty(name)) {
							signalSource = signalSourceCollection[name]?.Clone();
						} else if (!this.ToolBase.IsSymbolicResolvingPreferred) {
							signalSource = signalSourceCollection[address]?.Clone();
						}
					}

					if (xmlChannel["RecordedValues"] != null) {
						var numberSetName = xmlChannel["RecordedValues"].GetAttribute("NumberSet");
						numberSet = this.ToolBase.GetNumberSet(numberSetName);
					}

					// A source not found in the device's collections is rebuilt from the file's
					// own description.
					if (signalSource == null) {
						// create signal source as fallback
						signalSource = this.ReadSignalSource(xmlSignalSource, address, numberSet, signalSourcesList);
					}

					// Scaling from the file is applied to both found and rebuilt sources.
					signalSource = this.ReadSignalSourceScaling(xmlSignalSource, signalSource, address, numberSet);
				}

				channel = !isPlcChannel ? this.ToolBase.ModelFactory.CreateChannel<IChannel>(number, signalSource) : this.ToolBase.ModelFactory.CreateChannel<IPlcChannel>(number, signalSource);
				channel.ParentOscillogram = oscillogram;
			} else {
				channel = !isPlcChannel ? this.ToolBase.ModelFactory.CreateChannel<IChannel>(number) : this.ToolBase.ModelFactory.CreateChannel<IPlcChannel>(number);
				channel.ParentOscillogram = oscillogram;
			}

			this.ReadChannelProperties(xmlChannel, channel);

			if (isPlcChannel) {
				OscillogramFileReader.ReadContextTask(xmlChannel, tasks, channel as IPlcChannel);
			}

			this.ReadRecordedValues(xmlChannel, channel);

			return channel;
		}

		/// <summary>
		/// Reads additional channel properties.
		/// </summary>
		/// <param name="xmlChannel">The xml channel.</param>
		/// <param name="channel">The channel model.</param>
		private void ReadChannelProperties(XmlElement xmlChannel, IChannel channel) {
			if (xmlChannel == null) {
				return;
			}

			if (channel == null) {
				return;
			}

			// Color is stored as hexadecimal text, with or without a "0x" prefix. For example,
			// "0xFF0000" becomes 16711680.
			string color = xmlChannel.GetAttribute("Color");
			color = color.Replace("0x", "");
			channel.Color = Convert.ToInt32(color, 16);

			channel.IsVisible = Convert.ToBoolean(xmlChannel.GetAttribute("Visible"), CultureInfo.InvariantCulture);
			channel.IsInverted = Convert.ToBoolean(xmlChannel.GetAttribute("Inverted"), CultureInfo.InvariantCulture);
			// Numeric attributes may have been written as True/False; these become 1/0 before
			// parsing.
			channel.Position = this.ToolBase.CreateNumber("DOUBLE", xmlChannel.GetAttribute("Position").Replace("True", "1").Replace("False", "0"), CultureInfo.InvariantCulture);
			var xmlOffset = xmlChannel.GetAttribute("Offset");
			// A missing Offset means 0.
			channel.Offset = string.IsNullOrEmpty(xmlOffset) ?
				(this.ToolBase.CreateNumber(0.0) ?? this.ToolBase.CreateNumber(0.0)) :
				this.ToolBase.CreateNumber("DOUBLE", xmlOffset.Replace("True", "1").Replace("False", "0"), CultureInfo.InvariantCulture);
			channel.Div = this.ToolBase.CreateNumber("DOUBLE", xmlChannel.GetAttribute("Div").Replace("True", "1").Replace("False", "0"), CultureInfo.InvariantCulture);

			var autoScaling = xmlChannel.GetAttribute("AutoScaling");
			// A missing AutoScaling attribute means false.
			channel.IsAutoScaled = !string.IsNullOrEmpty(autoScaling) && Convert.ToBoolean(autoScaling, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Reads the context task element.
		/// </summary>
		/// <param name="xmlChannel">The xml channel.</param>
		/// <param name="tasks">The tasks.</param>
		/// <param name="plcChannel">The plc channel.</param>
		private static void ReadContextTask(XmlElement xmlChannel, IEnumerable<ITask> tasks, IPlcChannel plcChannel) {
			if (xmlChannel == null) {
				return;
			}

			if (plcChannel == null) {
				return;
			}

			var xmlTaskContext = xmlChannel["TaskContext"];
			// Both contexts are cleared first, so a channel without a usable task always ends with
			// null for both.
			plcChannel.TaskContext = null;
			plcChannel.LoadedTaskContext = null;

			if (xmlTaskContext == null || plcChannel.SignalSource == null) {
				return;
			}

			var plcSignalSourceCollection = plcChannel.SignalSource.Parent as IPlcSignalSourceCollection;
			// Unlike the first pass, a missing Index attribute throws here.
			var taskIndex = int.Parse(xmlTaskContext.GetAttribute("Index"), CultureInfo.InvariantCulture);

			// Tasks of the source's own PLC collection take precedence over the tasks gathered
			// from the file.
			if (plcSignalSourceCollection != null) {
				plcChannel.TaskContext = plcSignalSourceCollection.Tasks.FirstOrDefault(x => x.Index == taskIndex) ?? plcChannel.TaskContext;

				// remember for checking changes
				plcChannel.LoadedTaskContext = plcChannel.TaskContext;

				return;
			}

			if (tasks != null) {
				plcChannel.TaskContext = tasks.FirstOrDefault(t => t.Index == taskIndex);

				// remember for checking changes
				plcChannel.LoadedTaskContext = plcChannel.TaskContext;
			}
		}

		/// <summary>
		/// Reads the recorded values element.
		/// </summary>
		/// <param name="xmlChannel">The xml channel.</param>
		/// <param name="channel">The channel.</param>
		private void ReadRecordedValues(XmlElement xmlChannel, IChannel channel) {
			var xmlRecordedValues = xmlChannel["RecordedValues"];
			if (xmlRecordedValues == null) {
				// The recorded values section was not found
				throw new OscillogramDocumentLoadException("Recorded values not found.");
			}

			var numberSetName = xmlRecordedValues.GetAttribute("NumberSet");
			var numberSet = this.ToolBase.GetNumberSet(numberSetName);
			if (numberSet == null) {
				// The number set was not resolved
				throw new OscillogramDocumentLoadException("Number set unknown.");
			}

			// The values are stored as "value;quality" pairs. For example, "1.5;0;2;1" gives two
			// values: 1.5 with quality 0 and 2 with quality 1. Empty text or an odd number of
			// parts produces an empty list rather than an error.
			var recordedValuesElements = xmlRecordedValues.InnerText.Split(';');
			var recordedValues = new List<IRecordedValue>();
			if (recordedValuesElements.Length != 0 && recordedValuesElements.Length % 2 == 0) {
				for (var index = 0; index < recordedValuesElements.Length; index += 2) {
					// Values are parsed with the channel's number set; one bad value fails the
					// whole file.
					var recordedValue = numberSet.CreateNumber(recordedValuesElements[index], CultureInfo.InvariantCulture);
					if (recordedValue == null) {
						// The recorded value has wrong number format
						throw new OscillogramDocumentLoadException("Recorded value has wrong format.");
					}

					var quality = Convert.ToInt32(recordedValuesElements[index + 1], CultureInfo.InvariantCulture);
					recordedValues.Add(new RecordedValue {
						Value = recordedValue,
						Quality = quality
					});
				}
			}

			channel.RecordedValues = recordedValues.AsReadOnly();
		}

		/// <summary>
		/// Creates the math signal source.
		/// </summary>
		/// <param name="oscillogram">The parent oscillogram.</param>
		/// <param name="number">The channel number.</param>
		/// <param name="isPlcChannel">A boolean flag indicating if this is a Plc math channel.</param>
		/// <param name="xmlSignalSource">The xml signal source.</param>
		/// <returns>A instance of math signal source.</returns>
		private ISignalSource CreateMathSignalSource(IArchivedOscillogram oscillogram, uint number, bool isPlcChannel, XmlElement xmlSignalSource) {
			// The math source is built around a channel of its own for this number; its
			// ParentChannel is set to the real channel after loading.
			var mathChannel = !isPlcChannel ? this.ToolBase.ModelFactory.CreateChannel<IChannel>(number) : this.ToolBase.ModelFactory.CreateChannel<IPlcChannel>(number);
			var mathSignalSource = this.ToolBase.ModelFactory.CreateSignalSource<IMathSignalSource>(mathChannel);
			mathChannel.SignalSource = mathSignalSource;

			var xmlFormula = xmlSignalSource["Formula"];
			if (xmlFormula == null) {
				// The Formula definition not found
				throw new OscillogramDocumentLoadException("Formula definition not found.");
			}

			mathSignalSource.ChannelA = OscillogramFileReader.ResolveChannel(oscillogram, xmlFormula.GetAttribute("OperandA"));
			mathSignalSource.ChannelB = OscillogramFileReader.ResolveChannel(oscillogram, xmlFormula.GetAttribute("OperandB"));
			var strOp = xmlFormula.GetAttribute("Operator");
			// A single-operand formula, such as FFT, uses operand A for both inputs.
			if (mathSignalSource.ChannelB == null) {
				mathSignalSource.ChannelB = mathSignalSource.ChannelA;
			}

			if (strOp == "Add") {
				mathSignalSource.Operator = MathOperator.Addition;
			} else if (strOp == "Sub") {
				mathSignalSource.Operator = MathOperator.Subtraction;
			} else if (strOp == "Mul") {
				mathSignalSource.Operator = MathOperator.Multiplication;
			} else if (strOp == "Div") {
				mathSignalSource.Operator = MathOperator.Division;
			} else if (strOp == "FFT") {
				mathSignalSource.Operator = MathOperator.FastFourierTransformation;
			} else {
				// The operator is unknown
				throw new XmlException("Operator in formula is unknown.");
			}

			if (mathSignalSource.Operator == MathOperator.FastFourierTransformation) {
				// load flag for window function if available
				var functionNameString = xmlFormula.GetAttribute("WindowFunction");
				// A missing or unknown window function means None.
				if (functionNameString == "Bartlett") {
					mathSignalSource.WindowFunction = WindowFunction.Bartlett;
				} else if (functionNameString == "Blackman") {
					mathSignalSource.WindowFunction = WindowFunction.Blackman;
				} else if (functionNameString == "BlackmanHarris") {
					mathSignalSource.WindowFunction = WindowFunction.BlackmanHarris;
				} else if (functionNameString == "BlackmanNuttall") {
					mathSignalSource.WindowFunction = WindowFunction.BlackmanNuttall;
				} else if (functionNameString == "FlatTop") {
					mathSignalSource.WindowFunction = WindowFunction.FlatTop;
				} else if (functionNameString == "Hamming") {
					mathSignalSource.WindowFunction = WindowFunction.Hamming;
				} else if (functionNameString == "Hanning") {
					mathSignalSource.WindowFunction = WindowFunction.Hanning;
				} else if (functionNameString == "Triangular") {
					mathSignalSource.WindowFunction = WindowFunction.Triangular;
				} else {
					mathSignalSource.WindowFunction = WindowFunction.None;
				}
			}

			return mathSignalSource;
		}

		/// <summary>
		/// Creates the address.
		/// </summary>
		/// <param name="xmlSignalSource">The xml signal source.</param>
		/// <returns>A <see cref="IAddress"/> instance.</returns>
		private IAddress CreateAddress(XmlElement xmlSignalSource) {
			IAddress address = null;

			// Address kinds are tried in a fixed order: index-bit, index, variable, then PLC
			// variable. The first element found wins, and no match returns null.
			var xmlIndexBitElement = xmlSignalSource["IndexBitAddress"];
			if (xmlIndexBitElement != null) {
				// Only Index accepts "0x" hexadecimal; the other fields are decimal.
				var index = ConvertToInt32(xmlIndexBitElement.GetAttribute("Index"));
				var subindex = Convert.ToInt32(xmlIndexBitElement.GetAttribute("SubIndex"), CultureInfo.InvariantCulture);
				var bitIndex = Convert.ToInt32(xmlIndexBitElement.GetAttribute("BitIndex"), CultureInfo.InvariantCulture);

				address = this.ToolBase.ModelFactory.CreateAddress<IIndexBitAddress>(index, subindex, bitIndex);
			} else {
				// look for non-bit address
				var xmlIndexElement = xmlSignalSource["IndexAddress"];
				if (xmlIndexElement != null) {
					var index = ConvertToInt32(xmlIndexElement.GetAttribute("Index"));
					var subindex = Convert.ToInt32(xmlIndexElement.GetAttribute("SubIndex"), CultureInfo.InvariantCulture);

					address = this.ToolBase.ModelFactory.CreateAddress<IIndexAddress>(index, subindex);
				} else {
					// look for IOL variable address
					var xmlVariableAddressElement = xmlSignalSource["VariableAddress"];
					if (xmlVariableAddressElement != null) {
						var offset = Convert.ToInt32(xmlVariableAddressElement.GetAttribute("Offset"), CultureInfo.InvariantCulture);
						var dataType = xmlVariableAddressElement.GetAttribute("DataType");
						// A DataType attribute selects a typed variable address.
						address = string.IsNullOrEmpty(dataType) ? this.ToolBase.ModelFactory.CreateAddress<IVariableAddress>(offset) : this.ToolBase.ModelFactory.CreateAddress<ITypedVariableAddress>(offset, dataType);
					} else {
						var xmlPlcVariableAddressElement = xmlSignalSource["PlcVariableAddress"];
						if (xmlPlcVariableAddressElement != null) {
							var hwZone = Convert.ToInt32(xmlPlcVariableAddressElement.GetAttribute("HwZone"), CultureInfo.InvariantCulture);
							var segment = Convert.ToInt32(xmlPlcVariableAddressElement.GetAttribute("Segment"), CultureInfo.InvariantCulture);
							var offset = Convert.ToInt32(xmlPlcVariableAddressElement.GetAttribute("Offset"), CultureInfo.InvariantCulture);
							var sAddressType = xmlPlcVariableAddressElement.GetAttribute("AddressType");
							// A missing AddressType means 0.
							var addressType = string.IsNullOrEmpty(sAddressType) ? 0 : Convert.ToInt32(sAddressType, CultureInfo.InvariantCulture);

							address = this.ToolBase.ModelFactory.CreateAddress<IIec1131VariableAddress>(hwZone, segment, offset, addressType);
						}
					}
				}
			}

			return address;
		}

		/// <summary>
		/// Repairs the missing default value of unit.
		/// </summary>
		/// <param name="address">The address.</param>
		/// <param name="defaultUnit">The default unit.</param>
		/// <returns>A default unit.</returns>
		private string RepairDefaultUnit(IAddress address, string defaultUnit) {
			var repairUnit = defaultUnit;

			try {
				// A unit that is already present is kept. Only an empty one is looked up, from the
				// first device collection that has a scalable template for the address.
				if (!string.IsNullOrEmpty(defaultUnit)) {
					return repairUnit;
				}

				var collections = this.ToolBase.DeviceFacade.GetAllSignalSourceCollections(false);

				foreach (var collection in collections) {
					var signalTemplate = collection[address] as IScalableSignalSource;
					if (signalTemplate != null) {
						repairUnit = signalTemplate.DefaultUnit;
						break;
					}
				}
			} catch (Exception) {
				repairUnit = defaultUnit;
			}

			return repairUnit;
		}

		/// <summary>
		/// Creates the signal source.
		/// </summary>
		/// <param name="xmlSignalSource">The xml signal source.</param>
		/// <param name="address">The address.</param>
		/// <param name="numberSet">The number set.</param>
		/// <param name="signalSourcesList">List of varibale signal sources.</param>
		/// <returns>A <see cref="ISignalSource"/> instance.</returns>
		private ISignalSource ReadSignalSource(XmlElement xmlSignalSource, IAddress address, INumberSet numberSet, ICollection<ISignalSource> signalSourcesList = null) {
			if (xmlSignalSource == null) {
				return null;
			}

			if (address == null) {
				return null;
			}

			ISignalSource signalSource = null;
			var name = xmlSignalSource["Name"]?.InnerText ?? string.Empty;

			// Each address kind maps to its own kind of source. Addresses that match none of the
			// branches return null.
			var bitFieldAddress = address as IIndexBitAddress;
			if (bitFieldAddress != null) {
				// create a bit member signal source
				var bitIndentifier = xmlSignalSource["BitFieldMember"]?.GetAttribute("Text") ?? string.Empty;

				signalSource = this.ToolBase.ModelFactory.CreateSignalSource<IBitFieldMemberSignalSource>(name, numberSet, bitFieldAddress, bitIndentifier);
			} else if (address is IIndexAddress) {
				// create a signal source according to index address
				var origin = xmlSignalSource.GetAttribute("Origin");
				// Index addresses can only be rebuilt from the device's collection; if the device
				// does not know the address, the result is null.
				signalSource = this.ToolBase.DeviceFacade.GetSignalSourceCollection(origin, false)?[address]?.Clone();
			} else {
				// create a variable signal source according to variable address of any kind
				var iec1131VariableAddress = address as IIec1131VariableAddress;
				if (iec1131VariableAddress != null) {
					var projectId = xmlSignalSource.GetAttribute("ProjectId");
					// A missing ProjectId means 0.
					if (string.IsNullOrEmpty(projectId)) {
						projectId = "0";
					}

					// plc context
					var ulProjectId = Convert.ToUInt32(projectId, CultureInfo.InvariantCulture);

					signalSource = this.ToolBase.ModelFactory.CreateSignalSource<IIec1131VariableSignalSource>(name, numberSet, iec1131VariableAddress, ulProjectId, "");
					// PLC variable sources are collected so LoadChannels can build the archived
					// signal source collection from them.
					if (signalSourcesList != null && signalSource != null) {
						signalSourcesList.Add(signalSource);
					}
				} else if (!string.IsNullOrEmpty(xmlSignalSource.GetAttribute("FunctionBlockInstanceName"))) {
					// is a variable from plc function block instance, special handling is needed to be able to change the instance when 
					// device has changed and the signal source is initialized again
					var fbSignalSource = this.ToolBase.ModelFactory.CreateSignalSource<IScaledFunctionBlockVariableSignalSource>(name, numberSet, address);
					fbSignalSource.FunctionBlockInstanceName = xmlSignalSource.GetAttribute("FunctionBlockInstanceName");
					fbSignalSource.FunctionBlockInstanceNumber = Convert.ToInt32(xmlSignalSource.GetAttribute("FunctionBlockNumber"), CultureInfo.InvariantCulture);
					fbSignalSource.FunctionBlockVariableName = xmlSignalSource.GetAttribute("FunctionBlockVariableName");

					fbSignalSource.Numerator = Convert.ToInt32(xmlSignalSource.GetAttribute("Numerator"), CultureInfo.InvariantCulture);
					fbSignalSource.Denominator = Convert.ToInt32(xmlSignalSource.GetAttribute("Denominator"), CultureInfo.InvariantCulture);
					fbSignalSource.Factor = this.ToolBase.CreateNumber(Convert.ToDouble(xmlSignalSource.GetAttribute("Factor"), CultureInfo.InvariantCulture));
					fbSignalSource.AfterComma = Convert.ToInt32(xmlSignalSource.GetAttribute("AfterCommaDigits"), CultureInfo.InvariantCulture);

					signalSource = fbSignalSource;
				} else if (!string.IsNullOrEmpty(xmlSignalSource.GetAttribute("Numerator"))) {
					// create a variable
					var scaledSignalSource = this.ToolBase.ModelFactory.CreateSignalSource<IScaledVariableSignalSource>(name, numberSet, address);
					scaledSignalSource.Numerator = Convert.ToInt32(xmlSignalSource.GetAttribute("Numerator"), CultureInfo.InvariantCulture);
					scaledSignalSource.Denominator = Convert.ToInt32(xmlSignalSource.GetAttribute("Denominator"), CultureInfo.InvariantCulture);
					scaledSignalSource.Factor = this.ToolBase.CreateNumber(Convert.ToDouble(xmlSignalSource.GetAttribute("Factor"), CultureInfo.InvariantCulture));
					scaledSignalSource.AfterComma = Convert.ToInt32(xmlSignalSource.GetAttribute("AfterCommaDigits"), CultureInfo.InvariantCulture);

					signalSource = scaledSignalSource;
				}
			}

			return signalSource;
		}

		/// <summary>
		/// Reads the signal source scaling, when user scaling is enabled.
		/// </summary>
		/// <param name="xmlSignalSource">The xml signal source.</param>
		/// <param name="signalSource">The signal source.</param>
		/// <param name="address">The address.</param>
		/// <param name="numberSet">The number set.</param>
		/// <returns>The signal source, or the scalable source built in its place.</returns>
		private ISignalSource ReadSignalSourceScaling(XmlElement xmlSignalSource, ISignalSource signalSource, IAddress address, INumberSet numberSet) {
			if (xmlSignalSource == null) {
				return signalSource;
			}

			if (signalSource == null) {
				return null;
			}

			var scalableSignalSource = signalSource as IScalableSignalSource;
			var xmlSignalScaling = xmlSignalSource["Scaling"];
			var name = xmlSignalSource["Name"]?.InnerText ?? string.Empty;

			// A source that is not scalable but has a Scaling element gets a new scalable source
			// built from the file's default limits and unit.
			if (scalableSignalSource == null && xmlSignalScaling != null) {
				// at least create a user scaling for backwards compatibility, when recorded oscillogram had user scaling disabled
				var defaultLowerLimit = this.ToolBase.CreateNumber("DOUBLE", xmlSignalScaling.GetAttribute("DefaultLowerLimit").Replace("True", "1").Replace("False", "0"), CultureInfo.InvariantCulture);
				var defaultUpperLimit = this.ToolBase.CreateNumber("DOUBLE", xmlSignalScaling.GetAttribute("DefaultUpperLimit").Replace("True", "1").Replace("False", "0"), CultureInfo.InvariantCulture);
				var defaultUnit = xmlSignalScaling.GetAttribute("DefaultUnit");
				defaultUnit = this.RepairDefaultUnit(address, defaultUnit);
				var unit = xmlSignalScaling.GetAttribute("Unit");

				// logically default limits == limits
				scalableSignalSource = this.ToolBase.ModelFactory.CreateSignalSource<IScalableSignalSource>(name, numberSet, address, defaultLowerLimit, defaultUpperLimit, defaultUnit);

				scalableSignalSource.Unit = unit;
				signalSource = scalableSignalSource;
			}

			// When both a scalable source and a Scaling element exist, the file's values overwrite
			// the source's limits and units.
			if (scalableSignalSource != null && xmlSignalScaling != null) {
				var defaultLowerLimit = this.ToolBase.CreateNumber("DOUBLE", xmlSignalScaling.GetAttribute("DefaultLowerLimit").Replace("True", "1").Replace("False", "0"), CultureInfo.InvariantCulture);
				var defaultUpperLimit = this.ToolBase.CreateNumber("DOUBLE", xmlSignalScaling.GetAttribute("DefaultUpperLimit").Replace("True", "1").Replace("False", "0"), CultureInfo.InvariantCulture);
				var defaultUnit = xmlSignalScaling.GetAttribute("DefaultUnit");
				defaultUnit = this.RepairDefaultUnit(address, defaultUnit);
				var unit = xmlSignalScaling.GetAttribute("Unit");
				var originalLower = numberSet.CreateNumber(xmlSignalScaling.GetAttribute("OriginalLowerLimit"), CultureInfo.InvariantCulture); // integer is required
				var originalUpper = numberSet.CreateNumber(xmlSignalScaling.GetAttribute("OriginalUpperLimit"), CultureInfo.InvariantCulture); // integer is required
				var lowerLimit = this.ToolBase.CreateNumber("DOUBLE", xmlSignalScaling.GetAttribute("LowerLimit").Replace("True", "1").Replace("False", "0"), CultureInfo.InvariantCulture);
				var upperLimit = this.ToolBase.CreateNumber("DOUBLE", xmlSignalScaling.GetAttribute("UpperLimit").Replace("True", "1").Replace("False", "0"), CultureInfo.InvariantCulture);

				scalableSignalSource.DefaultLowerLimit = defaultLowerLimit;
				scalableSignalSource.DefaultUpperLimit = defaultUpperLimit;
				scalableSignalSource.DefaultUnit = defaultUnit;
				scalableSignalSource.Unit = unit;
				scalableSignalSource.LowerLimit = lowerLimit;
				scalableSignalSource.UpperLimit = upperLimit;
				scalableSignalSource.OriginalLowerLimit = originalLower;
				scalableSignalSource.OriginalUpperLimit = originalUpper;
			}

			var configurableScaling = signalSource as IConfigurableScaling;
			// The UpdateValuesAfterUpload flag is read only when configuration is enabled; a
			// missing flag means false.
			if (xmlSignalScaling != null && configurableScaling != null && configurableScaling.IsConfigurationEnabled) {
				var configureScalingAfterUpload = xmlSignalScaling.GetAttribute("UpdateValuesAfterUpload");
				configurableScaling.ConfigureScalingAfterUpload = !string.IsNullOrEmpty(configureScalingAfterUpload) && Convert.ToBoolean(configureScalingAfterUpload, CultureInfo.InvariantCulture);
			}

			return signalSource;
		}

		/// <summary>
		/// Loads the trigger part of the <see cref="IArchivedOscillogram"/> model.
		/// </summary>
		/// <param name="oscillogram">The oscillogram model instance.</param>
		/// <param name="xmlRoot">The XML root object.</param>
		/// <exception cref="OscillogramDocumentLoadException">If the settings section is not defined in the LOS document.</exception>
		private void LoadTrigger(IArchivedOscillogram oscillogram, XmlNode xmlRoot) {
			if (xmlRoot == null) {
				throw new OscillogramDocumentLoadException("XML data error.");
			}

			var xmlSettings = xmlRoot["Settings"];
			if (xmlSettings == null) {
				throw new OscillogramDocumentLoadException("Settings definition not found.");
			}

			var triggerElement = xmlSettings["Trigger"];
			// A missing Trigger element yields a forced trigger with delay 0 and index 0.
			if (triggerElement == null) {
				// no trigger section - create default trigger
				oscillogram.Trigger = this.CreateForcedTrigger(0, 0);
				return;
			}

			var triggerType = triggerElement.GetAttribute("Type");

			try {
				switch (triggerType) {
					case "ForcedTrigger":
						oscillogram.Trigger = this.CreateForcedTrigger(Convert.ToInt32(triggerElement.GetAttribute("Delay"), CultureInfo.InvariantCulture), Convert.ToInt32(triggerElement.GetAttribute("Index"), CultureInfo.InvariantCulture));
						break;
					case "ChannelTrigger":
						// A channel or signal source trigger that cannot be built falls back to a
						// forced trigger that keeps the file's delay and index.
						oscillogram.Trigger = (ITrigger)this.ReadChannelTrigger(oscillogram, triggerElement) ?? this.ReadDefaultTrigger(triggerElement);
						break;
					case "SignalSourceTrigger":
						oscillogram.Trigger = (ITrigger)this.ReadSignalSourceTrigger(triggerElement) ?? this.ReadDefaultTrigger(triggerElement);
						break;
					case "SystemEventTrigger":
						oscillogram.Trigger = this.ReadSystemEventTrigger(triggerElement);
						break;
					default:
						// unknown trigger type - fall back to a forced trigger
						oscillogram.Trigger = this.ReadDefaultTrigger(triggerElement);
						break;
				}

				Common.Tools.InitializeTriggerSetPointValue(this.ToolBase, oscillogram.Trigger as ITriggerWithValue, 3);
			} catch (Exception exception) {
				this.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError("Error while loading trigger.", exception);
				oscillogram.Trigger = this.ReadDefaultTrigger(triggerElement);
			}
		}

		/// <summary>
		/// Reads the signal source trigger.
		/// </summary>
		/// <param name="xmlTrigger">The xml trigger.</param>
		/// <returns>A instance of signal source trigger or null.</returns>
		private ISignalSourceTrigger ReadSignalSourceTrigger(XmlElement xmlTrigger) {
			var trigger = this.ToolBase.ModelFactory.CreateTrigger<ISignalSourceTrigger>();
			trigger.Delay = Convert.ToInt32(xmlTrigger.GetAttribute("Delay"), CultureInfo.InvariantCulture);

			var xmlSignalSource = xmlTrigger["SignalSource"];
			if (xmlSignalSource == null) {
				return null;
			}

			// Without a recognised address, ReadSignalSource returns null; the D8400 branch below
			// then dereferences that null, and the error lands in LoadTrigger's handler.
			IAddress address = null;
			// DOUBLE is used unless a variable address names a known data type.
			var numberSet = this.ToolBase.GetNumberSet("DOUBLE");

			var xmlVariableAddressElement = xmlSignalSource["VariableAddress"];

			if (xmlVariableAddressElement != null) {
				var offset = Convert.ToInt32(xmlVariableAddressElement.GetAttribute("Offset"), CultureInfo.InvariantCulture);
				var dataType = xmlVariableAddressElement.GetAttribute("DataType");
				numberSet = this.ToolBase.GetNumberSet(dataType) ?? numberSet;

				address = string.IsNullOrEmpty(dataType) ? this.ToolBase.ModelFactory.CreateAddress<IVariableAddress>(offset) : this.ToolBase.ModelFactory.CreateAddress<ITypedVariableAddress>(offset, dataType);
			} else {
				xmlVariableAddressElement = xmlSignalSource["PlcVariableAddress"];
				if (xmlVariableAddressElement != null) {
					var hwZone = Convert.ToInt32(xmlVariableAddressElement.GetAttribute("HwZone"), CultureInfo.InvariantCulture);
					var segment = Convert.ToInt32(xmlVariableAddressElement.GetAttribute("Segment"), CultureInfo.InvariantCulture);
					var offset = Convert.ToInt32(xmlVariableAddressElement.GetAttribute("Offset"), CultureInfo.InvariantCulture);
					var addressType = Convert.ToInt32(xmlVariableAddressElement.GetAttribute("AddressType"), CultureInfo.InvariantCulture);

					address = this.ToolBase.ModelFactory.CreateAddress<IIec1131VariableAddress>(hwZone, segment, offset, addressType);
				} else {
					var xmlIndexElement = xmlSignalSource["IndexAddress"];
					if (xmlIndexElement != null) {
						var index = ConvertToInt32(xmlIndexElement.GetAttribute("Index"));
						var subindex = ConvertToInt32(xmlIndexElement.GetAttribute("SubIndex"));

						address = this.ToolBase.ModelFactory.CreateAddress<IIndexAddress>(index, subindex);
					}
				}
			}

			trigger.SignalSource = this.ReadSignalSourceScaling(xmlSignalSource, this.ReadSignalSource(xmlSignalSource, address, numberSet), address, numberSet);

			if (this.ToolBase.TargetPlatformName == "D8400") {
				// Special handling: Touch converted LSB trigger value of oscillogram. In case the value is negative or the signalsource is bool, then recreate trigger using the correct numberset from signal source. All other LSB trigger values stays untouched.
				var triggerValueString = xmlTrigger.GetAttribute("Value");

				if (triggerValueString.Contains("-") || trigger.SignalSource.NumberSet.IsBool) {
					// For negative values or bool, convert the original value
					trigger.TriggerValue = trigger.SignalSource.NumberSet.CreateNumber(xmlTrigger.GetAttribute("Value"), CultureInfo.InvariantCulture);
				} else {
					// Store only performed values for LSB conversion internals
					var triggerBeforeConversion = this.ToolBase.CreateNumber("UDINT", triggerValueString, CultureInfo.InvariantCulture);

					// convert LSB trigger value from performed LSB values (format 16.16 see spec) to values of scaled signal source
					trigger.TriggerValue = trigger.SignalSource.NumberSet.ConvertBinary(triggerBeforeConversion);
				}
			} else {
				trigger.TriggerValue = trigger.SignalSource?.NumberSet?.CreateNumber(xmlTrigger.GetAttribute("Value"), CultureInfo.InvariantCulture);
			}

			// The raw Value is kept as a DOUBLE set point as well, independent of the converted
			// trigger value.
			var legacyTriggerSetPointValueString = xmlTrigger.GetAttribute("Value");
			if (!string.IsNullOrEmpty(legacyTriggerSetPointValueString)) {
				trigger.TriggerSetPointValue = this.ToolBase.CreateNumber("DOUBLE", legacyTriggerSetPointValueString, CultureInfo.InvariantCulture);
			}

			trigger.TriggerIndex = Convert.ToInt32(xmlTrigger.GetAttribute("Index"), CultureInfo.InvariantCulture);

			var edge = xmlTrigger.GetAttribute("Edge");
			// Signal source triggers use the long names such as "GreaterThanValue", while channel
			// triggers use short ones such as "GreaterThan". An unknown edge leaves the trigger's
			// default.
			switch (edge) {
				case "Raising":
				case "Rising":
					trigger.TriggerEdge = TriggerEdge.Rising;
					break;
				case "Falling":
					trigger.TriggerEdge = TriggerEdge.Falling;
					break;
				case "Changing":
					trigger.TriggerEdge = TriggerEdge.Changing;
					break;
				case "GreaterThanValue":
					trigger.TriggerEdge = TriggerEdge.GreaterThanValue;
					break;
				case "LessThanValue":
					trigger.TriggerEdge = TriggerEdge.LessThanValue;
					break;
				case "EqualToValue":
					trigger.TriggerEdge = TriggerEdge.EqualToValue;
					break;
				case "NotEqualToValue":
					trigger.TriggerEdge = TriggerEdge.NotEqualToValue;
					break;
			}

			return trigger;
		}

		/// <summary>
		/// Special String to Int32 conversion with support of hexadecimal numbers.
		/// </summary>
		/// <param name="value">String with value.</param>
		/// <returns>32bit integer.</returns>
		public static int ConvertToInt32(string value) {
			// The "0x" prefix is matched without regard to case, so "0x1A" gives 26. Other text is
			// parsed as a decimal integer with the current culture. Null input throws.
			value = value.Trim();
			if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) {
				value = value.Substring(2);
				return int.Parse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			}

			return int.Parse(value, NumberStyles.Integer);
		}

		/// <summary>
		/// Reads the channel trigger.
		/// </summary>
		/// <param name="oscillogram">The oscillogram.</param>
		/// <param name="xmlTrigger">The xml trigger.</param>
		/// <returns>A instance of channel trigger or null.</returns>
		private IChannelTrigger ReadChannelTrigger(IArchivedOscillogram oscillogram, XmlElement xmlTrigger) {
			try {
				var channelTrigger = this.ToolBase.ModelFactory.CreateTrigger<IChannelTrigger>();
				channelTrigger.Delay = Convert.ToInt32(xmlTrigger.GetAttribute("Delay"), CultureInfo.InvariantCulture);
				// An unresolved channel makes the next line throw. The catch turns that into null,
				// so the caller uses a forced trigger.
				channelTrigger.TriggerChannel = OscillogramFileReader.ResolveChannel(oscillogram, xmlTrigger.GetAttribute("Channel"));
				if (channelTrigger.TriggerChannel.SignalSource == null) {
					return null;
				}

				if (this.ToolBase.TargetPlatformName == "D8400") {
					// Special handling: Touch converted LSB trigger value of oscillogram. In case the value is negative or the signalsource is bool, then recreate trigger using the correct numberset from signal source. All other LSB trigger values stays untouched.
					var triggerValueString = xmlTrigger.GetAttribute("Value");
					if (triggerValueString.Contains("-") || channelTrigger.TriggerChannel.SignalSource.NumberSet.IsBool) {
						// For negative values or BOOL, convert the original value
						channelTrigger.TriggerValue = channelTrigger.TriggerChannel.SignalSource.NumberSet.CreateNumber(xmlTrigger.GetAttribute("Value"), CultureInfo.InvariantCulture);
					} else {
						// Store only performed values for LSB conversion internals
						var triggerBeforeConversion = this.ToolBase.CreateNumber("UDINT", triggerValueString, CultureInfo.InvariantCulture);

						// convert LSB trigger value from performed LSB values (format 16.16 see spec) to values of scaled signal source
						channelTrigger.TriggerValue = channelTrigger.TriggerChannel.SignalSource.NumberSet.ConvertBinary(triggerBeforeConversion);
					}
				} else {
					channelTrigger.TriggerValue = channelTrigger.TriggerChannel.SignalSource.NumberSet.CreateNumber(xmlTrigger.GetAttribute("Value"), CultureInfo.InvariantCulture);
				}

				// A value that the channel's number set cannot parse is treated as a failed
				// channel trigger.
				if (channelTrigger.TriggerValue == null) {
					throw new OscillogramDocumentLoadException();
				}

				channelTrigger.TriggerIndex = Convert.ToInt32(xmlTrigger.GetAttribute("Index"), CultureInfo.InvariantCulture);

				var edge = xmlTrigger.GetAttribute("Edge");
				if (edge == "Rising" || edge == "Raising") {
					channelTrigger.TriggerEdge = TriggerEdge.Rising;
				} else if (edge == "Falling") {
					channelTrigger.TriggerEdge = TriggerEdge.Falling;
				} else if (edge == "Changing") {
					channelTrigger.TriggerEdge = TriggerEdge.Changing;
				} else if (edge == "GreaterThan") {
					channelTrigger.TriggerEdge = TriggerEdge.GreaterThanValue;
				} else if (edge == "LessThan") {
					channelTrigger.TriggerEdge = TriggerEdge.LessThanValue;
				} else if (edge == "Equal") {
					channelTrigger.TriggerEdge = TriggerEdge.EqualToValue;
				} else if (edge == "NotEqual") {
					channelTrigger.TriggerEdge = TriggerEdge.NotEqualToValue;
				}

				return channelTrigger;
			} catch (Exception exception) {
				this.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError("Error while loading trigger.", exception);
				return null;
			}
		}

		/// <summary>
		/// Reads the system event trigger.
		/// </summary>
		/// <param name="xmlTrigger">The xml trigger.</param>
		/// <returns>A instance of system event trigger.</returns>
		private ISystemEventTrigger ReadSystemEventTrigger(XmlElement xmlTrigger) {
			var trigger = this.ToolBase.ModelFactory.CreateTrigger<ISystemEventTrigger>();
			trigger.Delay = Convert.ToInt32(xmlTrigger.GetAttribute("Delay"), CultureInfo.InvariantCulture);
			var strIndex = xmlTrigger.GetAttribute("Index");
			// A missing Index means 0.
			trigger.TriggerIndex = string.IsNullOrEmpty(strIndex) ? 0 : Convert.ToInt32(strIndex, CultureInfo.InvariantCulture);
			trigger.SystemEvent = xmlTrigger.GetAttribute("SystemEvent");
			return trigger;
		}

		/// <summary>
		/// Reads the default trigger.
		/// </summary>
		/// <param name="xmlTrigger">The xml trigger.</param>
		/// <returns>A default instance of force trigger.</returns>
		private IForcedTrigger ReadDefaultTrigger(XmlElement xmlTrigger) {
			var delay = 0;
			var triggerIndex = 0;

			// If parsing fails, any value already read is kept and the rest stays 0, so a forced
			// trigger is always returned.
			try {
				delay = Convert.ToInt32(xmlTrigger.GetAttribute("Delay"), CultureInfo.InvariantCulture);
				triggerIndex = Convert.ToInt32(xmlTrigger.GetAttribute("Index"), CultureInfo.InvariantCulture);
			} catch (Exception) {
				this.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError("Error while loading default trigger.");
			}

			return this.CreateForcedTrigger(delay, triggerIndex);
		}

		/// <summary>
		/// Creates the forced trigger.
		/// </summary>
		/// <param name="delay">The delay.</param>
		/// <param name="triggerIndex">Manufacturer specific index of trigger. (-x = previously/triggered + x)</param>
		/// <returns>A instance of force trigger.</returns>
		private IForcedTrigger CreateForcedTrigger(int delay, int triggerIndex) {
			var trigger = this.ToolBase.ModelFactory.CreateTrigger<IForcedTrigger>();
			trigger.Delay = delay;
			trigger.TriggerIndex = triggerIndex;
			return trigger;
		}

		/// <summary>
		/// Loads the comment section.
		/// </summary>
		/// <param name="oscillogram">The oscillogram model instance.</param>
		/// <param name="xmlRoot">The XML root object.</param>
		private static void LoadComment(IArchivedOscillogram oscillogram, XmlNode xmlRoot) {
			// The absolute path ignores which node is passed in and always searches from the
			// document root.
			var xmlElement = xmlRoot.SelectSingleNode("/Oscillogram/Comments");

			// In case of not available comment entry within LOS, the oscillogram comment
			// will stay empty. Do not try to convert this from previous versions of tool.
			oscillogram.Comments = (xmlElement != null ? xmlElement.InnerText : null) ?? string.Empty;
		}

		/// <summary>
		/// Loads the zoom state section.
		/// </summary>
		/// <param name="oscillogram">The oscillogram model instance.</param>
		/// <param name="xmlRoot">The XML root object.</param>
		private static void LoadZoomState(IArchivedOscillogram oscillogram, XmlNode xmlRoot) {
			var xmlElement = xmlRoot.SelectSingleNode("/Oscillogram/Zoom");
			var loadSuccess = false;

			if (xmlElement != null) {
				try {
					loadSuccess = true;

					// XMin is always available for backward compatibility. If not, then exception
					oscillogram.ZoomXMin = Convert.ToDouble(xmlElement.Attributes["XMin"].InnerText, CultureInfo.InvariantCulture);

					if (xmlElement.Attributes["ViewTimeBase"] != null) {
						oscillogram.ViewTimeBase = Convert.ToUInt64(xmlElement.Attributes["ViewTimeBase"].InnerText, CultureInfo.InvariantCulture);
					}

					// The presence of YMax alone marks the view as zoomed.
					oscillogram.IsZoomingActive = xmlElement.Attributes["YMax"] != null;

					// only if IsZoomingActive == true, then load other values, otherwise default
					if (oscillogram.IsZoomingActive) {
						oscillogram.ZoomXMax = Convert.ToDouble(xmlElement.Attributes["XMax"].InnerText, CultureInfo.InvariantCulture);
						oscillogram.ZoomYMin = Convert.ToDouble(xmlElement.Attributes["YMin"].InnerText, CultureInfo.InvariantCulture);
						oscillogram.ZoomYMax = Convert.ToDouble(xmlElement.Attributes["YMax"].InnerText, CultureInfo.InvariantCulture);
					} else {
						// if not zooming, then default values.
						oscillogram.ZoomXMax = oscillogram.ZoomXMin + 10;
					}
				} catch (Exception) {
					loadSuccess = false;
				}
			}

			// on any exception while loading, set default values
			if (!loadSuccess) {
				oscillogram.IsZoomingActive = false;
			}
		}

		/// <summary>
		/// Loads the cursor section.
		/// </summary>
		/// <param name="oscillogram">The oscillogram model instance.</param>
		/// <param name="xmlRoot">The XML root object.</param>
		private static void LoadCursor(IArchivedOscillogram oscillogram, XmlNode xmlRoot) {
			var xmlElement = xmlRoot.SelectSingleNode("/Oscillogram/Cursors");
			var loadSuccess = false;

			if (xmlElement != null) {
				try {
					loadSuccess = true;

					// Missing attributes leave the cursors untouched but still count as success.
					if (xmlElement.Attributes == null) {
						return;
					}

					if (xmlElement.Attributes["Channel"] != null) {
						oscillogram.CursorChannel = ResolveChannel(oscillogram, xmlElement.Attributes["Channel"].Value);
					}

					oscillogram.IsCursorVisible = true; // historical feature is cursor can never be switched off.

					foreach (XmlElement xmlCursor in xmlElement.ChildNodes) {
						// Only cursors 1 and 2 with a Position are read; other numbers are
						// ignored.
						if (xmlCursor.HasAttribute("Number")) {
							var number = Convert.ToInt32(xmlCursor.GetAttribute("Number"), CultureInfo.InvariantCulture);
							if (number == 1 && xmlCursor.HasAttribute("Position")) {
								oscillogram.Cursor1Index = Convert.ToInt32(xmlCursor.Attributes["Position"].InnerText, CultureInfo.InvariantCulture);
							} else if (number == 2 && xmlCursor.HasAttribute("Position")) {
								oscillogram.Cursor2Index = Convert.ToInt32(xmlCursor.Attributes["Position"].InnerText, CultureInfo.InvariantCulture);
							}
						}
					}
				} catch (Exception) {
					loadSuccess = false;
				}
			}

			// on any exception while loading, set default values
			if (!loadSuccess) {
				// After a failed load, cursors are hidden and reset so that no partial positions
				// remain.
				oscillogram.IsCursorVisible = false;
				oscillogram.InitializeCursorPositions();
			}
		}

		/// <summary>
		/// Loads the upload date time section.
		/// </summary>
		/// <param name="oscillogram">The oscillogram model instance.</param>
		/// <param name="xmlRoot">The XML root object.</param>
		private static void LoadUploadDateTime(IArchivedOscillogram oscillogram, XmlNode xmlRoot) {
			// UploadDateTime is preferred; RecordingDateTime is used only if it is absent.
			var xmlUploadDateTime = xmlRoot.SelectSingleNode("/Oscillogram/UploadDateTime") ?? xmlRoot.SelectSingleNode("/Oscillogram/RecordingDateTime");

			if (xmlUploadDateTime == null) {
				// DateTime(0) marks a missing or unreadable time.
				oscillogram.UploadTime = new DateTime(0);
				return;
			}

			try {
				oscillogram.UploadTime = DateTime.Parse(xmlUploadDateTime.InnerText, CultureInfo.InvariantCulture);
			} catch {
				oscillogram.UploadTime = new DateTime(0);
			}
		}

		/// <summary>
		/// Loads the device identification section.
		/// </summary>
		/// <param name="oscillogram">The oscillogram model instance.</param>
		/// <param name="xmlRoot">The XML root object.</param>
		private static void LoadDeviceIdentification(IArchivedOscillogram oscillogram, XmlNode xmlRoot) {
			// The data stays null only when the whole section is missing; missing child entries
			// become empty strings.
			oscillogram.DeviceIdentificationData = null;

			var xmlDeviceIdentification = xmlRoot.SelectSingleNode("/Oscillogram/DeviceIdentification");
			if (xmlDeviceIdentification == null) {
				return;
			}

			xmlDeviceIdentification = xmlRoot.SelectSingleNode("/Oscillogram/DeviceIdentification/Type");
			var type = xmlDeviceIdentification == null ? string.Empty : xmlDeviceIdentification.InnerText;

			xmlDeviceIdentification = xmlRoot.SelectSingleNode("/Oscillogram/DeviceIdentification/Name");
			var deviceName = xmlDeviceIdentification == null ? string.Empty : xmlDeviceIdentification.InnerText;

			xmlDeviceIdentification = xmlRoot.SelectSingleNode("/Oscillogram/DeviceIdentification/Version");
			var version = xmlDeviceIdentification == null ? string.Empty : xmlDeviceIdentification.InnerText;

			xmlDeviceIdentification = xmlRoot.SelectSingleNode("/Oscillogram/DeviceIdentification/AddressPath");
			var addressPath = xmlDeviceIdentification == null ? string.Empty : xmlDeviceIdentification.InnerText;

			oscillogram.DeviceIdentificationData = new DeviceIdentificationData(deviceName, type, version, addressPath);
		}

		/// <summary>
		/// Resolves the channel by symbol with prefix "Ch" (ex: Ch1).
		/// </summary>
		/// <param name="oscillogram">The oscillogram.</param>
		/// <param name="channelSymbol">The channel symbol.</param>
		/// <returns>A instance of the channel or null.</returns>
		private static IChannel ResolveChannel(IOscillogram oscillogram, string channelSymbol) {
			if (string.IsNullOrEmpty(channelSymbol)) {
				return null;
			}

			if (oscillogram == null) {
				return null;
			}

			// Only symbols that start with "Ch" count; anything else, such as an empty operand
			// attribute, yields null so that callers can fall back, as the math source does for
			// operand B.
			if (!channelSymbol.Trim().StartsWith("Ch", StringComparison.Ordinal)) {
				return null;
			}

			// Every "Ch" is removed, not only the prefix, so "Ch3" becomes 3. A remaining
			// non-numeric text throws, and the caller's handler deals with it.
			channelSymbol = channelSymbol.Replace("Ch", "");
			var channelId = Convert.ToUInt32(channelSymbol, CultureInfo.InvariantCulture);
			// Only channels already added to the oscillogram can be found, so operands and trigger
			// channels depend on the load order.
			return oscillogram.Channels[channelId];
		}

		/// <summary>
		/// Checks the target platform name.
		/// </summary>
		/// <param name="root">The root.</param>
		/// <exception cref="OscillogramDocumentLoadException">Document is not defined.</exception>
		/// <exception cref="OscillogramDocumentHasWrongTargetException">Target is not defined.</exception>
		/// <exception cref="OscillogramDocumentHasWrongTargetException">Document target {0} is not equal to device target {1}.</exception>
		private void CheckTargetPlatform(XmlNode root) {
			if (root == null) {
				throw new OscillogramDocumentLoadException("Document is not defined.");
			}

			if (root.Attributes == null || root.Attributes["TargetPlatform"] == null) {
				throw new OscillogramDocumentHasWrongTargetException("Target is not defined.", string.Empty);
			}

			var documentPlattform = root.Attributes["TargetPlatform"].Value;
			// This is an exact, case-sensitive comparison with the tool's platform name; any
			// mismatch rejects the file.
			if (documentPlattform != this.ToolBase.TargetPlatformName) {
				throw new OscillogramDocumentHasWrongTargetException("Document target " + documentPlattform + " is not equal to tool target " + this.ToolBase.TargetPlatformName + ".", documentPlattform);
			}
		}

		#region Local task
		/// <summary>
		/// Implements the <see cref="ITask"/> interface.
		/// </summary>
		private class Task : ITask {
			/// <summary>
			/// Initializes a new instance of the <see cref="Task"/> class.
			/// </summary>
			/// <param name="name">The task name.</param>
			/// <param name="index">The task index.</param>
			internal Task(string name, int index) {
				this.Name = name;
				this.Index = index;
			}

			/// <summary>
			/// Gets the task name.
			/// </summary>
			/// <value>The task name.</value>
			public string Name { get; }

			/// <summary>
			/// Gets the task index.
			/// </summary>
			/// <value>The task index.</value>
			public int Index { get; }

			/// <summary>
			/// Gets the task name.
			/// </summary>
			/// <returns>Task name string.</returns>
			public override string ToString() {
				return this.Name;
			}
		}

		#endregion

		#region local DeviceIdentification
		/// <summary>
		/// Implements the <see cref="IDeviceIdentificationData"/> interface.
		/// </summary>
		private class DeviceIdentificationData : IDeviceIdentificationData {
			/// <summary>
			/// Initializes a new instance of the <see cref="DeviceIdentificationData"/> class.
			/// </summary>
			/// <param name="name">The name.</param>
			/// <param name="type">The type.</param>
			/// <param name="version">The version.</param>
			/// <param name="addressPath">The address path.</param>
			public DeviceIdentificationData(string name, string type, string version, string addressPath) {
				this.Name = name;
				this.Type = type;
				this.Version = version;
				this.AddressPath = addressPath;
			}

			/// <summary>
			/// Gets the device type.
			/// </summary>
			public string Type { get; }

			/// <summary>
			/// Gets the firmware version.
			/// </summary>
			public string Version { get; }

			/// <summary>
			/// Gets the device name.
			/// </summary>
			public string Name { get; }

			/// <summary>
			/// Gets address path of engineering tool.
			/// </summary>
			public string AddressPath { get; }
		}
		#endregion
	}
}
