/*
 * Fieldbus kinds as bit flags, so a set combines by bitwise OR, for example CanOpen | Modbus gives
 * 3.
 */
using System;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs {
    [Flags]
    public enum FieldbusTypes {
        None = 0,
        CanOpen = 1,
        Modbus = 2,
        Profibus = 4,
        ProfiNet = 8,
        EtherCat = 16,
        EtherNetIp = 32,
        ModbusTcp = 64,
        PowerLink = 128,
        BacNet = 256,
        IoLink = 512,
        /// <summary>
        /// These aliases share their targets' values, so NoFieldbus equals None.
        /// </summary>
        NoFieldbus = None,
        ModbusTc = ModbusTcp,
        Powerlink = PowerLink
    };
}
