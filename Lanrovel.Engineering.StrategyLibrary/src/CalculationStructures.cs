/*
 * Declares the sequential layouts that the i500, i700 and i900 motor commissioning pass to their
 * calculation libraries, one struct per device family. All fields are primitive and laid out in
 * declaration order. The order and type of every field therefore fix each byte offset the native
 * side reads, and reordering, retyping or inserting a field shifts every later offset.
 */
using System.Runtime.InteropServices;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// The values the i500 motor commissioning hands, by reference, to the calculation library
    /// Device.i500.Calculations.dll and reads back from it; each member's type is the one its prefix names.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CalculationStructureI500
    {
        /// <summary>
        /// Fields run from four-byte to one-byte members, so there is no interior padding. 19 uint
        /// (76 bytes), 14 two-byte (28) and 4 byte fields (4) give 108 bytes, a multiple of the
        /// four-byte alignment, so there is no trailing padding either.
        /// </summary>
        internal uint u32EmkKonstante;
        internal uint u32Hauptinduktivitaet;
        internal uint u32ImaxCtrlTn;
        internal uint u32ImaxCtrlVp;
        internal uint u32InennMot;
        internal uint u32InertiaLoad;
        internal uint u32InertiaMotor;
        internal uint u32MnennMot;
        internal uint u32Rotorwiderstand;
        internal uint u32SlvcTn;
        internal uint u32SlvcVp;
        internal uint u32Staenderwiderstand;
        internal uint u32Streuinduktivitaet;
        internal uint u32TNFieldweak;
        internal uint u32TnStromregler;
        internal uint u32VPField;
        internal uint u32VPFieldweak;
        internal uint u32VpDrehzahlregler;
        internal uint u32VpStromregler;
        /// <summary>
        /// The only signed field; it takes two bytes at offset 76, like the ushort fields after it.
        /// </summary>
        internal short s16OverridePointFieldWeak;
        internal ushort u16Bezugsfrequenz;
        internal ushort u16Bezugsspannung;
        internal ushort u16DrzFilterzeitkonst;
        internal ushort u16FlyingRestartTi;
        internal ushort u16Magnetisierungsstrom;
        internal ushort u16MotornennCosphi;
        internal ushort u16Motornenndrehzahl;
        internal ushort u16Motornennfrequenz;
        internal ushort u16Motornennleistung;
        internal ushort u16Motornennspannung;
        internal ushort u16TF_MVmeasure;
        internal ushort u16TNField;
        internal ushort u16TnDrehzahlregler;
        /// <summary>
        /// The byte fields fill offsets 104 to 107 and end the struct.
        /// </summary>
        internal byte u8AuswahlRegelung;
        internal byte u8Coupling;
        internal byte u8ZpMotor;
        internal byte u8minVoltageFixed;
    }

    /// <summary>
    /// The values the i700 motor commissioning hands, by reference, to the calculation library
    /// Device.i700.Calculations.dll and reads back from it; each member's type is the one its prefix names.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CalculationStructure
    {
        /// <summary>
        /// 21 uint (84 bytes), 21 ushort (42) and 4 byte fields (4) total 130 bytes. The four-byte
        /// alignment pads this to 132, so Marshal.SizeOf reports 132. These two leading fields push
        /// same-named fields to other offsets than in the i500 layout, e.g. u32EmkKonstante sits at
        /// 8 here but at 0 there.
        /// </summary>
        internal uint u32CurrCtrlGainHandMode;
        internal uint u32CurrCtrlResetTimeHandMode;
        internal uint u32EmkKonstante;
        internal uint u32Hauptinduktivitaet;
        internal uint u32ImaxCtrlTn;
        internal uint u32ImaxCtrlVp;
        internal uint u32IminCtrlTn;
        internal uint u32IminCtrlVp;
        internal uint u32InennMot;
        internal uint u32InertiaLoad;
        internal uint u32InertiaMotor;
        internal uint u32MnennMot;
        internal uint u32Rotorwiderstand;
        internal uint u32Staenderwiderstand;
        internal uint u32Streuinduktivitaet;
        internal uint u32TNFieldweak;
        internal uint u32TnStromregler;
        internal uint u32VPField;
        internal uint u32VPFieldweak;
        internal uint u32VpDrehzahlregler;
        internal uint u32VpStromregler;
        internal ushort u16Bezugsfrequenz;
        internal ushort u16Bezugsspannung;
        internal ushort u16DrzFilterzeitkonst;
        internal ushort u16DrzSollwFilter;
        internal ushort u16FlyingRestartTi;
        internal ushort u16Isolationsklasse;
        internal ushort u16Magnetisierungsstrom;
        internal ushort u16MotorTempFailLevel;
        internal ushort u16MotorTempWarnLevel;
        internal ushort u16MotornennCosphi;
        internal ushort u16Motornenndrehzahl;
        internal ushort u16Motornennfrequenz;
        internal ushort u16Motornennleistung;
        internal ushort u16Motornennspannung;
        internal ushort u16StrSollwFilter;
        internal ushort u16TFCoil;
        internal ushort u16TFLamination;
        internal ushort u16TF_MVmeasure;
        internal ushort u16TNField;
        internal ushort u16TdDrehzahlregler;
        internal ushort u16TnDrehzahlregler;
        /// <summary>
        /// The bytes occupy offsets 126 to 129; the two padding bytes after them belong to no
        /// field.
        /// </summary>
        internal byte u8AuswahlRegelung;
        internal byte u8Coupling;
        internal byte u8InfluenceCoil;
        internal byte u8RespSensorFail;
    }

    /// <summary>
    /// The values the i900 motor commissioning hands, by reference, to the calculation library
    /// Device.i900.Calculations.dll and reads back from it; each member's type is the one its prefix names.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CalculationStructureI900
    {
        /// <summary>
        /// 23 uint (92 bytes), 22 ushort (44) and 5 byte fields (5) total 141 bytes, which the
        /// four-byte alignment pads to 144.
        /// </summary>
        internal uint u32CurrCtrlGainHandMode;
        internal uint u32CurrCtrlResetTimeHandMode;
        internal uint u32EmkKonstante;
        internal uint u32EncStrichzahl1;
        internal uint u32Hauptinduktivitaet;
        internal uint u32ImaxCtrlTn;
        internal uint u32ImaxCtrlVp;
        internal uint u32IminCtrlTn;
        internal uint u32IminCtrlVp;
        internal uint u32InennMot;
        /// <summary>
        /// u32InertiaLoad1 and u32InertiaLoad2 take the place of the single u32InertiaLoad of the
        /// other layouts. Together with u32EncStrichzahl1 above, this moves later fields relative
        /// to the i700 struct.
        /// </summary>
        internal uint u32InertiaLoad1;
        internal uint u32InertiaLoad2;
        internal uint u32InertiaMotor;
        internal uint u32MnennMot;
        internal uint u32Rotorwiderstand;
        internal uint u32Staenderwiderstand;
        internal uint u32Streuinduktivitaet;
        internal uint u32TNFieldweak;
        internal uint u32TnStromregler;
        internal uint u32VPField;
        internal uint u32VPFieldweak;
        internal uint u32VpDrehzahlregler;
        internal uint u32VpStromregler;
        internal ushort u16Bezugsfrequenz;
        internal ushort u16Bezugsspannung;
        internal ushort u16DrzFilterzeitkonst;
        internal ushort u16DrzSollwFilter;
        internal ushort u16EigenFreq;
        internal ushort u16FlyingRestartTi;
        internal ushort u16Isolationsklasse;
        internal ushort u16Magnetisierungsstrom;
        internal ushort u16MotorTempFailLevel;
        internal ushort u16MotorTempWarnLevel;
        internal ushort u16MotornennCosphi;
        internal ushort u16Motornenndrehzahl;
        internal ushort u16Motornennfrequenz;
        internal ushort u16Motornennleistung;
        internal ushort u16Motornennspannung;
        internal ushort u16StrSollwFilter;
        internal ushort u16TFCoil;
        internal ushort u16TFLamination;
        internal ushort u16TF_MVmeasure;
        internal ushort u16TNField;
        internal ushort u16TdDrehzahlregler;
        internal ushort u16TnDrehzahlregler;
        internal byte u8AuswahlRegelung;
        internal byte u8Coupling;
        internal byte u8InfluenceCoil;
        /// <summary>
        /// The byte fields fill offsets 136 to 140, and the three bytes after them are padding.
        /// </summary>
        internal byte u8ModellVersionSlotA;
        internal byte u8RespSensorFail;
    }
}
