/*
 * Declares plain value structs and a window-type enum for the calculation code; the structs hold
 * only public fields, have no methods, and start with every field at zero.
 */
using System;
using LoadIdentificationAddIn.ContainerClasses;

namespace LoadIdentificationAddIn.Tools
{
    #region Structs

    public struct Kerbfilter
    {
        public Double Kerbfrequenz;
        public Double Kerbbreite;
        public Double Kerbtiefe;
    }

    public struct Koeffizienten
    {
        public Double A1;
        public Double A2;
        public Double A3;
        public Double A4;

        public Double B1;
        public Double B2;
        public Double B3;
        public Double B4;

        public Double D1;
        public Double D2;

        public Double DF1;
        public Double DF2;
    }

    public struct Hochlaufzeit
    {
        public Double Tges;
        public Double summe_h;
    }

    /// <summary>
    /// Keeps two maxima and two minima, each with a counter, a frequency and an amplitude field.
    /// </summary>
    public struct Resonanzstellen
    {
        public Int32 cnt_max1;
        public Int32 cnt_max2;
        public Int32 cnt_min1;
        public Int32 cnt_min2;

        public Double Freq_max1;
        public Double Freq_max2;
        public Double Freq_min1;
        public Double Freq_min2;

        public Double Ampl_max1;
        public Double Ampl_max2;
        public Double Ampl_min1;
        public Double Ampl_min2;
    }
    #endregion
    /// <summary>
    /// Lists four window functions by name, with Rectangle at 0 as the default value.
    /// </summary>
    public enum WindowTypes
    {
        Rectangle,
        Welch,
        VonHann,
        Bartlett
    }
}
