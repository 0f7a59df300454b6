using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.FunctionAndIo
{
    /// <summary>
    ///  Class which stores parameter and additional information for sorting the parameters.
    /// </summary>
    class ParameterSorting
    {
        /// <summary>
        ///  Parameter which is to be sorted.
        /// </summary>
        public IParameter Parameter
        {
            // Parameter stays null until assigned, and the setter accepts null, so code reading it
            // must handle null.
            get;
            set;
        }

        /// <summary>
        ///  Value which is written to the device to create the template for the 'sort-up' command.
        /// </summary>
        public int DeviceValue
        {
            // DeviceValue defaults to zero until set, and any int is accepted without a range
            // check.
            get;
            set;
        }
    }
}
