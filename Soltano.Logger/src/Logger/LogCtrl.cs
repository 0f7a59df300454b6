/*
 * Holds the logger's configuration, read from a LogCtrl.xml file under the ProgramData folder, and
 * answers whether a message of a given level and category may be written. The constructor reads
 * every setting once, then starts a low-priority thread that rereads the file after each refresh
 * interval. Later passes change only the release flags and the size. Each pass builds the release
 * flags in _logRelTmp and copies them to the shared _logRel mask, which all query methods read.
 * DisableOnError clears the master release bit and stops rereads for the rest of the object's
 * life.
 */
using System;
using System.Xml;
using Soltano.Logger.Contracts;
using System.Threading;
using System.Globalization;

namespace Soltano.Logger
{
    public class LogCtrl
    {
        #region readonly config storage

        /// <summary>
        /// Milliseconds the control thread sleeps between rereads of the XML; it is only taken from
        /// the file on the initial read.
        /// </summary>
        private int _logCtrlRefresh = 5000;
        /// <summary>
        /// Number of cyclic log files; Size divides the configured total by this count.
        /// </summary>
        public uint LogFileNo { get; private set; } = 4;
        private string _path1 = "public";
        private string _path2 = "\\Documents\\Logs\\SOLTANO\\";
        private string _fileName = "SOLTANO";
        private string _fileExt = ".log";
        public uint MaxArrayBytes { get; private set; } = 32;
        /// <summary>
        /// Text matched case-insensitively by LogWriteThreadPriority.
        /// </summary>
        private string _priority = "Lowest";

        #endregion

        #region readonly control

        /// <summary>
        /// Total log size before scaling: Size multiplies it by 1024 and splits it over LogFileNo
        /// files. Unlike most settings, it is reread on every pass.
        /// </summary>
        private uint _size = 10000;
        /// <summary>
        /// volatile so that the control thread sees the stop request written by Shutdown on another
        /// thread.
        /// </summary>
        private volatile bool _stopLogCtrlThread;
        private readonly Thread _logCtrlThread;
        /// <summary>
        /// Once true, UpdateFromXml returns at once, so the refresh thread cannot restore flags
        /// cleared by DisableOnError.
        /// </summary>
        private bool _lockedOnError;

        /// <summary>
        /// These are read as uints. The getters treat _sepFiles as on when nonzero, but the other
        /// flags as on only when exactly 1, so a value of 2 counts as off.
        /// </summary>
        private uint _sepFiles;
        private uint _logQueueSize;
        private uint _logWrite2FileTimestamp;
        private uint _memoryConsumptionLogInterval;
        private uint _memoryCleanUp;

        #endregion

        /*---------------------------------------------------------------------------------------------*/
        /*                                                                                             */
        /*                                P U B L I C    P A R T                                       */
        /*                                                                                             */
        /*---------------------------------------------------------------------------------------------*/

        #region cyclic log log release flags

        public LogCat _logRel;
        /// <summary>
        /// Scratch mask filled while a pass reads the XML; it is copied to _logRel only after the
        /// whole file has been read.
        /// </summary>
        private LogCat _logRelTmp;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LogCtrl"/> class.
        /// </summary>
        /// <param name="LogFileName">Name of the log file.</param>
        public LogCtrl(string LogFileName = "")
        {
            // The XML is read before the name override, so a nonempty LogFileName argument wins
            // over the name in the file. An empty argument keeps the XML or default name.
            UpdateFromXml( true );
            if( LogFileName != "" ) _fileName = LogFileName + "_";

            // The thread is not a background thread, so it keeps running until Shutdown sets the
            // stop flag.
            _logCtrlThread = new Thread( LogCtrlLoop ) { Priority = ThreadPriority.Lowest };
            _logCtrlThread.Start();
        }

        /// <summary>
        /// Shutdowns the LogCtrl.
        /// </summary>
        public void Shutdown() {
          _stopLogCtrlThread = true;
          // Join can wait up to one refresh interval, because the loop only checks the flag after
          // its sleep ends.
          _logCtrlThread.Join();
    }

    /// <summary>
    /// Disables the release of log outputs except CriticalMsgs in case of error.
    /// </summary>
    public void DisableOnError()
    {
      // Clearing Released makes CheckLogRelease return false at its first test for every message.
      _logRel &= ~LogCat.Released;
      _lockedOnError = true;
    }

    /// <summary>
    /// Logs the control thread loop.
    /// </summary>
    private void LogCtrlLoop()
    {
      while ( !_stopLogCtrlThread )
      {
        // Sleeps before rereading because the constructor has already done the initial read.
        Thread.Sleep( _logCtrlRefresh );
        // init is false here, so path, file count, priority and the other startup settings stay as
        // first read.
        UpdateFromXml( false );
      }
    }

    /// <summary>
    /// Gets the configuration.
    /// </summary>
    /// <param name="init">True=initialize all flags; false=only release flags will be updated</param>
    private void UpdateFromXml( bool init = false)
    {
      if (_lockedOnError) return;
      try
      {
        // A failure while opening or parsing the file goes to the catch below. The copy at the end
        // is then skipped, so _logRel keeps its previous mask.
        var reader = XmlReader.Create( Environment.GetEnvironmentVariable( "ProgramData" )
          + "\\Lanrovel\\Communication\\Soltano\\LogCtrl.xml"
          );
        reader.MoveToContent();
        // Starts from an empty mask, so a category whose element or attribute is missing ends up
        // disabled.
        _logRelTmp = 0;

        while ( reader.Read() )
        {
          // Only element nodes carry settings; each setting is read from attributes of the named
          // element, and unknown elements are ignored.
          if (reader.NodeType == XmlNodeType.Element)
          {
            switch (reader.Name)
            {
              case "Enable":
                SetLogRelFlag( reader, "Enable", LogCat.Released );
                break;

              case "Levels":
                SetLogRelFlag( reader, "Standard", LogCat.Standard );
                SetLogRelFlag( reader, "NoErrOp", LogCat.NoErrOp );
                SetLogRelFlag( reader, "Debug", LogCat.Debug );
                break;

              case "DomainCategories":
                SetLogRelFlag( reader, "Soltano.Service", LogCat.Soltano_Service );
                SetLogRelFlag( reader, "Soltano.Driver.Ethernet", LogCat.Soltano_Driver_Ethernet );
                SetLogRelFlag( reader, "Soltano.Driver.UsbHash", LogCat.Soltano_Driver_UsbHash );
                SetLogRelFlag( reader, "Soltano.Driver.Can.2177", LogCat.Soltano_Driver_Can );
                SetLogRelFlag( reader, "Soltano.Driver.Simulation", LogCat.Soltano_Driver_Simulation );
                SetLogRelFlag( reader, "Soltano.ClientLog", LogCat.Soltano_ClientLog );
                break;

              case "ServiceSubCategories":
                SetLogRelFlag( reader, "ClientHandling", LogCat.Soltano_SService_ClientHandling );
                SetLogRelFlag( reader, "DriverHandling", LogCat.Soltano_SService_DriverHandling );
                SetLogRelFlag( reader, "ChannelHandling", LogCat.Soltano_SService_ChannelHandling );
                SetLogRelFlag( reader, "ConnectionHandling", LogCat.Soltano_SService_ConnectionHandling );
                SetLogRelFlag( reader, "ExplicitReadWrite", LogCat.Soltano_SService_ExplicitReadWrite );
                SetLogRelFlag( reader, "Monitoring", LogCat.Soltano_SService_Monitoring );
                break;

              case "DriverAdressingSubCategories":
                SetLogRelFlag( reader, "UnSpecific", LogCat.Soltano_SDrvAddress_UnSpec );
                SetLogRelFlag( reader, "AddressSpecific", LogCat.Soltano_SDrvAddress_Specific );
                SetLogRelFlag( reader, "Protocol", LogCat.Soltano_SDrvAddress_Protocol );
                break;

              case "DriverProtocolSubCategories":
                SetLogRelFlag( reader, "GCI", LogCat.Soltano_SDrvProtocol_GCI );
                SetLogRelFlag( reader, "ESDCP", LogCat.Soltano_SDrvProtocol_ESDCP );
                break;

              case "DebugCategories":
                SetLogRelFlag( reader, "Sync", LogCat.Soltano_DebugSync );
                break;

              case "Size":
                _size = GetUintFromXml( reader, "Size", _size );
                // LogDbg and LogSync read _logRel, which at this point still holds the previous
                // pass's mask (all zero on the first read), not the flags being built.
                if ( LogDbg || LogSync )  _size *= 2; // seperate files for Dbg and Sync double _size
                break;

              case "CycLogFileNo":
                if (init) LogFileNo = GetUintFromXml ( reader, "CycLogFileNo", LogFileNo );
                break;

              case "Path2LogFiles":
                if (init)
                {
                  // The Path1 and Path2 setters normalise backslashes and set UserPath, which the
                  // LogPath line after the loop depends on.
                  Path1 = GetStringFromXml ( reader, "Path2LogFiles1", _path1 );
                  Path2 = GetStringFromXml ( reader, "Path2LogFiles2", _path2 );
                  FileName = GetStringFromXml( reader, "LogFileName", _fileName );
                  FileExt = GetStringFromXml( reader, "LogFileExt", _fileExt );
                }
                break;

              case "SeparateLogFiles":
                if (init) _sepFiles = GetUintFromXml ( reader, "SeparateLogFiles", _sepFiles );
                break;

              case "MaxArrayBytes":
                if (init) MaxArrayBytes = GetUintFromXml ( reader, "MaxArrayBytes", MaxArrayBytes );
                break;

              case "LogOutputPriority":
                if (init)
                {
                  _priority = GetStringFromXml( reader, "Priority", _priority );
                }
                break;

              case "LogQueueFillLog":
                if (init)
                {
                  _logQueueSize = GetUintFromXml( reader, "LogQueueFillLog", _logQueueSize );
                  _logWrite2FileTimestamp = GetUintFromXml(
                    reader, "LogWrite2FileTimestamp", _logWrite2FileTimestamp
                  );
                }
                break;

              case "LogCtrlRefresh":
                // The value is in milliseconds and is cast to int for Thread.Sleep.
                if (init) _logCtrlRefresh = (int)GetUintFromXml( reader, "LogCtrlRefresh", (uint)_logCtrlRefresh);
                break;

              case "MemoryConsumption":
                if (init)
                {
                  _memoryConsumptionLogInterval = GetUintFromXml(
                    reader, "LogInterval", _memoryConsumptionLogInterval );
                  _memoryCleanUp = GetUintFromXml( reader, "MemoryCleanUp", _memoryCleanUp );
                }
                break;
            }
          }
        }
        reader.Close();

        // With the public folder, LogPath joins both parts; a user-given Path1 is used alone and
        // Path2 is ignored.
        if (init)
        {
          // ReSharper disable once ConditionIsAlwaysTrueOrFalse
          LogPath = (UserPath == false) ? Path1 + Path2 : Path1;
        }
        
        // Publishing only here means readers never see the half-built mask in _logRelTmp.
        _logRel = _logRelTmp;
      }
      catch(Exception)
      {
        /* we can not do anything if this catch takes effect */
      }
    }

    /// <summary>
    /// Sets cat in the scratch mask when the attribute holds any text other than "0", so "1" or
    /// "yes" both enable it. A missing or empty attribute, or "0", clears it.
    /// </summary>
    private void SetLogRelFlag( XmlReader reader, string attrName, LogCat cat )
    {
      var buf = reader.GetAttribute( attrName );
      if (String.IsNullOrEmpty( buf ) || (buf == "0"))
      {
        _logRelTmp &= ~cat;
        return;
      }
      _logRelTmp |= cat;
    }

    /// <summary>
    /// Keeps currVal when the attribute is missing or is not a valid uint, for example "-1" or
    /// "abc", so absent settings keep their defaults.
    /// </summary>
    private static uint GetUintFromXml( XmlReader reader, string attrName, uint currVal )
    {
      uint ret;
      return uint.TryParse( reader.GetAttribute( attrName ), out ret ) 
        ? ret 
        : currVal;
    }

    /// <summary>
    /// Empty or missing attributes keep currVal.
    /// </summary>
    private static string GetStringFromXml( XmlReader reader, string attrName, string currVal )
    {
      var val = reader.GetAttribute( attrName );
      return String.IsNullOrEmpty( val ) ? currVal : val;
    }

    /// <summary>
    /// With the defaults, 10000 * 1024 / 4 gives 2560000 per file; the product is computed in uint
    /// before dividing.
    /// </summary>
    public uint Size => (_size * 1024) / LogFileNo;

    public string LogPath { get; set; }
    public bool UserPath { get; private set; }

    /// <summary>
    /// A value of "public" in any letter case is replaced by the PUBLIC environment variable and
    /// marks UserPath false. Any other value is taken as given and marks UserPath true. A trailing
    /// backslash is then added if missing.
    /// </summary>
    private string Path1
    {
      get { return _path1; }
      set
      {
        if (value.ToLower( CultureInfo.InvariantCulture ) == "public")
        {
          _path1 = Environment.GetEnvironmentVariable( "PUBLIC" );
          UserPath = false;
        }
        else
        {
          _path1 = value;
          UserPath = true;
        }
        if ((_path1 != null) && !_path1.EndsWith("\\", StringComparison.Ordinal)) _path1 += "\\";
      }
    }

    /// <summary>
    /// All leading backslashes are removed so that Path2 can be appended to Path1, which already
    /// ends in one; for example, \Documents\Logs\ becomes Documents\Logs\.
    /// </summary>
    private string Path2
    {
      get { return _path2; }
      set
      {
        _path2 = value;
        if ( _path2.StartsWith( "\\", StringComparison.Ordinal) )
        {
          char[] ch1 = {'\\'};
          _path2 = _path2.TrimStart( ch1 );
        }
        if ( !_path2.EndsWith( "\\", StringComparison.Ordinal) ) _path2 += "\\";
      }
    }

    /// <summary>
    /// The setter appends an underscore, as the constructor does for its argument.
    /// </summary>
    public string FileName
    {
      get { return _fileName; }
      private set { _fileName = value + "_"; }
    }

    /// <summary>
    /// The setter adds a leading dot if missing, so "log" becomes ".log".
    /// </summary>
    public string FileExt
    {
      get { return _fileExt; }
      private set
      {
        if (value.StartsWith(".", StringComparison.Ordinal)) _fileExt = value;
        else _fileExt = "." + value;
      }
    }

    public bool SepFiles => _sepFiles != 0;

    /// <summary>
    /// Matches _priority case-insensitively; any other text, including Highest or Lowest, gives
    /// Lowest.
    /// </summary>
    public ThreadPriority LogWriteThreadPriority
    {
      get
      {
        // ReSharper disable StringLiteralTypo
        switch ( _priority.ToLower() )
        {
          case "belownormal":
            return ThreadPriority.BelowNormal;
          case "normal":
            return ThreadPriority.Normal;
          case "abovenormal":
            return ThreadPriority.AboveNormal;
          default:
            return ThreadPriority.Lowest;
        }
        // ReSharper restore StringLiteralTypo
      }
    }

    public bool LogQueueSize => _logQueueSize == 1;

    public bool LogWrite2FileTimestamp => _logWrite2FileTimestamp == 1;

    /// <summary>
    /// Multiplies the configured value by 60000, so 5 gives 300000, which turns minutes into
    /// milliseconds.
    /// </summary>
    public uint MemoryConsumptionLogInterval => _memoryConsumptionLogInterval * 60 * 1000;

    public bool MemoryCleanUp => _memoryCleanUp == 1;

    /// <summary>
    /// check log category
    /// </summary>
    /// <param name="cat">Soltano.Service.Srv, Soltano.Service.Drv, Soltano.Driver.Eth...</param>
    /// <returns>SRC: TRUE / not SRC: false</returns>
    public bool IsLogCatSet(LogCat cat)
    {
      // True when any bit of cat is enabled; for a single-bit category, that means the category
      // itself.
      return (_logRel & cat) != 0;
    }

    /// <summary>
    /// Requires every bit of logMask to be enabled: a two-bit mask with one bit on gives false here
    /// but true in IsLogCatSet.
    /// </summary>
    public bool IsLogMaskSet( LogCat logMask )
    {
      return (logMask == ( _logRel & logMask ));
    }

    /// <summary>
    /// Converts the set logcategories to a String
    /// </summary>
    /// <returns>Categories:  </returns>
    public string Categories2Str()
    {
      string str = "Categories  ";

      // Without any of the three levels, only forced Sync messages pass CheckLogRelease, so the
      // categories are not listed.
      if( !( LogStd || LogNeop || LogDbg)) return str + "no valid categories on level selection";

      if (IsLogCatSet(LogCat.Soltano_Service))                                    str += "D.Svc ";
      if (IsLogCatSet(LogCat.Soltano_SService_ClientHandling))                    str += "S.Cli ";
      if (IsLogCatSet(LogCat.Soltano_SService_DriverHandling))                    str += "S.Drv ";
      if (IsLogCatSet(LogCat.Soltano_SService_ChannelHandling))                   str += "S.SChan ";
      if (IsLogCatSet(LogCat.Soltano_SService_ConnectionHandling))                str += "S.Conn ";
      if (IsLogCatSet(LogCat.Soltano_SService_ExplicitReadWrite))                 str += "S.RW ";
      if (IsLogCatSet(LogCat.Soltano_SService_Monitoring))                        str += "S.Moni ";
      
      if (IsLogCatSet(LogCat.Soltano_Driver_Ethernet))                            str += "D.Eth ";
      if (IsLogCatSet(LogCat.Soltano_Driver_Diag))                                str += "D.Diag ";
      if (IsLogCatSet(LogCat.Soltano_Driver_UsbHash))                             str += "D.UsbHash ";
      if (IsLogCatSet(LogCat.Soltano_Driver_Can))                                 str += "D.CAN ";            
      if (IsLogCatSet(LogCat.Soltano_Driver_AdsProtocol))                         str += "D.ADS ";
      if (IsLogCatSet(LogCat.Soltano_Driver_Simulation))                          str += "D.Simu ";

      if (IsLogCatSet(LogCat.Soltano_SDrvAddress_UnSpec))                         str += "A.Drv ";
      if (IsLogCatSet(LogCat.Soltano_SDrvAddress_Specific))                       str += "A.Link ";

      if (IsLogCatSet(LogCat.Soltano_SDrvProtocol_GCI))                           str += "P.Gci ";
      if (IsLogCatSet(LogCat.Soltano_SDrvProtocol_AIF))                           str += "P.Aif ";
      if (IsLogCatSet(LogCat.Soltano_SDrvProtocol_ESDCP))                         str += "P.PEsdcp ";
      if (IsLogCatSet(LogCat.Soltano_SDrvProtocol_ESDCP_Can))                     str += "P.PCan ";

      return str;
    }

    /// <summary>
    /// Converts the set log-levels to a String
    /// </summary>
    /// <returns>Levels [Err] [Std]</returns>
    public string Levels2Str()
    {
      string str = "Levels      ";
      // Err is always listed; the other levels follow their release bits.
      str += "Err ";
      if ( LogStd ) str += "Std ";
      if ( LogNeop) str += "NoErrOp ";
      if ( LogDbg ) str += "Debug ";
      return str;
    }

    /// <summary>
    /// Converts the set debug-categories to a String
    /// </summary>
    /// <returns>DebugCat [::::][:::]</returns>
    public string DebugCats2String()
    {
      string str = "";
      if ( LogSync ) str += "DebugCat    Sync ";
      return str;
    }

    public bool LogReleased => IsLogCatSet(LogCat.Released);
    public bool LogStd => IsLogCatSet(LogCat.Standard);
    public bool LogNeop => IsLogCatSet(LogCat.NoErrOp);
    public bool LogDbg => IsLogCatSet(LogCat.Debug);
    public bool LogSync => IsLogCatSet(LogCat.Soltano_DebugSync);

    /// <summary>
    /// Checks in this order: the master Released bit, a forced pass for Sync messages, the level,
    /// then the category. A standard message passes if any level bit is on, and a NoErrOp message
    /// needs NoErrOp or Debug. A debug message needs the Debug bit itself, even when Standard is
    /// on.
    /// </summary>
    public bool CheckLogRelease( LogCat logFilter = 0, bool logNeop = false, bool logDebug = false )
    {
      if (!LogReleased ) return false;
      
      // in case we force logging, just check if category is set
      if ( LogSync && ((((ulong)logFilter & (ulong)LogCat.Soltano_DebugSync)) > 0)) return true;

      // i.*) in case that we want to see debug-logs, heigher levels are ignored
      // ii.) otherwise we analyse errors and critical warnings, std and noErrOp messages
      if ( logDebug) {
        if ( !LogDbg ) return false;
      }
      else if ( logNeop )
        { if (!LogNeop && !LogDbg) return false; }
      else
        { if (!LogStd && !LogNeop && !LogDbg ) return false; }

      // in case we dont check a requested category -> ok
      if ( logFilter == 0) return true;

      // in other cases we have to check the category
      return CheckLogRelease( logFilter );
    }

    /// <summary>
    /// Checks only categories, not Released or levels. The message must share a domain bit with the
    /// enabled domains. Then, for each sub-mask the message has bits in, at least one of those bits
    /// must be enabled too.
    /// </summary>
    public bool CheckLogRelease( LogCat logFilter )
    {
      // check if category is set
      if (!IsLogCatSet(logFilter & LogCat.CatFilterMask)) return false;

      // For a message that is purely Soltano_Service, only the service sub-categories are checked. All
      // other domains are checked against the driver, addressing and protocol sub-masks.
      if (((ulong) logFilter & (ulong) LogCat.CatFilterMask) == (ulong) LogCat.Soltano_Service)
      {
        // in case we only analyse Soltano_Service or less
        if (((ulong) logFilter & (ulong) LogCat.Soltano_Service_Mask) > 0
            && !IsLogCatSet( logFilter & LogCat.Soltano_Service_Mask)) return false;
      }
      else
      {
        if (((ulong) logFilter & (ulong) LogCat.Soltano_Driver_Mask) > 0 
            && !IsLogCatSet( logFilter & LogCat.Soltano_Driver_Mask)) return false;
        if (((ulong) logFilter & (ulong) LogCat.Soltano_SDrvAddress_Mask) > 0 
            && !IsLogCatSet( logFilter & LogCat.Soltano_SDrvAddress_Mask)) return false;
        // For example, a driver-domain message that also carries a protocol bit fails here unless
        // that protocol bit is enabled, even when its domain is.
        if (((ulong) logFilter & (ulong) LogCat.Soltano_Protocol_Mask) > 0
            && !IsLogCatSet( logFilter & LogCat.Soltano_Protocol_Mask)) return false;
      }

      // Sub-masks the message has no bits in are not checked, so a filter with only a domain bit
      // passes once that domain is enabled.
      return true;
    }
  }
}
