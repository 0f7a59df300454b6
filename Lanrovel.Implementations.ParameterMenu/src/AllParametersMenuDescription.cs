/*
 * A menu node captioned with the parameter-list resource, at Index 0, that returns every parameter
 * the parameter manager reports for a device, ordered by parameter id.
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
    public class AllParametersMenuDescription : MenuDescriptionBase
    {
        public AllParametersMenuDescription(ReadOnlyCollection<IMenuDescription> subMenus) : base(subMenus)
        {
            Text = Resources.ParameterList;
            Index = 0;

            SystemManager.InjectServices(this);
        }

        [Dependency] 
        public IParameterManager ParameterManager { get; set; }

        internal override ICollection<IParameter> GetParameters(IDevice device)
        {
            var sorted = new SortedList<ParameterId, IParameter>();
            var parameters = ParameterManager.GetParameters(device);
            foreach (var parameter in parameters)
            {
                // SortedList.Add throws ArgumentException if two parameters share an Id.
                sorted.Add(parameter.Id, parameter);
            }

            return new List<IParameter>(sorted.Values);
        }
    }
}
