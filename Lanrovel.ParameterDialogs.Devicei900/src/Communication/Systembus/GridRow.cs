/*
 * Holds the data behind one grid row: a number, a node id, and four groups of settings (torque,
 * timestamp, TaSpecific1, TaSpecific2). Each group has a factory-setting flag, a parameter and a
 * parameter value. The two lookup methods map a grid column index to one group's parameter or
 * value. ParameterValueCell reads a GridRow from its owning row's Tag and calls both methods with
 * its own column index to set up its edit control.
 */
using System.Windows.Forms;

using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Communication.Systembus
{
    public class GridRow
    {
        public int Number
        {
            get;
            set;
        }

        public int NodeId
        {
            get;
            set;
        }

        public bool FactorySettingTorque
        {
            get;
            set;
        }

        public IParameter ParameterTorque
        {
            get;
            set;
        }

        public bool FactorySettingTimestamp
        {
            get;
            set;
        }

        public IParameter ParameterTimestamp
        {
            get;
            set;
        }

        public bool FactorySettingTaSpecific1
        {
            get;
            set;
        }

        public IParameter ParameterTaSpecific1
        {
            get;
            set;
        }

        public bool FactorySettingTaSpecific2
        {
            get;
            set;
        }

        public IParameter ParameterTaSpecific2
        {
            get;
            set;
        }

        public IParameterValue ParameterValueTorque
        {
            get;
            set;
        }

        public IParameterValue ParameterValueTimestamp
        {
            get;
            set;
        }

        public IParameterValue ParameterValueTaSpecific1
        {
            get;
            set;
        }

        public IParameterValue ParameterValueTaSpecific2
        {
            get;
            set;
        }

        /// <summary>
        /// Only the even column indices 2, 4, 6 and 8 are mapped, to torque, timestamp, TaSpecific1
        /// and TaSpecific2 in that order. Any other index returns null. For example, columnIndex 6
        /// gives ParameterTaSpecific1, while 5 or 0 gives null.
        /// </summary>
        public IParameter GetParameterByColumnIndex(int columnIndex)
        {
            IParameter parameter = null;
            switch (columnIndex)
            {
                case 2:
                    parameter = this.ParameterTorque;
                    break;

                case 4:
                    parameter = this.ParameterTimestamp;
                    break;

                case 6:
                    parameter = this.ParameterTaSpecific1;
                    break;

                case 8:
                    parameter = this.ParameterTaSpecific2;
                    break;
            }
            return parameter;
        }

        /// <summary>
        /// Uses the same index mapping as GetParameterByColumnIndex, so both switches must change
        /// together. Otherwise a cell would pair the parameter of one group with the value of
        /// another. Unmapped indices return null, and so does a mapped one whose property was never
        /// set.
        /// </summary>
        public IParameterValue GetParameterValueByColumnIndex(int columnIndex)
        {
            IParameterValue result = null;
            switch (columnIndex)
            {
                case 2:
                    result = this.ParameterValueTorque;
                    break;

                case 4:
                    result = this.ParameterValueTimestamp;
                    break;

                case 6:
                    result = this.ParameterValueTaSpecific1;
                    break;

                case 8:
                    result = this.ParameterValueTaSpecific2;
                    break;
            }
            return result;
        }
    }
}
