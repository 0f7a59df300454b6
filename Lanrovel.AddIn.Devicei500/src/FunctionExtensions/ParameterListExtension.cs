namespace Lanrovel.AddIn.Devicei500.FunctionExtensions
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Engineering;
    using global::Engineering.ComponentModel.FunctionStrategies;
    using Gui.CommonDialogs;
    using Gui.ParameterList;
    using Unity;
    using Model.Device;
    using Model.Parameter;
    using Services.Configuration;
    using Services.Parameter;
    using Strings = Lanrovel.AddIn.Devicei500.Strings;

    /// <summary>
    /// Extension Strategy implementation class for  for IParameterListExtension for i500
    /// </summary>
    public class ParameterListExtension : IParameterListExtension
    {
        /// <summary>
        ///  Gets or sets Context
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        /// Pass Parameter list controller to ParameterListForm
        /// </summary>
        /// <returns>returns Parameter list controller</returns>
        public IParameterListController GetParameterListController()
        {
            // Defaults to keypad view when no configuration service is available; the configured
            // value itself defaults to false when the key is absent.
            var isKeypadView = true;
            IConfiguration configuration = SystemManager.GetService<IConfiguration>();
            if (configuration != null)
            {
                isKeypadView = configuration.GetValue("KeypadView", false);
            }

            return new ParListController(isKeypadView);
        }

        /// <summary>
        /// Gets a value indicating whether parameter list should be shown with a tree menu.
        /// </summary>
        /// <value>
        /// if ParameterList needs NavigationTree <c>true</c>; otherwise <c>false</c>.
        /// </value>
        public bool HasTreeMenu => true;

        /// <summary>
        ///Get configuration instance
        /// </summary>
        [Dependency]
        public IConfiguration Configuration { get; set; }

        /// <summary>
        /// Gets whether for the device, a user-menu-configuration-dialog (for example, for favorites) can be shown.
        /// </summary>
        public bool HasUserMenuConfigurationDialog => true;

        /// <summary>
        /// Shows the dialog for editing the user menu configuration. I.e. the user menu/favorites.
        /// </summary>
        /// <param name="owner">The owner window</param>
        public void ShowUserMenuConfigurationDialog(IWin32Window owner)
        {
            // The context must be an IDevice; any other context throws an invalid cast here.
            IDevice device = (IDevice)this.Context;

            // A null result means the read failed, so the dialog is not shown and nothing is
            // written back.
            Dictionary<int, IParameter> favorites = ReadUserMenuConfig(device);
            if (favorites == null)
            {
                MessageBox.Show(owner, Strings.ErrorReadingFavorites, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            using (ParameterSelectionForm form = new ParameterSelectionForm())
            {
                // Allows up to 50 favourites, matching the 50 subindices of 0x261C read and
                // written below.
                form.Initialize(device, 50, null, Strings.Favorites);
                form.ParameterConfiguration = favorites;

                // Cancelling leaves the device untouched; only OK writes all 50 slots.
                if (form.ShowDialog(owner) != DialogResult.OK)
                {
                    return;
                }

                WriteUserMenuConfig(device, form.ParameterConfiguration);
            }
        }

        private static Dictionary<int, IParameter> ReadUserMenuConfig(IDevice device)
        {
            // Any failure during reading is reported as null, which the caller shows as a read
            // error.
            try
            {
                IIndexParameterManager parameterManager = SystemManager.GetService<IIndexParameterManager>();

                List<IParameter> parameters = new List<IParameter>(50);
                Dictionary<int, IParameter> configuration = new Dictionary<int, IParameter>();

                // Favourite slots are subindices 1 to 50 of 0x261C, read in one batch.
                for (int subIndex = 1; subIndex <= 50; ++subIndex)
                {
                    parameters.Add(parameterManager.GetIndexParameter(device, 0x261C, subIndex));
                }

                var parameterResults = parameterManager.Read(parameters);

                if (parameterResults == null)
                {
                    return null;
                }

                foreach (IParameterResult parameterResult in parameterResults)
                {
                    // A single failed slot discards the whole configuration rather than returning
                    // a partial one.
                    if (parameterResult.HasError)
                    {
                        return null;
                    }

                    int subIndex = ((IndexId)parameterResult.Parameter.Id).SubIndex;
                    // Each slot value packs the target as index in bits 16-31 and subindex in bits
                    // 8-15; for example 0x26150200 yields index 0x2615, subindex 2. Bits 0-7 are
                    // ignored.
                    uint data = (uint)parameterResult.ParameterValue.Value;

                    int index = Convert.ToInt32(data >> 16);
                    int targetSubIndex = Convert.ToInt32((data & 0x0000ff00) >> 8);

                    var parameter = parameterManager.GetIndexParameter(device, index, targetSubIndex);
                    // Add throws on a duplicate slot subindex, which the catch turns into null.
                    configuration.Add(subIndex, parameter);
                }

                return configuration;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static void WriteUserMenuConfig(
            IDevice device,
            Dictionary<int, IParameter> config)
        {
            // Write failures are reported to the user with an error message.
            try
            {
                IIndexParameterManager parameterManager = SystemManager.GetService<IIndexParameterManager>();

                List<IParameterValue> parameterValues = new List<IParameterValue>(32);

                // All 50 slots are written every time; slots without a configured parameter are
                // written as 0, which clears them.
                for (int subIndex = 1; subIndex <= 50; ++subIndex)
                {
                    var parameter = parameterManager.GetIndexParameter(device, 0x261C, subIndex);

                    uint data = 0;

                    if (config.TryGetValue(subIndex, out var confParameter))
                    {
                        var indexId = (IndexId)confParameter.Id;
                        // Index is masked to 16 bits and subindex to 8 bits before packing, the
                        // inverse of the unpacking on read; index 0x2615 subindex 2 packs to
                        // 0x26150200.
                        var index = Convert.ToUInt32(indexId.Index & 0xFFFF) << 16;
                        var targetSubIndex = Convert.ToUInt32(indexId.SubIndex & 0xFF) << 8;
                        data = index | targetSubIndex;
                    }

                    parameterValues.Add(parameterManager.CreateParameterValue(parameter, data, null));
                }

                foreach (IParameterResult writeResult in parameterManager.Write(parameterValues))
                {
                    if (writeResult.HasError)
                    {
                        throw new InvalidOperationException();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("The favorites could not be written to the device.", Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Gets the Favorites list controller.
        /// </summary>
        /// <returns>Parameter list controller.</returns>
        public IParameterListController GetFavoritesListController()
        {
            // Falls back to the service locator when Unity did not inject the property.
            if (this.Configuration == null)
            {
                this.Configuration = SystemManager.GetService<IConfiguration>();
            }

            return new FavoritesParListController(this.Configuration.GetValue("KeypadView", false));
        }

        /// <summary>
        ///Read what favorites are present on device . (Index 0x261C and subindex 1-8)
        /// </summary>
        /// <param name="device">Device interface</param>
        /// <returns>Parameter List </returns>
        public Dictionary<int, IParameter> ReadFavorites(IDevice device)
        {
            return ReadFavorites(device, 8);
        }

        /// <summary>
        ///Read what favorites are present on device . (Index 0x261C and subindex 1-50)
        /// </summary>
        /// <param name="device">Device interface</param>
        /// <returns>Parameter List </returns>
        public Dictionary<int, IParameter> ReadAllFavorites(IDevice device)
        {
            return ReadFavorites(device, 50);
        }

        /// <summary>
        /// Unlike ReadUserMenuConfig, failures here return an empty dictionary instead of null, so
        /// callers cannot tell an unset list from a read error.
        /// </summary>
        private Dictionary<int, IParameter> ReadFavorites(IDevice device, int favoriteCount)
        {
            try
            {
                IIndexParameterManager parameterManager = SystemManager.GetService<IIndexParameterManager>();

                List<IParameter> parameters = new List<IParameter>(favoriteCount);
                Dictionary<int, IParameter> favoriteDictionary = new Dictionary<int, IParameter>(favoriteCount);

                for (int subIndex = 1; subIndex <= favoriteCount; subIndex++)
                {
                    parameters.Add(parameterManager.GetIndexParameter(device, 0x261C, subIndex));
                }

                var parameterResults = parameterManager.Read(parameters);

                if (parameterResults == null)
                {
                    return null;
                }

                foreach (IParameterResult parameterResult in parameterResults)
                {
                    if (parameterResult.HasError)
                    {
                        // Favorites might not be set yet, return an empty dictionary which indicates favorites can be created
                        return new Dictionary<int, IParameter>();
                    }

                    int subIndex = ((IndexId)parameterResult.Parameter.Id).SubIndex;
                    uint data = (uint)parameterResult.ParameterValue.Value;

                    var index = Convert.ToInt32(data >> 16);
                    var targetSubIndex = Convert.ToInt32((data & 0x0000ff00) >> 8);

                    var parameter = parameterManager.GetIndexParameter(device, index, targetSubIndex);
                    favoriteDictionary.Add(subIndex, parameter);
                }

                return favoriteDictionary;
            }
            catch (Exception)
            {
                return new Dictionary<int, IParameter>();
            }
        }

        /// <summary>
        /// Write Favorite of given device
        /// </summary>
        /// <param name="device">Device interface</param>
        /// <param name="index">Favorite Index</param>
        /// <param name="subIndex">Favorite subindex</param>
        /// <param name="valueParameter">value to be Written </param>
        /// <returns> True if it writes successfully on the device.</returns>
        public bool WriteFavorites(IDevice device, int index, int subIndex, IParameter valueParameter)
        {
            // Writes one slot at the given index and subindex; a null valueParameter writes 0,
            // clearing that favourite.
            IIndexParameterManager parameterManager = SystemManager.GetService<IIndexParameterManager>();
            var paraOne = parameterManager.GetIndexParameter(device, index, subIndex);

            uint data = 0;
            if (valueParameter != null)
            {
                IndexId indexId = (IndexId)valueParameter.Id;
                var favorIndex = Convert.ToUInt32(indexId.Index & 0xFFFF) << 16;
                var favorSubIndex = Convert.ToUInt32(indexId.SubIndex & 0xFF) << 8;
                data = favorIndex | favorSubIndex;
            }

            var paraValue = parameterManager.CreateParameterValue(paraOne, data, null);
            var parameterValue = parameterManager.Write(paraValue);
            // Success requires both an error-free result and a non-null value returned by the
            // write.
            if (parameterValue != null && parameterValue.HasError == false)
            {
                return parameterValue.ParameterValue?.Value != null;
            }

            return false;
        }

        /// <summary>
        /// Gets a value indicating whether device supports additionally to the default parameter list the parameter list in keypad mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if parameter list can be shown in keypad mode; otherwise, <c>false</c>.
        /// </value>
        public bool IsSupportKeypad => true;
    }
}
