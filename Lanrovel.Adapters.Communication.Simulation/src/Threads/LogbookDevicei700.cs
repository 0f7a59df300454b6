/*
 * Simulates a device diagnosis history. Read handlers registered on subindexes 1 to 37 of one
 * object make reads of those subindexes slow, failing, or answered from generated entries. Each
 * Execute builds the next entry from a fixed template list and stores it in the handler for
 * subindex 6 to 37, marking that handler initialized. It also updates the last-entry and
 * current-entry subindexes on the device. Initialize must run before Execute, because it creates
 * the handlers that Execute fills.
 */
namespace Lanrovel.Adapters.Communication.Simulation.Threads
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Text;
	using System.Threading;
	using System.Xml;
	using Lanrovel.Model.Parameter;

	public class LogbookDevicei700 : DeviceThread
	{
		/// <summary>
		/// Number of entries made so far. It chooses the template and the target subindex, and it
		/// stops generation once it reaches numberOfMessages.
		/// </summary>
		private ushort counter;
		private const string AxisA = "Axis A";

		/// <summary>
		/// Templates used in turn: entry n uses template n mod 9. The constructor without a source
		/// leaves MessageSource at its default, Device (0).
		/// </summary>
		private readonly List<LogMessage> logMessages = new List<LogMessage>
						{
							new LogMessage(0, MessageSources.Device, MessageTypes.Info, null),
							new LogMessage(1, MessageTypes.Warning, new[] { new ParameterDescription(0, 2, new byte[] { 0x01 }) }),
							new LogMessage(2, MessageSources.AxisA, MessageTypes.Error, new[] { new ParameterDescription(0, 2, new byte[] { 0x01 }) }),
							new LogMessage(2, MessageSources.AxisB, MessageTypes.Error, new[] { new ParameterDescription(0, 4, BitConverter.GetBytes(2)), new ParameterDescription(0, 3, BitConverter.GetBytes((short)42)) }),
							new LogMessage(4, MessageSources.AxisB, MessageTypes.Error, new[] { new ParameterDescription(2, AxisA.Length, ConvertStringToAsciiByteArray(AxisA)) }),
							new LogMessage(5, MessageSources.AxisB, MessageTypes.Error, new[] { new ParameterDescription(2, AxisA.Length, ConvertStringToAsciiByteArray(AxisA)), new ParameterDescription(0, 3, BitConverter.GetBytes((short)42)) }),
							new LogMessage(4, MessageSources.AxisB, MessageTypes.Error, new[] { new ParameterDescription(4, 2, BitConverter.GetBytes((short)10)) }),
							new LogMessage(5, MessageSources.AxisB, MessageTypes.Error, new[] { new ParameterDescription(4, 2, BitConverter.GetBytes((short)10)), new ParameterDescription(0, 3, BitConverter.GetBytes((short)42)) }),
							new LogMessage(42, MessageSources.AxisB, MessageTypes.Error, null) 
						};

		private readonly DateTime startTime = DateTime.Now;

		private readonly Dictionary<int, LogbookReadHandler> logbookReadHandlers = new Dictionary<int, LogbookReadHandler>();

		/// <summary>
		/// Milliseconds that each handled read sleeps before answering.
		/// </summary>
		private int readDelay = 200;

		/// <summary>
		/// Number of entries generated before Execute stops. Values above 32 overwrite subindexes 6
		/// to 37 cyclically.
		/// </summary>
		private int numberOfMessages = 32;

		/// <summary>The object of the diagnosis messages: the EtherCAT diagnosis history 0x10F3, or the configuration's Index (hexadecimal).</summary>
		private int index = 0x10F3;

		public LogbookDevicei700(SimulatedDevice device)
			: base(device)
		{
		}

		public LogbookDevicei700(SimulatedDevice device, int interval)
			: base(device, interval)
		{
		}

		public override void Initialize(XmlElement xmlElement)
		{
			base.Initialize(xmlElement);

			int delay;
			// A missing attribute reads as an empty string, so TryParse fails and the default
			// stays, just as it does for non-numeric text.
			if (Int32.TryParse(xmlElement.GetAttribute("ReadDelay"), out delay))
			{
				this.readDelay = delay;
			}

			int messages;
			if (Int32.TryParse(xmlElement.GetAttribute("NumberOfMessages"), out messages))
			{
				this.numberOfMessages = messages;
			}

			if (xmlElement.HasAttribute("Index"))
			{
				// Read as hexadecimal without a prefix, unlike the decimal ReadDelay and
				// NumberOfMessages; an invalid value throws.
				this.index = Int32.Parse(xmlElement.GetAttribute("Index"), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			}

			for (var i = 1; i <= 37; i++)
			{
				// Subindexes 1 to 5 can be read at once. Subindexes 6 to 37 throw "Index not
				// initialized" until Execute stores an entry in them.
				var logbookReadHandler = new LogbookReadHandler(new IndexId(this.index, i)) { Initialized = i < 6, ReadDelay = this.readDelay };
				this.Device.Register(logbookReadHandler);
				this.logbookReadHandlers.Add(i, logbookReadHandler);
			}

			// Each Failure gives one subindex a run of successful reads followed by failing reads.
			// Only its Subindex selects the handler, and a subindex outside 1..37 is ignored.
			// Missing or invalid counts become 0, because TryParse sets its output to 0 on
			// failure.
			XmlNodeList failureNodes = xmlElement.SelectNodes("Failure");
			if (failureNodes != null)
			{
				foreach (XmlElement failureElement in failureNodes)
				{
					int index;
					int subindex;
					if (failureElement != null && Int32.TryParse(failureElement.GetAttribute("Index"), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out index) && Int32.TryParse(failureElement.GetAttribute("Subindex"), out subindex))
					{
						int successfulReadings;
						Int32.TryParse(failureElement.GetAttribute("SuccessfulReadings"), out successfulReadings);

						int failedReadings;
						Int32.TryParse(failureElement.GetAttribute("FailedReadings"), out failedReadings);

						if (this.logbookReadHandlers.ContainsKey(subindex))
						{
							LogbookReadHandler logbookReadHandler = this.logbookReadHandlers[subindex];
							logbookReadHandler.SuccessfulReadings = successfulReadings;
							logbookReadHandler.FailedReadings = failedReadings;
						}
					}
				}
			}
		}

		/// <summary>
		/// Once counter reaches numberOfMessages, each call returns at once and nothing more is
		/// written.
		/// </summary>
		protected override void Execute()
		{
			// Prepare entry creation
			if (this.counter >= this.numberOfMessages)
			{
				return;
			}

			// Remember number of last log entry
			const byte NumberOfLastEntryIndex = 2;
			var lastEntryIndex = new IndexId(this.index, NumberOfLastEntryIndex);
			// Entries cycle through subindexes 6 to 37: counter 0 goes to 6, counter 31 to 37, and
			// counter 32 back to 6.
			var logEntryIndex = this.counter % 32 + 6;
			var bytes = this.CreateLogbookEntry();
			if (this.logbookReadHandlers.ContainsKey(logEntryIndex))
			{
				LogbookReadHandler logbookReadHandler = this.logbookReadHandlers[logEntryIndex];
				logbookReadHandler.Value = bytes;
				logbookReadHandler.Initialized = true;
			}

			// Subindex 2 receives, as a byte, the subindex just written.
			this.Device.SetParameterValue(lastEntryIndex, Convert.ChangeType(logEntryIndex, typeof(byte), CultureInfo.InvariantCulture));

			// Remember number of current log entry
			const byte NumberOfCurrentEntryIndex = 0;
			var currentEntryIndex = new IndexId(this.index, NumberOfCurrentEntryIndex);

			// First 32 entries are created only
			if (this.counter < 32)
			{
				// Subindex 0 receives counter + 6, that is 6 to 37, only for the first 32 entries.
				// It is not updated after entries start to wrap.
				this.Device.SetParameterValue(currentEntryIndex, Convert.ChangeType(this.counter + 6, typeof(byte), CultureInfo.InvariantCulture));
			}

			this.counter++;
		}

		/// <summary>
		/// Layout, in BitConverter's byte order: 4 bytes of class/source/number, then 2 bytes of
		/// type with the parameter count in the high byte. Next come 2 bytes of message number and
		/// 8 bytes of nanoseconds since startTime. Each parameter then adds a 2-byte header
		/// followed by its value bytes.
		/// </summary>
		private byte[] CreateLogbookEntry()
		{
			var entry = new List<byte>();

			// Retrieve some data from the data list
			var currentEntryNumber = (this.counter % this.logMessages.Count);
			var entryData = this.logMessages[currentEntryNumber];

			// Add MessageClass/MessageSource and MessageNumber
			var messageClassSourceNumber = BitConverter.GetBytes(Convert.ToUInt32(((0xE000L /* Pre-calc by MClass/MSource */ + Convert.ToInt32(entryData.MessageSource)) << 16) + entryData.MessageNumber));
			entry.AddRange(messageClassSourceNumber);

			// Add message type plus error info messages count shifted by 8 bit
			var mtype = Convert.ToUInt16(entryData.MessageType);
			if (entryData.Parameters != null)
			{
				// For an Error (2) with two parameters: 2 + (2 << 8) = 0x0202.
				mtype += Convert.ToUInt16(entryData.Parameters.Length << 8);
			}

			byte[] convertedEntry = BitConverter.GetBytes(mtype);

			entry.AddRange(convertedEntry);

			// Add message number
			convertedEntry = BitConverter.GetBytes(Convert.ToUInt16(entryData.MessageNumber));
			entry.AddRange(convertedEntry);

			// Add Timestamp TimeValue in nsec
			double timeSpan = (DateTime.Now - this.startTime).TotalMilliseconds * 1000000;
			convertedEntry = BitConverter.GetBytes(Convert.ToUInt64(timeSpan));
			entry.AddRange(convertedEntry);

			// If messages to be added, fill these now
			if (entryData.Parameters != null)
			{
				// Add parameter data
				foreach (var infoEntry in entryData.Parameters)
				{
					// Mode goes in the bits from 12 upward and Type below them: mode 2 with type 6
					// (the length of "Axis A") gives 0x2006.
					var modeS = Convert.ToUInt16((infoEntry.Mode << 12) + infoEntry.Type);

					// Add MessageInfo Header
					entry.AddRange(BitConverter.GetBytes(modeS));

					// Add MessageInfo Data
					entry.AddRange(infoEntry.Value);
				}
			}

			return entry.ToArray();
		}

		private static byte[] ConvertStringToAsciiByteArray(string value)
		{
			return new ASCIIEncoding().GetBytes(value);
		}

		private enum MessageSources
		{
			Device = 0x0000,

			AxisA = 0x0001,

			AxisB = 0x0002
		};

		private enum MessageTypes
		{
			Info,

			Warning,

			Error
		};

		private class LogMessage
		{
			public LogMessage(ushort messageNumber, MessageSources messageSource, MessageTypes messageType, ParameterDescription[] parameters)
			{
				this.MessageNumber = messageNumber;
				this.MessageSource = messageSource;
				this.MessageType = messageType;
				this.Parameters = parameters;
			}

			public LogMessage(ushort messageNumber, MessageTypes messageType, ParameterDescription[] parameters)
			{
				this.MessageNumber = messageNumber;
				this.MessageType = messageType;
				this.Parameters = parameters;
			}

			public ushort MessageNumber { get; private set; }

			public MessageSources MessageSource { get; private set; }

			public MessageTypes MessageType { get; private set; }

			public ParameterDescription[] Parameters { get; private set; }
		}

		private class ParameterDescription
		{
			public ParameterDescription(ushort mode, int type, byte[] value)
			{
				this.Mode = mode;
				this.Type = type;
				this.Value = value;
			}

			public ushort Mode { get; private set; }

			public int Type { get; private set; }

			public byte[] Value { get; private set; }
		}

		private class LogbookReadHandler : ReadHandler
		{
			/// <summary>
			/// Counts reads that got past the initialization check. It is never reset, so the
			/// failure run happens only once per handler.
			/// </summary>
			private int readings;

			public LogbookReadHandler(ParameterId readingParameterId)
			{
				this.ReadingParameterId = readingParameterId;
			}

			private ParameterId ReadingParameterId { get; set; }

			public int SuccessfulReadings { private get; set; }

			public int FailedReadings { private get; set; }

			public object Value { private get; set; }

			public int ReadDelay { private get; set; }

			public bool Initialized { private get; set; }

			public override object HandleRead(SimulatedDevice device, ParameterId parameterId, object storedValue)
			{
				if (parameterId != this.ReadingParameterId)
				{
					return null;
				}

				// The delay applies even to reads that then throw.
				Thread.Sleep(this.ReadDelay);

				if (!this.Initialized)
				{
					throw new Exception("Index not initialized");
				}

				this.readings++;

				// Reads numbered SuccessfulReadings + 1 through SuccessfulReadings +
				// FailedReadings throw. With 2 successful and 3 failed readings, reads 3, 4 and 5
				// fail and read 6 onwards succeeds. With FailedReadings 0, no read fails.
				if (this.readings > this.SuccessfulReadings && this.readings <= this.SuccessfulReadings + this.FailedReadings)
				{
					throw new Exception("Simulated connection failure");
				}

				// Until Execute stores an entry, the device's stored value is answered.
				return this.Value ?? storedValue;
			}
		}
	}
}
