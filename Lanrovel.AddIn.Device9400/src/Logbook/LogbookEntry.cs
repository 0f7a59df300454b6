/*
 * Holds one decoded logbook line read from the device and turns its raw values into display text.
 * The constructor gives each entry a running Id and splits the 32-bit error code into reaction,
 * module, instance and error ids, which the Reaction and ModuleName properties look up in string
 * resources. Equality, hashing and CompareTo decide when two reads describe the same device entry,
 * which LogReader relies on through List.Contains.
 */
namespace Lanrovel.AddIn.Device9400.Logbook
{
    using System;
    using Lanrovel.Engineering;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// This class is used to store all the information for a single logbook entry.
    /// </summary>
    internal class LogbookEntry : IComparable
    {
        /// <summary>
        /// Shared counter for Id values across all entries. LogReader resets it to zero when it is
        /// constructed, so ids are unique only among entries created after the latest reset.
        /// </summary>
        private static int nextId = 0;
        private readonly int id;

        private uint lineNumber;
        private readonly uint errorCode;
        private uint powerUpTime;
        private uint timeStampSeconds;
        private ushort timeStampMilliSeconds;
        private byte eventTypeCounter;
        private readonly string text;

        /// <summary>
        /// This is the unique id of the reaction to distinguish between different fault reaction stragies.
        /// </summary>
        private uint reactionId;

        /// <summary>
        /// This is the unique id of the error module zo distinguish between different modules.
        /// </summary>
        private uint moduleId;

        /// <summary>
        /// This is the unique id of the error to distinguish between different errors and warnings.
        /// </summary>
        private uint errorId;

        /// <summary>
        /// This is the unique id of the instance to distinguish between different instances of the same module.
        /// </summary>
        private uint instanceId;

        public LogbookEntry(uint lineNumber, uint errorCode, uint powerUpTime, uint timeStampSeconds, ushort timeStampMilliSeconds, byte eventTypeCounter, string text)
        {
            this.lineNumber = lineNumber;
            this.errorCode = errorCode;
            this.powerUpTime = powerUpTime;
            this.timeStampSeconds = timeStampSeconds;
            this.timeStampMilliSeconds = timeStampMilliSeconds;
            this.eventTypeCounter = eventTypeCounter;
            this.text = text;

            this.id = nextId++;

            this.SplitErrorCode();
        }

        internal static void Reset()
        {
            nextId = 0;
        }

        public int Id
        {
            get { return this.id; }
        }

        public uint LineNumber
        {
            get { return this.lineNumber; }
            set { this.lineNumber = value; }
        }

        public uint ErrorCode
        {
            get { return this.errorCode; }
        }

        public uint PowerUpTime
        {
            get { return this.powerUpTime; }
            set { this.powerUpTime = value; }
        }

        public uint TimeStampSeconds
        {
            get { return this.timeStampSeconds; }
            set { this.timeStampSeconds = value; }
        }

        public ushort TimeStampMilliSeconds
        {
            get { return this.timeStampMilliSeconds; }
            set { this.timeStampMilliSeconds = value; }
        }

        public byte EventTypeCounter
        {
            get { return this.eventTypeCounter; }
            set { this.eventTypeCounter = value; }
        }

        public string Text
        {
            get { return this.text; }
        }

        public string Reaction
        {
            get
            {
                return Strings.ResourceManager.GetString("Reaction" + this.reactionId.ToString());
            }
        }

        public string OperatingTime
        {
            get
            {
                // Splits the operating time in seconds into h:mm:ss; for example, 3725 gives 1
                // hour, 2 minutes and 5 seconds, formatted as "1:02:05". Hours are not capped at
                // 24.
                uint hours = this.powerUpTime / 3600;
                uint minutes = (this.powerUpTime % 3600) / 60;
                uint seconds = this.powerUpTime - ((hours * 3600) + (minutes * 60));

                return string.Format(CultureSettings.RegionalSettings, "{0}:{1:00}:{2:00}", hours, minutes, seconds);
            }
        }

        public string DateTime
        {
            get
            {
                // TimeStampSeconds counts seconds from 1970-01-01 00:00:00; the result is
                // formatted with the current culture's default date and time pattern.
                DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                dateTime = dateTime.AddSeconds(this.timeStampSeconds);
                return dateTime.ToString();
            }
        }

        /// <summary>
        /// If rt is instance you are getting the name for this module, elsewise you become the string 'module' and the moduleId
        /// </summary>
        public string ModuleName
        {
            get
            {
                // The resource key uses the module id in lower-case hex (26 becomes "Module1a"),
                // while the fallback text shows it in decimal.
                string moduleResource = string.Format(CultureSettings.RegionalSettings, "Module{0:x}", this.moduleId);
                string moduleName = Strings.ResourceManager.GetString(moduleResource);
                if (string.IsNullOrEmpty(moduleName))
                {
                    // can't find module name - output the raw module number
                    moduleName = string.Format(CultureSettings.RegionalSettings, "{0} {1}", Strings.Module, this.moduleId);
                }

                return moduleName;
            }
        }

        public uint ReactionId
        {
            get { return this.reactionId; }
        }

        public uint ModuleId
        {
            get { return this.moduleId; }
        }

        public uint ErrorId
        {
            get { return this.errorId; }
        }

        public uint InstanceId
        {
            get { return this.instanceId; }
        }

        private void SplitErrorCode()
        {
            // The error code is laid out as bits 0-15 error id, bits 16-25 module id, bits 26-28
            // instance id and bits 29-31 reaction id. For example, 0x24050007 gives error 7,
            // module 5, instance 1 and reaction 1.
            this.errorId = this.errorCode & 0xffff;
            this.moduleId = (this.errorCode >> 16) & 0x3FF;
            this.instanceId = (this.errorCode >> 26) & 0x07;
            this.reactionId = (this.errorCode >> 29) & 0x07;
        }

        public override int GetHashCode()
        {
            // Hashes on seconds only; entries that are equal under Equals always share their
            // seconds, so hashing stays consistent with Equals.
            return this.timeStampSeconds.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            LogbookEntry rhs = obj as LogbookEntry;
            if (rhs == null)
            {
                return false;
            }

            // Two entries match when error code, event type counter and both timestamp parts
            // agree. Line number, power-up time and text are ignored, so the same device entry
            // read at another line still counts as already known.
            if ((this.errorCode == rhs.errorCode)
                && (this.eventTypeCounter == rhs.eventTypeCounter)
                && (this.timeStampSeconds == rhs.timeStampSeconds)
                && (this.timeStampMilliSeconds == rhs.timeStampMilliSeconds))
            {
                return true;
            }

            return false;
        }

        public override string ToString()
        {
            // Produces one semicolon-separated record in this order: line, raw error code,
            // reaction text, error text, event type counter, operating time, date and module name.
            return string.Format(CultureSettings.RegionalSettings, "{0};{1};{2};{3};{4};{5};{6};{7}", this.lineNumber, this.errorCode, this.Reaction, this.text, this.eventTypeCounter, this.OperatingTime, this.DateTime, this.ModuleName);
        }

        public int CompareTo(object obj)
        {
            LogbookEntry rhs = obj as LogbookEntry;
            if (rhs == null)
            {
                return 1;
            }

            // Unlike Equals, this does not compare milliseconds. Any mismatch returns 1, so the
            // result signals match or no match rather than an order.
            if ((this.errorCode == rhs.errorCode)
                && (this.timeStampSeconds == rhs.timeStampSeconds)
                && (this.eventTypeCounter == rhs.eventTypeCounter))
            {
                return 0;
            }

            return 1;
        }
    }
}
