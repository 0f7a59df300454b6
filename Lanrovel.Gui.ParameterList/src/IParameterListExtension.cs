using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lanrovel.Gui.ParameterList
{
    /// <summary>
    /// Function strategy for a parameter list view. It hands out the controllers for the main grid
    /// and, when IsSupportKeypad is set, for a favourites grid with a keypad, and it reads and
    /// writes favourites on the device.
    /// </summary>
    public interface IParameterListExtension : IFunctionStrategy
    {
        /// <summary>
        /// Returns the parameter list controller.
        /// </summary>
        /// <returns>The parameter list controller.</returns>
        IParameterListController GetParameterListController();

        /// <summary>
        /// Returns true if the extension supports a tree menu
        /// </summary>
        bool HasTreeMenu { get;}

        /// <summary>
        /// Returns true whether the extension supports a user menu configuration dialog.
        /// </summary>
        bool HasUserMenuConfigurationDialog { get; }

        /// <summary>
        /// Shows the user menu configuration dialog.
        /// </summary>
        /// <param name="owner">The owner.</param>
        void ShowUserMenuConfigurationDialog(IWin32Window owner);

        /// <summary>
        /// Supporting favourite list with control keypad.
        /// </summary>
        bool IsSupportKeypad { get; }

        /// <summary>
        /// Returns the favorites list controller
        /// It contains user favorites parameters displayed with mini control keypad
        /// </summary>
        IParameterListController GetFavoritesListController();

        /// <summary>
        /// Reads the favorites from the control.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>Dictionary with index and parameter</returns>
        Dictionary<int, IParameter> ReadFavorites(IDevice device);

        /// <summary>
        /// Writes the favorites to the control.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="index">The index.</param>
        /// <param name="subIndex">The sub index.</param>
        /// <param name="valueParameter">The favorites value parameter.</param>
        bool WriteFavorites(IDevice device, int index, int subIndex, IParameter valueParameter);

        /// <summary>
        /// Reads the all favorites from the control.
        /// </summary>
		/// <param name="device">The device.</param>
        Dictionary<int, IParameter> ReadAllFavorites(IDevice device);
    }
}
