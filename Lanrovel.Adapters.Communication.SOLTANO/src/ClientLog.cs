/*
 * Sends per-client log lines to a remote debug service, filtered by category bits that are read
 * once from an XML file under ProgramData when an instance is built. The constructor stores the
 * client handle and service proxy, then GetClientLogConfig fills the bit set and the four internal
 * self-references. Each of the three logging methods checks its bits and builds a line from the
 * caller's member, file and line, which the compiler fills in through caller-info attributes. It
 * then passes the line to the service, discarding any exception that call throws.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;

using Lanrovel.Adapters.Communication.SOLTANO.ServiceReference;
using Soltano.Logger.Contracts;

namespace Lanrovel.Adapters.Communication.SOLTANO
{
    public class ClientLog
    {
        private readonly ISoltanoServiceDebug serviceDebug;
        private readonly uint clientHandle;
        /// <summary>
        /// Category bits; starts with no bits set and is changed only through SetLogRelFlag while
        /// the config is read.
        /// </summary>
        private LogCat logRel;

        /// <summary>
        /// Each of these four is either this instance or null, decided once at the end of
        /// GetClientLogConfig; all four are null when the On bit is clear.
        /// </summary>
        internal ClientLog ROn     = null;
        internal ClientLog RStd    = null;
        internal ClientLog RNeop   = null;
        internal ClientLog RDbg    = null;

        public ClientLog(uint clientHndl, ISoltanoServiceDebug svcDebug)
        {
            serviceDebug = svcDebug;
            clientHandle = clientHndl;
            // The config is read only here, so edits to the file affect only instances created
            // afterwards.
            GetClientLogConfig();
        }

        internal void Error2ClientLog(string text,
                            [CallerMemberName] string method = "",
                            [CallerFilePath] string file = "",
                            [CallerLineNumber] int line = 0)
        {
            // Errors need the client-log domain bit and the On bit; no level bit is checked.
            if ((logRel & LogCat.DCliLog) != 0 && (logRel & LogCat.On) != 0)
            {
                // Keeps the text after the last backslash; with no backslash, LastIndexOf gives
                // -1, so the start index is 0 and the whole string stays.
                string shortFileName = file.Substring(file.LastIndexOf('\\')+1);
                string msg = clientHandle.ToString() + ": " 
                           + GetQualifiedMethodName(method, shortFileName)
                           + " - ERROR: " + text + " "
                           + ";" + shortFileName + "-" + line;

                ClientLogRequest req = new ClientLogRequest { Txt = msg };
                // A failed service call is dropped, so the caller never sees logging errors from
                // this call.
                try
                {
                    serviceDebug.ClientLog(req);
                }
                catch(Exception)
                {
                }
            }
        }

        internal void Message2ClientLog(string text,
                                [CallerMemberName] string method = "",
                                [CallerFilePath] string file = "",
                                [CallerLineNumber] int line = 0)
        {
            // Needs the domain bit and the standard level bit; the On bit is not checked here.
            if ((logRel & LogCat.DCliLog) != 0 && (logRel & LogCat.LStd) != 0)
            {
                string shortFileName = file.Substring(file.LastIndexOf('\\')+1);
                string msg = clientHandle.ToString() + ": " 
                           + GetQualifiedMethodName(method, shortFileName) + " - " + text + " "
                           + ";" + shortFileName + "-" + line;

                ClientLogRequest req = new ClientLogRequest { Txt = msg };
                try
                {
                    serviceDebug.ClientLog(req);
                }
                catch(Exception)
                {
                }
            }
        }

        internal void Debug2ClientLog(string text,
                            [CallerMemberName] string method = "",
                            [CallerFilePath] string file = "",
                            [CallerLineNumber] int line = 0)
        {
            // Needs the domain bit and the debug level bit; the On bit is not checked here.
            if ((logRel & LogCat.DCliLog) != 0 && (logRel & LogCat.LDbg) != 0)
            {
                string shortFileName = file.Substring(file.LastIndexOf('\\')+1);
                string msg = clientHandle.ToString() + ": " 
                           + GetQualifiedMethodName(method, shortFileName)
                           + " - " + text + " "
                           + ";" + shortFileName + "-" + line;

                ClientLogRequest req = new ClientLogRequest { Txt = msg };
                try
                {
                    serviceDebug.ClientLog(req);
                }
                catch(Exception)
                {
                }
            }
        }

        /// <summary>
        /// Builds "Type.Method" from the file name, e.g. "Soltano.Foo.cs" and "Run" give "Foo.Run".
        /// </summary>
        private static string GetQualifiedMethodName(string methodName, string shortFileName)
        {
              // Removes the extension first: "Soltano.Foo.cs" becomes "Soltano.Foo" before the
              // next step cuts it to "Foo".
              string typeName = shortFileName.Substring(0, shortFileName.LastIndexOf('.'));

              // the type name may be namespace qualified so make sure we strip that
              // off as well.
              int lastIndexOfPeriod = typeName.LastIndexOf('.');
              if (-1 != lastIndexOfPeriod)
              {
                     typeName = typeName.Substring(lastIndexOfPeriod + 1);
              }

              return typeName + "." + methodName; 
        }

        /*LogConfig*/

        private void GetClientLogConfig()
        {
            // The leading backslash lets the constant be appended directly to the ProgramData
            // folder path.
            const string CLIENTLOGCONFIGFPATH = @"\Lanrovel\Communication\Soltano\LogCtrl.xml";         
            // Any failure, such as a missing file, is swallowed; bits set before it remain, so a
            // missing file leaves logRel at zero and every logging method stays silent.
            try
            {
                // If ProgramData is unset, the null concatenates as an empty string, leaving only
                // the root-relative path.
                string filepath = Environment.GetEnvironmentVariable("ProgramData")
                                + CLIENTLOGCONFIGFPATH;

                var configReader = XmlReader.Create(filepath);
                // MoveToContent stops on the root element and the first Read moves past it, so the
                // root itself is never matched by the switch.
                configReader.MoveToContent();

                while (configReader.Read())
                {
                    // Attributes are looked up only on element nodes, where GetAttribute reads the
                    // current element's attributes.
                    if (configReader.NodeType != XmlNodeType.Element) continue;

                    switch (configReader.Name)
                    {
                        case "Enable":
                            SetLogRelFlag(configReader, "Enable", LogCat.On);
                            break;

                        // One Levels element carries all three level attributes, and each missing
                        // attribute clears its bit.
                        case "Levels":
                            SetLogRelFlag(configReader, "Standard", LogCat.LStd);
                            SetLogRelFlag(configReader, "NoErrOp", LogCat.LNeop);
                            SetLogRelFlag(configReader, "Debug", LogCat.LDbg);
                            break;

                        case "DomainCategories":
                            SetLogRelFlag(configReader, "Soltano.ClientLog", LogCat.DCliLog);
                            break;

                        default:
                            break;

                    }
                }
                configReader.Close();
            }
            catch(Exception) { }

            // Only the On bit decides whether ROn is set; with it clear, every reference is reset
            // to null.
            if ((logRel & LogCat.On) != 0)
            {
                ROn = this;
                if ((logRel & LogCat.On)!= LogCat.LStd)
                {
                    RStd = this;
                    if ((logRel & LogCat.On) != LogCat.LNeop)
                    {
                        RNeop = this;
                        if ((logRel & LogCat.On) != LogCat.LDbg) RDbg = this;
                        else  RDbg = null;
                    }
                    else
                    {
                        RNeop = null;
                        RDbg  = null;
                    }
                }
                else
                {
                    RNeop = null;
                    RDbg  = null;
                    RStd  = null;
                }
            }
            else
            {
                RNeop = null;
                RDbg  = null;
                RStd  = null;
                ROn   = null;
            }
        }

        private void SetLogRelFlag(XmlReader reader, string attrName, LogCat cat)
        {
            string attrVal = reader.GetAttribute(attrName);
            // A missing or empty attribute, or "0", clears the bit; any other value, e.g. "1" or
            // "yes", sets it, so if an element repeats, the last one read wins.
            if (string.IsNullOrEmpty(attrVal) || attrVal == "0") logRel &= ~cat;
            else                                                 logRel |= cat;
        }

    }
}
