/*
 * Classifies a device description by comparing its Identity.EncodedType, and for i900 also its
 * ProductName, against fixed prefixes, ignoring case. Each check returns false for a null
 * description or an empty type string.
 */
using System;

using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using DorsaVo;
using Lanrovel.Services.Parameter;
using Unity;
using Lanrovel.Model.GciManager;
using Lanrovel.Services.GciManager;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Gui.ParameterToolbox;

namespace LoadIdentificationAddIn.Tools
{
    public static class DeviceCheck
    {
        /// <summary>
        /// Prüft ob ein Gerät ein 84-Topline Gerät ist
        /// </summary>
        /// <param name="description">Gerätebeschreibung</param>
        /// <returns></returns>
        public static bool Is8400TopLine(object description)
        {
            // The as cast yields null for an object that is not an IDeviceDescription, and reading
            // Identity then throws, so callers must pass a description or null.
            if (description == null)
                return false;
            string descriptionType = (description as IDeviceDescription).Identity.EncodedType;
            if (string.IsNullOrEmpty(descriptionType))
                return false;

            // Only the leading characters are compared, so any type code starting with this prefix
            // counts, whatever follows it.
            return descriptionType.StartsWith("E84AFGT", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Prüft ob ein Gerät ein 94-Highline Gerät ist
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        public static bool Is9400HighLine(object description)
        {
            if (description == null)
                return false;
            string descriptionType = (description as IDeviceDescription).Identity.EncodedType;
            if (string.IsNullOrEmpty(descriptionType))
                return false;

            return descriptionType.StartsWith("E94AFHB", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Prüft ob ein Gerät ein i700-Gerät ist
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        public static bool Isi700(object description)
        {
            if (description == null)
                return false;
            string descriptionType = (description as IDeviceDescription).Identity.EncodedType;
            if (string.IsNullOrEmpty(descriptionType))
                return false;

            // Because 69070002 also starts with this prefix, every device that Isi700DA accepts is
            // accepted here as well.
            return descriptionType.StartsWith("6907000", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Prüft ob ein Gerät ein i700DA-Gerät ist
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        public static bool Isi700DA(object description)
        {
            if (description == null)
                return false;
            string descriptionType = (description as IDeviceDescription).Identity.EncodedType;
            if (string.IsNullOrEmpty(descriptionType))
                return false;

            return descriptionType.StartsWith("69070002", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Prüft ob es sich bei dem Gerät um einen i900 Typ handelt
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        public static bool Isi900(object description)
        {
            if (description == null)
                return false;
            string descriptionType = (description as IDeviceDescription).Identity.EncodedType;
            string descriptionProduct = (description as IDeviceDescription).ProductName;
            if (string.IsNullOrEmpty(descriptionType))
                return false;
            // Both strings must be non-empty before any prefix test runs, so a device with a
            // matching type code but no product name still returns false.
            if (string.IsNullOrEmpty(descriptionProduct))
                return false;

            bool result = false;
            // The non-short-circuit | evaluates all three tests; the result is true if the product
            // name starts with i950 or i900, or the type code starts with the given prefix.
            result = descriptionProduct.StartsWith("i950", StringComparison.OrdinalIgnoreCase)
                       | descriptionProduct.StartsWith("i900", StringComparison.OrdinalIgnoreCase)
                       | descriptionType.StartsWith("1900#010000#0", StringComparison.OrdinalIgnoreCase);

            return result;
        }


       
    }
}
