/*
 * Tree node of a signal source menu: label text, the signal source addresses it holds, child
 * menus, and settable expanded and selected flags.
 */
using System.Collections.Generic;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Device
{
    public interface ISignalSourceMenu
    {
        string Text { get; }

        ICollection<IAddress> SignalSourceAddresses { get; }

        ICollection<ISignalSourceMenu> SubMenus { get; }

        bool IsExpanded { get; set; }

        bool IsSelected { get; set; }
    }
}
