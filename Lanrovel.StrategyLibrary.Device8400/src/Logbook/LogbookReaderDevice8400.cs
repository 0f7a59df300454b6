/*
 * Reads the logbook of an 8400 drive through parameter communication, and can also clear it. Read
 * selects each line by writing its index to one code, reads the record bytes from another and
 * wraps them in LogbookItemDevice8400. New entries go into a LogbookDevice8400, and state, items
 * and progress are reported to the observer until a stop condition is met. The LXD error list and
 * LogBookSetting are fetched lazily from Device's description and cached, so Device must be set
 * before the first Read. Abort only sets a flag, which the read loop checks once per line.
 */
using System;
using Lanrovel.Model.ServiceDataUpload;
using Lanrovel.Strategies.ServiceDataUpload;
using Lanrovel.Engineering;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Device;
using Lanrovel.Model.Device;
using Unity;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.SystemFacade.Parameter;
using DorsaVo;
using System.Drawing;

namespace Lanrovel.StrategyLibrary.Device8400.Logbook
{
    [StrategyComponentAttribute]
    public class LogbookReaderDevice8400 : ILogbookStrategy, IDeviceStrategy
    {
        /// <summary>
        /// Stays set until the loop consumes it, so an Abort called before Read starts stops the
        /// next Read on its first pass.
        /// </summary>
        private bool abortPending;

        /// <summary>
        /// Kept across Read calls. SetState compares against it to avoid sending the same
        /// notification twice.
        /// </summary>
        private LogbookReaderState currentState;

        /// <summary>
        /// Guards AddItem on the logbook being built.
        /// </summary>
        private readonly object logbookLock = new object();

        private LogBookSetting logBookSetting;

        private LXDErrorList lxdErrorList;

        #region Properties

        [Dependency]
        public IParameterCommunication ParameterCommunication { get; set; }

        /// <summary>
        /// When nothing has been injected yet, calls SystemManager.InjectServices and then returns
        /// whatever that call set.
        /// </summary>
        [Dependency]
        public Lanrovel.Services.Device.ILxdDescriptionManager LxdDescriptionManager {
            get
            {
                if (default(ILxdDescriptionManager) == lxdDescriptionManager)
                {
                    SystemManager.InjectServices(this);
                }

                return lxdDescriptionManager;
            }
            set
            {
                lxdDescriptionManager = value;
            }
        }
        private ILxdDescriptionManager lxdDescriptionManager;

        /// <summary>
        /// Uses the same lazy injection fallback as LxdDescriptionManager.
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager {
            get
            {
                if (default(IParameterManager) == parameterManager)
                {
                    SystemManager.InjectServices(this);
                }

                return parameterManager;
            }
            set
            {
                parameterManager = value;
            }
        }
        private IParameterManager parameterManager;

        public IDevice Device { get; set; }
        #endregion

        #region Constructor

        public LogbookReaderDevice8400()
        {
        }

        #endregion Constructor

        #region ILogbookStrategy Members

        /// <summary>
        /// The loop ends on an abort, a failed read, an all-zero record (id and time both 0), or a
        /// record whose raw bytes equal the previous one. Each outcome sets its own state before
        /// the loop exits.
        /// </summary>
        public ILogbook Read(ILogbookReaderObserver subscriber)
        {
            uint dataLineNumber = 0x00;
            bool itemExist = false;

            LogbookDevice8400 logbookDevice8400 = new LogbookDevice8400();
            // Adds source/value columns for the first three trace slots only, in the same slot
            // order that LogbookItemDevice8400.Values uses. Building these headers already needs
            // Device, because they go through LogBookSetting.
            logbookDevice8400.AddLogbookColumns(new LogbookColumn(TraceItemSourceHeader(0), TraceItemSourceHeader(0)));
            logbookDevice8400.AddLogbookColumns(new LogbookColumn(TraceItemValueHeader(0), TraceItemValueHeader(0)));
            logbookDevice8400.AddLogbookColumns(new LogbookColumn(TraceItemSourceHeader(1), TraceItemSourceHeader(1)));
            logbookDevice8400.AddLogbookColumns(new LogbookColumn(TraceItemValueHeader(1), TraceItemValueHeader(1)));
            logbookDevice8400.AddLogbookColumns(new LogbookColumn(TraceItemSourceHeader(2), TraceItemSourceHeader(2)));
            logbookDevice8400.AddLogbookColumns(new LogbookColumn(TraceItemValueHeader(2), TraceItemValueHeader(2)));

            // Initialize is sent directly, not through SetState, so the observer always receives
            // it whatever currentState holds.
            subscriber.OnStateChanged(LogbookReaderState.Initialize, null, null);

            SetState(LogbookReaderState.Reading, subscriber);

            byte[] lastData = null;

            //Endlosschleife zum Lesen des Logbuchs
            while (currentState == LogbookReaderState.Reading) {

                if (abortPending) {
                    abortPending = false;
                    SetState(LogbookReaderState.Aborted, subscriber);
                    break;
                } else {
                    if (itemExist) {
                        itemExist = false;
                    }


                    //Jeden gefunden Datensatz lesen (maximal 400, dann ist Schluss - alle alten ueberschrieben)
                    LogbookItemDevice8400 recordData = ReadValue(dataLineNumber++);
                    if (recordData == null) {
                        SetState(LogbookReaderState.ReadFailed, subscriber);
                        break;
                    } else if ((recordData.ErrorId == 0) && (recordData.Time == 0)) {
                        SetState(LogbookReaderState.Completed, subscriber);
                        break;
                    } else if (recordData.EqualRawData(lastData)) {
                        SetState(LogbookReaderState.Completed, subscriber);
                        break;
                    } else {
                        lastData = recordData.RawData;
                    }

                    //Jeden gefunden Datensatz lesen (Anzahl der Datensätze ermittel)
                    if (logbookDevice8400.Contains(recordData)) {
                        itemExist = true;
                        continue;
                    } else {
                        // Add LogbookItem to Logbook
                        lock (logbookLock) {
                            logbookDevice8400.AddItem(recordData);
                        }
                    }

                    subscriber.OnItemRead(recordData);
                    // Progress is reported against a fixed total of 400 lines.
                    subscriber.OnProgressChanged(400, Convert.ToInt32(dataLineNumber));
                }
            }

            // The final report passes the number of lines read as both values, so the current
            // count equals the total.
            subscriber.OnProgressChanged(Convert.ToInt32(dataLineNumber), Convert.ToInt32(dataLineNumber));
            return logbookDevice8400;
        }

        /// <summary>
        /// Returns only the eight base columns, because the trace columns are added inside Read.
        /// </summary>
        public ReadOnlyCollection<LogbookColumn> LogbookColumns
        {
            get { return new LogbookDevice8400().Columns; }
        }

        public void Abort()
        {
            abortPending = true;
        }

        /// <summary>
        /// Returns null for any input.
        /// </summary>
        public ILogbookItem ConvertToLogbookItem(object data) {
            return null;
        }

        #endregion ILogbookStrategy Members


        #region Logbuch löschen

        public bool CanDeleteLogbook
        {
            get { return true; }
        }

        /// <summary>
        /// Writes 1 to the logbook reset code. Success gives true, and on an error the failing
        /// write result itself is returned.
        /// </summary>
        public IResult<bool> DeleteLogbook() {
            IResult<bool> ret = new Result<bool>(false, null);
            //SV Logb.Zeit.Reset
            IResult<ParameterId, bool> result = ParameterCommunication.WriteByte(Device, new CodeId(0x02, 0x15), 0x01);
            if (!result.HasError)
            {
                ret = new Result<bool>(true, null);
            }
            else
            {
                ret = result;
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// Built once from the LXD of the current Device and then reused, so a later change of
        /// Device does not rebuild it.
        /// </summary>
        private LogBookSetting LogBookSetting
        {
            get {
                if (null == logBookSetting)
                {
                    LXDDevice lxdDevice = LxdDescriptionManager.GetLxd(Device);
                    logBookSetting = new LogBookSetting(Device, lxdDevice, ParameterManager);
                }

                return logBookSetting;
            }
        }
        /// <summary>
        /// Cached in the same way as LogBookSetting, tied to the Device at first use.
        /// </summary>
        private LXDErrorList LxdErrorList
        {
            get {
                if (lxdErrorList == null)
                {
                    LXDDevice lxdDevice = LxdDescriptionManager.GetLxd(Device);

                    lxdErrorList = lxdDevice.ErrorList;
                }
                return lxdErrorList;
            }
        }

        #region · Work Methods ·
        /// <summary>
        /// Notifies only when the state really changes, and sends no text or image.
        /// </summary>
        private void SetState(LogbookReaderState value, ILogbookReaderObserver observer)
        {
            if (currentState != value)
            {
                currentState = value;
                observer.OnStateChanged(currentState, (string)null, (Image)null);
            }
        }

        private LogbookItemDevice8400 ReadValue(uint line)
        {
            try
            {
                IResult<ParameterId, bool> resultW = ParameterCommunication.WriteByte(Device, new CodeId(0xAB, 0x00), (byte)line);
                if (!resultW.HasError)
                {
                    IResult<ParameterId, byte[]> resultR = ParameterCommunication.ReadByteArray(Device, new CodeId(0xA7, 0x00));
                    if (!resultR.HasError)
                    {
                        byte[] buffer = resultR.ResultObject;
                        return new LogbookItemDevice8400(line, LxdErrorList, LogBookSetting, buffer);
                    }
                }
            }
            catch (NullReferenceException)
            {
                return null;
            }
            catch (Exception)
            {
                throw;
            }
            return null;
        }

        /// <summary>
        /// Maps a flat slot index to its type group. With groups Normed100×2 then Bool×1, n = 2
        /// skips the first group (i becomes 2) and gives the Bool header with number 1. An index
        /// beyond all groups gives ???, and an unknown data type uses ??? as its text.
        /// </summary>
        private string TraceItemValueHeader(int n)
        {
            if (LogBookSetting == null)
            {
                return "???";
            }

            int i = 0;
            int j = 0;
            foreach (TraceItemType type in LogBookSetting.TraceItemTypes)
            {
                if (n < i + type.Count)
                {
                    j = n - i;
                    string text = "";
                    switch (type.DataType)
                    {
                        case "Normed100":
                            text = Strings.TraceItemHeaderNormed100;
                            break;
                        case "Bool":
                            text = Strings.TraceItemHeaderBool;
                            break;
                        default:
                            text = "???";
                            break;
                    }
                    return string.Format(CultureSettings.RegionalSettings, "{0} {1}", text, (object)(j + 1));
                }
                i += type.Count;
            }
            return "???";
        }

        /// <summary>
        /// Puts the source header in front of the value header of the same slot.
        /// </summary>
        private string TraceItemSourceHeader(int n)
        {
            return Strings.TraceItemHeaderSource + " " + TraceItemValueHeader(n);
        }
        #endregion
    }
}
