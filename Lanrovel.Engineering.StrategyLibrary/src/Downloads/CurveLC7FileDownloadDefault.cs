using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Strategies.CurveLC7FileTransfer;
using Lanrovel.Strategies.Device;
using Lanrovel.SystemFacade.CurveLC7FileTransfer;
using Lanrovel.SystemFacade.Parameter;
using Unity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Lanrovel.Engineering.StrategyLibrary.Downloads
{
    [StrategyComponent]
    public class CurveLC7FileDownloadDefault : ICurveLC7FileDownload, IDeviceStrategy
    {
        bool aborted = false;

        /// <summary>
        /// The file must hold exactly DataSize + 2 lines: the curve id on line 0, DataSize data
        /// values on lines 1..DataSize, and the checksum on the last line (index 1242).
        /// </summary>
        private const UInt32 DataSize = 1241;

        [Dependency]
        public IParameterCommunication ParameterCommunication { get; set; }
        public IDevice Device { get; set; }

        public bool HasCurveLC7FileDownload
        {
            get { return true; }
        }

        public bool DownloadCurveLC7File(string curveLC7File, ICurveLC7FileTransferNotification notification)
        {
            bool result = false;
            aborted = false;
            List<string> allLinesInCurveFile = new List<string>();
            try
            {
                // read all lines in C7- file in strings
                System.IO.StreamReader sr = new System.IO.StreamReader(curveLC7File, Encoding.ASCII);
                string s;
                while ((s = sr.ReadLine()) != null)
                {
                    allLinesInCurveFile.Add(s);
                }
                sr.Close();
            }
            catch (Exception)
            {
                // Error on opening file
                return false;
            }

            // check version
            if (allLinesInCurveFile.Count != DataSize + 2)
            {
                return false;
            }

            // first line contains the curve-id. read the expected curve id and check with the first line
            var curveId = ParameterCommunication.ReadUInt(Device, new CodeId(506, 1));
            if (curveId.HasError)
            {
                return false;
            }

            string firstLine = allLinesInCurveFile[0];
            UInt32 fileId = 0;
            // An empty or non-numeric first line fails the check, the same as an id mismatch.
            if (!string.IsNullOrEmpty(firstLine) && UInt32.TryParse(firstLine, out fileId) && curveId.ResultObject == fileId)
            {
                result = true;
            }
            if (!result)
            {
                return false;
            }

            // set register 505 = 0
            if (ParameterCommunication.WriteUInt(Device, new CodeId(505, 2), 0).HasError)
            {
                return false;
            }

            // write all lines sequentiell in register address 504
            for (int i = 1; i <= DataSize; i++)
            {
                // Abort only sets a flag, so the transfer stops before the next value is written.
                // Values already sent stay on the device, and no checksum is written.
                if (aborted)
                {
                    return false;
                }
                UInt32 val;
                if (UInt32.TryParse(allLinesInCurveFile[i], out val))
                {
                    if (ParameterCommunication.WriteUInt(Device, new CodeId(504, 2), val).HasError)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                // Progress runs from 1 to DataSize, so it reaches DataSize only after the last
                // data value has been written.
                notification.NotifyProgress(i, (int)DataSize, "");
            }

            // read checksum from file an write checksum in register 509
            UInt32 checksum;
            // If the checksum line does not parse as UInt32, nothing is written to register 509
            // and the method returns false.
            if ((UInt32.TryParse(allLinesInCurveFile[allLinesInCurveFile.Count - 1], out checksum)))
            {
                if (ParameterCommunication.WriteUInt(Device, new CodeId(509, 0), checksum).HasError)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Abort stops the running download; the flag is reset when the next download starts.
        /// </summary>
        public void Abort()
        {
            aborted = true;
        }
    }
}
