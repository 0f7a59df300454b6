/*
 * Builds a typed view of one encoder description document. It keeps the LXD document and the
 * package file it came from. At construction it walks the document's encoder data items once and
 * fills the interface, supply voltage, increments, absolute revolutions, Hiperface type id and
 * boot time properties. Items are matched by lowercased name and values are parsed with the
 * invariant culture. A value that is empty, "-" or fails to parse leaves its property at the
 * default: null for the interface and zero for numbers.
 */
namespace Lanrovel.Implementations.Encoder
{
    using global::Lanrovel.Model.Encoder;
    using DorsaVo;
    using System;
    using System.Globalization;
    using System.IO;

    internal class EncoderDescription : IEncoderDescription
    {
        /// <summary>
        /// Only the Name of this file is exposed, through DescriptionFileName.
        /// </summary>
        private readonly FileInfo descriptionFile;

        public EncoderDescription(LXD lxd, FileInfo descriptionFile)
        {
            this.descriptionFile = descriptionFile;
            // Lxd must be assigned before ReadLxdEncoder runs, because LxdEncoder reads through
            // Lxd.Encoder and would find no document if these lines were swapped.
            this.Lxd = lxd;
            this.ReadLxdEncoder();
        }

        public string DescriptionFileName => this.descriptionFile.Name;

        public string EncoderId => this.LxdEncoder.EncoderId;

        public LXD Lxd { get; private set; }

        public LXDEncoder LxdEncoder => this.Lxd.Encoder;

        /// <summary>
        /// Stays null when no interface item exists or its value is not one of the six recognised
        /// names; matching ignores case, so "ENDAT" becomes "EnDat".
        /// </summary>
        public string EncoderInterface { get; private set; }

        public double SupplyVoltage { get; private set; }

        public int Increments { get; private set; }

        public int AbsoluteRevolutions { get; private set; }

        public int HiperfaceTypeId { get; private set; }

        public int BootTime { get; private set; }

        private void ReadLxdEncoder()
        {
            // A document without an encoder section leaves every parsed property at its default.
            if (this.LxdEncoder == null)
            {
                return;
            }

            foreach (var dataItem in this.LxdEncoder.DataItems)
            {
                // A dash is treated like an empty value, so the default is kept.
                if (!string.IsNullOrEmpty(dataItem.Value) && dataItem.Value != "-")
                {
                    try
                    {
                        switch (dataItem.Name.ToLowerInvariant())
                        {
                            case "encoder interface":
                                switch (dataItem.Value.ToLowerInvariant())
                                {
                                    case "hiperface": this.EncoderInterface = "Hiperface"; break;
                                    case "sincos": this.EncoderInterface = "SinCos"; break;
                                    case "ttl": this.EncoderInterface = "TTL"; break;
                                    case "htl": this.EncoderInterface = "HTL"; break;
                                    case "endat": this.EncoderInterface = "EnDat"; break;
                                    case "ssi": this.EncoderInterface = "SSI"; break;
                                }

                                break;
                            // Invariant culture makes "5.0" parse as 5 whatever the machine locale
                            // is.
                            case "supply voltage": this.SupplyVoltage = Convert.ToDouble(dataItem.Value, CultureInfo.InvariantCulture); break;
                            // Integer items must be whole numbers: "2048" gives 2048, but "2048.5"
                            // throws a FormatException and the catch below keeps the earlier
                            // value; a later item with the same name overwrites an earlier one.
                            case "increments / revolution": this.Increments = Convert.ToInt32(dataItem.Value, CultureInfo.InvariantCulture); break;
                            case "absolute revolutions": this.AbsoluteRevolutions = Convert.ToInt32(dataItem.Value, CultureInfo.InvariantCulture); break;
                            case "hiperface type id": this.HiperfaceTypeId = Convert.ToInt32(dataItem.Value, CultureInfo.InvariantCulture); break;
                            case "boot time": this.BootTime = Convert.ToInt32(dataItem.Value, CultureInfo.InvariantCulture); break;
                        }
                    }
                    catch
                    {
                        // Not able to parse LXD.Encoder property. The default value is kept.
                    }
                }
            }
        }
    }
}
