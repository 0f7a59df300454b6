/*
 * A favorites menu node without children that reads a fixed list of index entries from the device
 * and turns each read value into a reference to another index parameter. Each value packs the
 * target index in its upper 16 bits and the subindex in the byte below them.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ParameterMenu;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Unity;
using Lanrovel.Implementations.ParameterMenu.Properties;

namespace Lanrovel.Implementations.ParameterMenu
{
    public class IpsFavoritesMenuDescription : MenuDescriptionBase
    {
        public IpsFavoritesMenuDescription() : base(new ReadOnlyCollection<IMenuDescription>(Array.Empty<IMenuDescription>()))
        {
            Text = Resources.Favorites;
            Index = 0;

            SystemManager.InjectServices(this);
        }

        [Dependency]
        public IIndexParameterManager IndexParameterManager { get; set; }

        internal override ICollection<IParameter> GetParameters(IDevice device)
        {
            var result = new List<IParameter>(64);

            // Any exception stops the work, and the parameters resolved up to that point are
            // returned.
            try
            {
                // 1) read 9756/1..0x32
                var indexParameters = new List<IParameter>(64);
                // Subindices 1 through 0x32, 50 entries, are built first and then read together in
                // one Read call.
                for (var subIndex = 1; subIndex <= 0x32; subIndex++)
                {
                    indexParameters.Add(IndexParameterManager.GetIndexParameter(device, 9756, subIndex));
                }

                var indexParametersResults = IndexParameterManager.Read(indexParameters);
                if (indexParametersResults == null)
                {
                    return null;
                }

                // 2) get parameterindex 
                foreach (var readResult in indexParametersResults)
                {
                    // A single failed entry discards everything resolved so far and returns null.
                    if (readResult.HasError)
                    {
                        return null;
                    }

                    // Example: a raw value of 0x12345678 gives index 0x1234 and subindex 0x56; the
                    // low byte is not used.
                    var rawValue = (uint) readResult.ParameterValue.Value;
                    var index = Convert.ToInt32(rawValue >> 16);
                    var subIndex = Convert.ToInt32((rawValue & 0xFF00) >> 8);

                    var parameter = IndexParameterManager.GetIndexParameter(device, index, subIndex);
                    if (parameter != null)
                    {
                        result.Add(parameter);
                    }
                }
            }
            catch (Exception)
            { }

            return result;
        }
    }
}
