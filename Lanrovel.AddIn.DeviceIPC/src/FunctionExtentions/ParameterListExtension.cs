/*
 * Gives the parameter list a fixed set of answers for this device type: no tree menu, no user menu
 * configuration dialog, no keypad support, and favourites can be neither read nor written.
 */
namespace Lanrovel.AddIn.DeviceIPC.FunctionExtentions
{
    using global::Engineering.ComponentModel.FunctionStrategies;
    using Lanrovel.Gui.ParameterList;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Device;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class ParameterListExtension : IParameterListExtension
    {
        public object Context { get; set; }

        /// <summary>
        /// Null means no main list controller is offered here; only the favourites list gets one.
        /// </summary>
        public IParameterListController GetParameterListController()
        {
            return null;
        }
        public bool HasTreeMenu { get { return false; } }

        public bool HasUserMenuConfigurationDialog { get { return false; } }

        /// <summary>
        /// Does nothing, since HasUserMenuConfigurationDialog reports false and there is no dialog
        /// to show.
        /// </summary>
        public void ShowUserMenuConfigurationDialog(IWin32Window owner)
        {
            
        }

        public bool IsSupportKeypad { get{return false;} }


        public IParameterListController GetFavoritesListController()
        {
            // A new controller is made on every call.
            return new ParListController();
        }

        public Dictionary<int, IParameter> ReadFavorites(IDevice device)
        {
            return null;            // Code Lists does not support function "Read Favorites Chains"
        }

        public bool WriteFavorites(IDevice device, int index, int subIndex, IParameter valueParameter)
        {
            return false;           // Code Lists does not support function "Write Favorites Chains"
        }

        public Dictionary<int, IParameter> ReadAllFavorites(IDevice device)
        {
            return null;            // Code Lists does not support function "Read All Favorites Chains"
        }
    }
}
