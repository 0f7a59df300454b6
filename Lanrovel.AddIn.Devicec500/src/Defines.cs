using System.Collections.Generic;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.ParameterDialogs.Devicec500.Basic;
using Lanrovel.ParameterDialogs.Devicec500.Basic.SystemTime;
using Lanrovel.ParameterDialogs.Devicec500.Communication;

namespace Lanrovel.AddIn.Devicec500
{
    /// <summary>
    /// The c550's settings tree: the ids its dialogs (014) navigate by, under the names of this
    /// add-in's strings. The pages also link to PdIdProfinet and PdIdEngineeringPort, whose dialogs
    /// no part holds; the container does not navigate to an id it does not list.
    /// </summary>
    public class Defines
    {
        public const string PdIdBasicSetup = "PdIdBasicSetup";
        public const string PdIdSystemTime = "PdIdSystemTime";
        public const string PdIdCommunication = "PdIdCommunication";
        public const string PdIdFieldbusSlave = "PdIdFieldbusSlave";
        public const string PdIdEtherCatMaster = "PdIdEtherCatMaster";

        /// <summary>
        /// The basic setup with its system time, and the communication with its fieldbus slave and
        /// EtherCAT master.
        /// </summary>
        public IList<ParameterDialogDescription> SettingsOverview(IDevice device)
        {
            return new List<ParameterDialogDescription>
            {
                new ParameterDialogDescription(PdIdBasicSetup, Strings.PdIdBasicSetup, typeof(BasicControl), new[]
                {
                    new ParameterDialogDescription(PdIdSystemTime, Strings.PdIdSystemTime, typeof(SystemTimeControl)),
                }),
                new ParameterDialogDescription(PdIdCommunication, Strings.PdIdCommunication, typeof(CommunicationControl), new[]
                {
                    new ParameterDialogDescription(PdIdFieldbusSlave, Strings.PdIdFieldbusSlave, typeof(FieldbusSlaveControl)),
                    new ParameterDialogDescription(PdIdEtherCatMaster, Strings.PdIdEtherCatMaster, typeof(EtherCatMasterControl)),
                }),
            };
        }
    }
}
