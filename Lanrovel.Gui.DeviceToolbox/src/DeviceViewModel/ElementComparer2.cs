/*
 * Exposes ElementComparer's ordering as IComparer<Element>, so it can sort a List<Element>.
 */
using System.Collections;
using System.Collections.Generic;

namespace Lanrovel.Gui.DeviceToolbox.DeviceViewModel
{
    internal class ElementComparer2 : ElementComparer, IComparer<Element>
    {
        public int Compare(Element x, Element y)
        {
            return base.Compare(x, y);
        }
    }
}
