/*
 * Hands the shared base constructor the fixed values that register this winder tension entry: a
 * number, two text ids, an image resource and an empty integer list.
 */
using System.Collections.Generic;

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderTension
{
    public class InterfaceControl : Common.InterfaceControl
    {
        public InterfaceControl() 
        : base(20560, "PdIdTechnologyApplicationWinderTension", "PdIdWinderTensionSignalFlow", Resource.ic_ta_winder_100x100, new List<int>() { })
        {
        }
    }
}
