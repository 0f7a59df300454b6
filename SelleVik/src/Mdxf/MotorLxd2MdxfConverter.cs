/*
 * Turns the motor description in an LXD object into an XmlDocument in MDXF form, and offers static
 * checks a caller can run before converting. Convert creates the root element and calls
 * CreateMotor. CreateMotor adds the Motor element with its UserPackageId attribute, then the
 * identity block, then a fixed sequence of property groups. Each group looks up named partitions
 * in the motor data set and copies named items through CreateProperty or CreateNumericProperty.
 * These skip absent items and normalise numbers through GetNumericValue. All members are static
 * and share no state; the only write back into the input LXD is the t2 adjustment in the
 * utilization group.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using DorsaVo;
using DorsaVo.Common;

namespace SelleVik.Mdxf
{
    /// <summary>
    /// Creates MDXF motor description out of LXD.
    /// </summary>
    public class MotorLxd2MdxfConverter
    {
        #region Constants

        /// <summary>
        /// Used twice: as the key looked up among the motor's properties and as the name of the
        /// attribute written on the Motor element.
        /// </summary>
        private const string UserPackageId = "UserPackageId";

        /// <summary>
        /// Together with the category below, forms the single compatibility entry that
        /// SupportedLxdCompatibilityEntries accepts. Any other category/name pair makes
        /// ContainsUnknownCompatibilityEntries report true.
        /// </summary>
        private const string MotorsWithUserPackageIdInstallStrategySupported = "MotorsWithUserPackageIdInstallStrategySupported";

        private const string CompatibilityCategoryRequest = "Request";

        #endregion

        /// <summary>
        /// Validated whether specified description data can be converted into MDXF file.
        /// </summary>
        /// <param name="lxd">A reference to LXD description file.</param>
        /// <returns><c>true</c> if specified description data can be converted into MDXF file otherwise <c>false</c>.</returns>
        public static bool IsMotorDescription(LXD lxd)
        {
            if (lxd == null)
            {
                throw new ArgumentNullException("lxd");
            }

            // The answer comes entirely from the LXD's own IsMotorDocument flag; no motor content
            // is inspected here.
            return lxd.IsMotorDocument;
        }

        /// <summary>
        /// Test of existence of User Package Id property value.
        /// </summary>
        /// <param name="lxd">A reference to the LXD document to be tested.</param>
        /// <returns><c>true</c> if specified motor description is 'User motor' without 'User Package Id' property value or does not have motor identity at all. Otherwive <c>false</c>.</returns>
        public static bool MissingUserPackageId(LXD lxd)
        {
            if (lxd == null)
            {
                throw new ArgumentNullException("lxd");
            }

            // A missing motor or identity counts as missing the id, so callers treat such
            // documents like an unnamed user motor.
            if (lxd.Motor?.MotorIdentity == null)
            {
                return true;
            }

            // Non-user motors never need the property, because CreateMotor derives their id from
            // the LXD file name instead.
            if (!lxd.Motor.MotorIdentity.UserMotor)
            {
                return false;
            }

            // Null and empty both count as missing, the same test CreateMotor applies before it
            // falls back to the composed vendor/family/name id.
            return string.IsNullOrEmpty(lxd.Motor.GetPropertyValue(UserPackageId));
        }

        /// <summary>
        /// Indicate weather specified motor description is incomplete.
        /// </summary>
        /// <param name="lxd">A reference to the LXD document to be tested.</param>
        /// <returns><c>false</c> if specified motor description has correct motor identity and if user description is complete according to the LXD content. Otherwive <c>true</c>.</returns>
        /// <remarks>
        /// MDXF user motor is by default incomplete due to missing of the motor characteristics (curves).
        /// Therefore we consider only LXD const data set which indicate that the motor data have been inserted manually.
        /// </remarks>
        public static bool IsInComplete(LXD lxd)
        {
            if (lxd == null)
            {
                throw new ArgumentNullException("lxd");
            }

            // Without an identity, the description is always reported incomplete.
            if (lxd.Motor?.MotorIdentity == null)
            {
                return true;
            }

            // Only user motors can be reported incomplete through the InComplete flag. A non-user
            // motor that has an identity returns false whatever the flag holds.
            return lxd.Motor.MotorIdentity.UserMotor && lxd.Motor.InComplete;
        }

        /// <summary>
        /// Tests whether compatibility parameters occurs in the LXD which are unknown to old engineering tool.
        /// </summary>
        /// <param name="lxd">A reference to the LXD document to be tested</param>
        /// <returns><c>true</c> if specified LXD data set contains unsupported compatibility requirements otherwise <c>false</c>.</returns>
        /// <remarks>
        /// In case of unsupported compatibility requirements the motor can't be written into the target engineering tool in binary format but only as XML structure.
        /// </remarks>
        public static bool ContainsUnknownCompatibilityEntries(LXD lxd)
        {
            // Unlike the other checks, this one also throws ArgumentNullException for a non-null
            // LXD whose Motor is null.
            if (lxd?.Motor == null)
            {
                throw new ArgumentNullException("lxd");
            }

            // An absent or empty compatibility section means there is nothing unknown.
            if (lxd.Motor.Compatibility == null || lxd.Motor.Compatibility.Entries.Count == 0)
            {
                return false;
            }

            foreach (LXDCompatibilityEntry entry in lxd.Motor.Compatibility.Entries)
            {
                // The first entry that does not match the supported pair ends the scan. For
                // example, entries (Request, MotorsWithUserPackageIdInstallStrategySupported) and
                // (Request, X) return true on the second entry. An entry with a null category or
                // name never matches, so it counts as unknown.
                if (!LxdCompatibilityEntryIsSupported(entry.Category, entry.Name))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Converts a specified LXD into MDXF document.
        /// </summary>
        /// <param name="lxd">A reference to LXD description file which should be converted into MDXF document.</param>
        /// <returns>The MDXF document which represents the specified LXD description.</returns>
        public static XmlDocument Convert(LXD lxd)
        {
            // Both identity and data set are required, because CreateMotor and every group builder
            // dereference them without further checks. A non-null LXD lacking either still gets
            // ArgumentNullException.
            if (lxd?.Motor?.MotorIdentity == null || lxd.Motor?.MotorDataSet == null)
            {
                throw new ArgumentNullException("lxd");
            }

            XmlDocument xmlDocument = new XmlDocument();

            XmlElement mdxfElement = xmlDocument.CreateElement("MotorDataExchangeFormat");
            xmlDocument.AppendChild(mdxfElement);

            // The schema version is fixed. The element and attribute names written from here on
            // make up the output format, so renaming any of them changes the MDXF content.
            XmlAttribute schemaVersionAttribute = xmlDocument.CreateAttribute("SchemaVersion");
            schemaVersionAttribute.Value = "1.0";
            mdxfElement.Attributes.Append(schemaVersionAttribute);

            CreateMotor(xmlDocument, mdxfElement, lxd);

            return xmlDocument;
        }

        /// <summary>
        /// Matching is exact and case-sensitive on both parts, because string.Equals compares
        /// ordinally.
        /// </summary>
        private static bool LxdCompatibilityEntryIsSupported(string category, string name)
        {
            return SupportedLxdCompatibilityEntries.Any(supported => supported.Item1.Equals(category) && supported.Item2.Equals(name));
        }

        /// <summary>
        /// A new list is built on each access. It holds one pair, so
        /// LxdCompatibilityEntryIsSupported accepts only that category/name combination.
        /// </summary>
        private static IList<Tuple<string, string>> SupportedLxdCompatibilityEntries => new List<Tuple<string, string>> { new Tuple<string, string>(CompatibilityCategoryRequest, MotorsWithUserPackageIdInstallStrategySupported) };

        private static void CreateMotor(XmlDocument xmlDocument, XmlNode xmlParent, LXD lxd)
        {
            XmlElement motorElement = xmlDocument.CreateElement("Motor");
            xmlParent.AppendChild(motorElement);

            // The attribute is attached empty first. Whichever branch below applies fills in its
            // value, and the length cap is applied afterwards.
            XmlAttribute userPackageIdAttribute = xmlDocument.CreateAttribute(UserPackageId);
            motorElement.Attributes.Append(userPackageIdAttribute);

            if (lxd.Motor.MotorIdentity.UserMotor)
            {
                LXDProperty userPackageIdProperty = lxd.Motor.GetProperty(UserPackageId);

                // A property that is present but empty falls through to the composed id, the same
                // rule MissingUserPackageId uses to report a missing id.
                if (userPackageIdProperty != null && !string.IsNullOrEmpty(userPackageIdProperty.Value))
                {
                    userPackageIdAttribute.Value = userPackageIdProperty.Value;
                }
                else
                {
                    // Composed as vendor_family_name: vendor "V", family "F" and name "N" give
                    // "V_F_N". The parts are used untrimmed here, unlike in CreateMotorIdentity.
                    userPackageIdAttribute.Value = $"{lxd.Motor.MotorIdentity.VendorName}_{lxd.Motor.MotorIdentity.ProductFamily}_{lxd.Motor.MotorIdentity.ProductName}";
                }
            }
            else
            {
                // For non-user motors, the id is the LXD file name without folder or extension, so
                // "dir/m1.lxd" gives "m1". GetFileNameWithoutExtension returns null only for a
                // null file name, which throws here.
                userPackageIdAttribute.Value = Path.GetFileNameWithoutExtension(lxd.FileName) ?? throw new InvalidOperationException();
            }

            // Whichever branch produced it, the id is cut to its first 128 characters; shorter ids
            // are kept as they are.
            if (128 < userPackageIdAttribute.Value.Length)
            {
                userPackageIdAttribute.Value = userPackageIdAttribute.Value.Substring(0, 128);
            }

            // These calls run in a fixed order and each appends to the Motor element, so this
            // order is the order of child elements in the output.
            CreateMotorIdentity(xmlDocument, motorElement, lxd);

            CreatePropertyGroupCommonData(xmlDocument, lxd, motorElement);
            CreatePropertyGroupEquivalentCircuit(xmlDocument, lxd, motorElement);
            CreatePropertyGroupSaturationLss(xmlDocument, lxd, motorElement);
            CreatePropertyGroupSaturationLh(xmlDocument, lxd, motorElement);
            CreatePropertyGroupMotorUtilization(xmlDocument, lxd, motorElement);
            CreatePropertyGroupMotorTemperatureMonitoring(xmlDocument, lxd, motorElement);
            CreatePropertyGroupBehaviorOfMagnets(xmlDocument, lxd, motorElement);
        }

        private static void CreateMotorIdentity(XmlDocument xmlDocument, XmlNode xmlParent, LXD lxd)
        {
            XmlElement motorIdentityElement = xmlDocument.CreateElement("MotorIdentity");
            xmlParent.AppendChild(motorIdentityElement);

            XmlElement motorNameElement = xmlDocument.CreateElement("MotorName");
            // Each identity field is trimmed and then cut to 25 characters, so a 30-character
            // product name keeps only its first 25 characters.
            string productName = lxd.Motor.MotorIdentity.ProductName.Trim();
            if (productName.Length > 25)
            {
                productName = productName.Substring(0, 25);
            }

            // The text goes into a CDATA section, so characters such as & or < are written
            // literally rather than escaped as entities.
            motorNameElement.AppendChild(xmlDocument.CreateCDataSection(productName));
            motorIdentityElement.AppendChild(motorNameElement);

            XmlElement motorFamilyElement = xmlDocument.CreateElement("MotorFamily");
            string productFamily = lxd.Motor.MotorIdentity.ProductFamily.Trim();
            if (productFamily.Length > 25)
            {
                productFamily = productFamily.Substring(0, 25);
            }

            motorFamilyElement.AppendChild(xmlDocument.CreateCDataSection(productFamily));
            motorIdentityElement.AppendChild(motorFamilyElement);

            XmlElement manufacturerElement = xmlDocument.CreateElement("Manufacturer");
            string vendorName = lxd.Motor.MotorIdentity.VendorName.Trim();
            if (vendorName.Length > 25)
            {
                vendorName = vendorName.Substring(0, 25);
            }

            // The vendor is trimmed and upper-cased, then compared with one fixed name, so any
            // letter case of that name is replaced by a generic manufacturer label. The
            // 25-character cut happens first, so the comparison sees only the shortened name.
            if (vendorName.ToUpperInvariant().Trim().Equals("LANROVEL"))
            {
                vendorName = "Manufacturer company";
            }

            manufacturerElement.AppendChild(xmlDocument.CreateCDataSection(vendorName));
            motorIdentityElement.AppendChild(manufacturerElement);
        }

        private static void CreatePropertyGroupCommonData(XmlDocument xmlDocument, LXD lxd, XmlNode xmlParent)
        {
            // This group element is always appended, even when neither partition exists and it
            // stays empty. The later groups remove themselves when empty.
            XmlElement propertyGroupElement = xmlDocument.CreateElement("PropertyGroup_CommonData");
            xmlParent.AppendChild(propertyGroupElement);

            // Partitions and items are looked up by their names exactly as they appear in the LXD.
            // A missing partition yields null, and its properties are simply not written.
            LXDMDSPartition commonDataPartition = lxd.Motor.MotorDataSet.GetPartition("Allgemeine Daten");
            LXDMDSPartition additionalMotorDataPartition = lxd.Motor.MotorDataSet.GetPartition("Zusätzliche Motordaten");

            LXDMotorDataItem motorTypeItem = additionalMotorDataPartition?.GetItem("Motor Type");
            if (motorTypeItem != null && !string.IsNullOrEmpty(motorTypeItem.Value))
            {
                string motorType;

                // Only the two servo codes get specific labels. Any other non-empty value,
                // including an unknown code, maps to the three-phase AC label.
                switch (motorTypeItem.Value)
                {
                    case "Servo-SM":
                        motorType = "Synchronous servo motor";
                        break;

                    case "Servo-ASM":
                        motorType = "Asynchronous servo motor";
                        break;

                    default:
                        motorType = "Three-phase AC motor";
                        break;
                }

                if (!string.IsNullOrEmpty(motorType))
                {
                    CreateProperty(xmlDocument, "MotorType", motorType, propertyGroupElement);
                }
            }

            if (commonDataPartition != null)
            {
                // The integer argument is the number of fraction digits passed to GetNumericValue.
                // RatedPower "1.234" is rounded to two digits, giving 1.23. RatedSpeed "1500.9" is
                // cut to "1500", truncated rather than rounded. Parsing and formatting both use
                // LXD.CiEnUs.
                CreateNumericProperty(xmlDocument, "RatedPower", 2, commonDataPartition.GetItem("PN"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "RatedSpeed", 0, commonDataPartition.GetItem("nN"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "RatedCurrent", 3, commonDataPartition.GetItem("IN"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "RatedFrequency", 1, commonDataPartition.GetItem("fN"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "RatedVoltage", 0, commonDataPartition.GetItem("UN"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "RatedCosinePhi", 2, commonDataPartition.GetItem("cos phi"), propertyGroupElement);
            }

            if (additionalMotorDataPartition != null)
            {
                // RatedTorque comes from the other partition but must sit between the common-data
                // items. That is why the common-data checks are split in two: the order of calls
                // fixes the element order.
                CreateNumericProperty(xmlDocument, "RatedTorque", 3, additionalMotorDataPartition.GetItem("MN"), propertyGroupElement);
            }

            if (commonDataPartition != null)
            {
                CreateNumericProperty(xmlDocument, "MomentOfInertia", 2, commonDataPartition.GetItem("J"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "UltimateMotorCurrent", 1, commonDataPartition.GetItem("Imax"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "UltimateMotorSpeed", 0, commonDataPartition.GetItem("nmax"), propertyGroupElement);
            }

            if (additionalMotorDataPartition != null)
            {
                // The insulation class is copied as plain text, with no numeric normalisation.
                CreateProperty(xmlDocument, "InsulationClass", additionalMotorDataPartition.GetItem("Iso.Cl."), propertyGroupElement);
            }
        }

        private static void CreatePropertyGroupEquivalentCircuit(XmlDocument xmlDocument, LXD lxd, XmlNode xmlParent)
        {
            // Like the common-data group, this group is kept even when it ends up empty.
            XmlElement propertyGroupElement = xmlDocument.CreateElement("PropertyGroup_EquivalentCircuit");
            xmlParent.AppendChild(propertyGroupElement);

            LXDMDSPartition commonDataPartition = lxd.Motor.MotorDataSet.GetPartition("Allgemeine Daten");
            LXDMDSPartition additionalMotorDataPartition = lxd.Motor.MotorDataSet.GetPartition("Zusätzliche Motordaten");

            // Schaltung:
            if (commonDataPartition != null)
            {
                LXDMotorDataItem circuitItem = commonDataPartition.GetItem("Schaltung");
                if (circuitItem != null && !string.IsNullOrEmpty(circuitItem.Value))
                {
                    string circuit = string.Empty;

                    // Only the two recognised circuit values produce a Circuit element. Any other
                    // value leaves circuit empty, and nothing is written.
                    switch (circuitItem.Value)
                    {
                        case "Stern":
                            circuit = "Star";
                            break;

                        case "Dreieck":
                            circuit = "Delta";
                            break;
                    }

                    if (!string.IsNullOrEmpty(circuit))
                    {
                        CreateProperty(xmlDocument, "Circuit", circuit, propertyGroupElement);
                    }
                }
            }

            LXDMDSPartition singleStrandedEquivalentCircuitPartition = lxd.Motor.MotorDataSet.GetPartition("Einsträngiges Ersatzschaltbild");
            if (singleStrandedEquivalentCircuitPartition != null)
            {
                // Item names must match the LXD keys character for character, including the primed
                // and µ-bearing names.
                CreateNumericProperty(xmlDocument, "StatorResistance", 4, singleStrandedEquivalentCircuitPartition.GetItem("Rs (Strang)"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "StatorLeakageInductance", 3, singleStrandedEquivalentCircuitPartition.GetItem("L1s"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "MutualInductance", 1, singleStrandedEquivalentCircuitPartition.GetItem("Lh"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "RotorResistance", 4, singleStrandedEquivalentCircuitPartition.GetItem("R2' (Strang)"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "MagnetisingCurrent", 2, singleStrandedEquivalentCircuitPartition.GetItem("IµN (Strang)"), propertyGroupElement);
            }

            if (additionalMotorDataPartition != null)
            {
                // The EMF constant sits between the strand values and the absolute inductances, so
                // the partition checks alternate to keep the element order.
                CreateNumericProperty(xmlDocument, "EmfConstant", 1, additionalMotorDataPartition.GetItem("KELL,20°C"), propertyGroupElement);
            }

            if (singleStrandedEquivalentCircuitPartition != null)
            {
                CreateNumericProperty(xmlDocument, "LdAbsolut", 3, singleStrandedEquivalentCircuitPartition.GetItem("Ld (absolut)"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "LqAbsolut", 3, singleStrandedEquivalentCircuitPartition.GetItem("Lq (absolut)"), propertyGroupElement);
            }
        }

        private static void CreatePropertyGroupSaturationLss(XmlDocument xmlDocument, LXD lxd, XmlNode xmlParent)
        {
            // The Lss group is written only when its partition exists. It is removed again below
            // if none of its seventeen items had a value.
            LXDMDSPartition saturationLssPartition = lxd.Motor.MotorDataSet.GetPartition("Lss-Sättigungskennlinie");
            if (saturationLssPartition == null)
            {
                return;
            }

            XmlElement propertyGroupElement = xmlDocument.CreateElement("PropertyGroup_Saturation_Lss");
            xmlParent.AppendChild(propertyGroupElement);

            // All seventeen ratios use zero fraction digits, so GetNumericValue reduces each to
            // its integer part: "87.6" becomes "87". Text it cannot read is passed through
            // unchanged.
            CreateNumericProperty(xmlDocument, "Saturation_Lss1", 0, saturationLssPartition.GetItem("L1/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lss2", 0, saturationLssPartition.GetItem("L2/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lss3", 0, saturationLssPartition.GetItem("L3/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lss4", 0, saturationLssPartition.GetItem("L4/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lss5", 0, saturationLssPartition.GetItem("L5/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lss6", 0, saturationLssPartition.GetItem("L6/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lss7", 0, saturationLssPartition.GetItem("L7/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lss8", 0, saturationLssPartition.GetItem("L8/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lss9", 0, saturationLssPartition.GetItem("L9/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lss10", 0, saturationLssPartition.GetItem("L10/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lss11", 0, saturationLssPartition.GetItem("L11/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lss12", 0, saturationLssPartition.GetItem("L12/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lss13", 0, saturationLssPartition.GetItem("L13/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lss14", 0, saturationLssPartition.GetItem("L14/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lss15", 0, saturationLssPartition.GetItem("L15/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lss16", 0, saturationLssPartition.GetItem("L16/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lss17", 0, saturationLssPartition.GetItem("L17/Ln"), propertyGroupElement);

            // Ist die Gruppe leer, lassen wir sie weg.
            if (propertyGroupElement.ChildNodes.Count == 0)
            {
                // Removing the empty group keeps an empty PropertyGroup_Saturation_Lss element out
                // of the output.
                xmlParent.RemoveChild(propertyGroupElement);
            }
        }

        private static void CreatePropertyGroupSaturationLh(XmlDocument xmlDocument, LXD lxd, XmlNode xmlParent)
        {
            // Same layout as the Lss group, reading the same L1/Ln to L17/Ln item names, but from
            // the Lh partition.
            LXDMDSPartition saturationLhPartition = lxd.Motor.MotorDataSet.GetPartition("Lh-Sättigungskennlinie");
            if (saturationLhPartition == null)
            {
                return;
            }

            XmlElement propertyGroupElement = xmlDocument.CreateElement("PropertyGroup_Saturation_Lh");
            xmlParent.AppendChild(propertyGroupElement);

            CreateNumericProperty(xmlDocument, "Saturation_Lh1", 0, saturationLhPartition.GetItem("L1/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lh2", 0, saturationLhPartition.GetItem("L2/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lh3", 0, saturationLhPartition.GetItem("L3/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lh4", 0, saturationLhPartition.GetItem("L4/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lh5", 0, saturationLhPartition.GetItem("L5/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lh6", 0, saturationLhPartition.GetItem("L6/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lh7", 0, saturationLhPartition.GetItem("L7/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lh8", 0, saturationLhPartition.GetItem("L8/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lh9", 0, saturationLhPartition.GetItem("L9/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lh10", 0, saturationLhPartition.GetItem("L10/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lh11", 0, saturationLhPartition.GetItem("L11/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lh12", 0, saturationLhPartition.GetItem("L12/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lh13", 0, saturationLhPartition.GetItem("L13/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lh14", 0, saturationLhPartition.GetItem("L14/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lh15", 0, saturationLhPartition.GetItem("L15/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lh16", 0, saturationLhPartition.GetItem("L16/Ln"), propertyGroupElement);
            CreateNumericProperty(xmlDocument, "Saturation_Lh17", 0, saturationLhPartition.GetItem("L17/Ln"), propertyGroupElement);

            // Ist die Gruppe leer, lassen wir sie weg.
            if (propertyGroupElement.ChildNodes.Count == 0)
            {
                // As with Lss, an Lh partition that supplied no values leaves no group element
                // behind.
                xmlParent.RemoveChild(propertyGroupElement);
            }
        }

        private static void CreatePropertyGroupMotorUtilization(XmlDocument xmlDocument, LXD lxd, XmlNode xmlParent)
        {
            LXDMDSPartition i2tPartition = lxd.Motor.MotorDataSet.GetPartition("Thermischer Motorschutz, I2t");
            LXDMDSPartition s1CurvePartition = lxd.Motor.MotorDataSet.GetPartition("S1-Kennlinie");

            // The group is written when either partition exists, and each partition contributes
            // its items independently.
            if (i2tPartition == null && s1CurvePartition == null)
            {
                return;
            }

            XmlElement propertyGroupElement = xmlDocument.CreateElement("PropertyGroup_MotorUtilization");
            xmlParent.AppendChild(propertyGroupElement);

            if (i2tPartition != null)
            {
                CreateNumericProperty(xmlDocument, "I2t_InfluenceOfWinding", 0, i2tPartition.GetItem("Q1e/Qe"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "I2t_ThermalTimeConstantWinding", 1, i2tPartition.GetItem("t1"), propertyGroupElement);
                var t2Item = i2tPartition.GetItem("t2");
                // A t2 of exactly "0" is raised to "0.1" by writing into the LXD item itself, so
                // Convert changes the caller's LXD. Other zero spellings, such as "0.0" or " 0",
                // are not caught.
                if (t2Item?.Value != null && t2Item.Value.Equals("0"))
                {
                    t2Item.Value = "0.1";   // Mindestwert
                }
                CreateNumericProperty(xmlDocument, "I2t_ThermalTimeConstantLaminations", 1, i2tPartition.GetItem("t2"), propertyGroupElement);
            }

            if (s1CurvePartition != null)
            {
                // The four S1 curve points are written as alternating x/y pairs, and each value is
                // cut to its integer part by the zero fraction digits.
                CreateNumericProperty(xmlDocument, "I2t_x1", 0, s1CurvePartition.GetItem("n1/nn"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "I2t_y1", 0, s1CurvePartition.GetItem("I1/In"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "I2t_x2", 0, s1CurvePartition.GetItem("n2/nn"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "I2t_y2", 0, s1CurvePartition.GetItem("I2/In"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "I2t_x3", 0, s1CurvePartition.GetItem("n3/nn"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "I2t_y3", 0, s1CurvePartition.GetItem("I3/In"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "I2t_x4", 0, s1CurvePartition.GetItem("n4/nn"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "I2t_y4", 0, s1CurvePartition.GetItem("I4/In"), propertyGroupElement);
            }

            // Ist die Gruppe leer, lassen wir sie weg.
            if (propertyGroupElement.ChildNodes.Count == 0)
            {
                // This applies only when the existing partitions supplied no values at all.
                xmlParent.RemoveChild(propertyGroupElement);
            }
        }

        private static void CreatePropertyGroupMotorTemperatureMonitoring(XmlDocument xmlDocument, LXD lxd, XmlNode xmlParent)
        {
            // The group depends only on the Sensor item. A missing partition or missing item skips
            // the group entirely.
            LXDMotorDataItem sensorItem = lxd.Motor.MotorDataSet.GetPartition("Temperatursensor")?.GetItem("Sensor");
            if (sensorItem == null)
            {
                return;
            }

            XmlElement propertyGroupElement = xmlDocument.CreateElement("PropertyGroup_MotorTemperatureMonitoring");
            xmlParent.AppendChild(propertyGroupElement);

            string sensorType = "Other sensor / without sensor";

            string sensor = sensorItem.Value ?? string.Empty;
            // Four known sensor names pass through verbatim and case-sensitively. Any other value
            // is written as the generic label, including a null one, which is treated as empty.
            if (sensor.Equals("KTY83-110") || sensor.Equals("KTY83+2xPTC") || sensor.Equals("PT1000") || sensor.Equals("PT1000+2xPTC"))
            {
                sensorType = sensor;
            }

            CreateProperty(xmlDocument, "TemperatureSensorType", sensorType, propertyGroupElement);
        }

        private static void CreatePropertyGroupBehaviorOfMagnets(XmlDocument xmlDocument, LXD lxd, XmlNode xmlParent)
        {
            LXDMDSPartition additionalMotorDataPartition = lxd.Motor.MotorDataSet.GetPartition("Zusätzliche Motordaten");
            LXDMDSPartition magnetCurrentCharacteristicsPartition = lxd.Motor.MotorDataSet.GetPartition("Stromabhängigkeit Kt-Faktor");

            // The group is written when either partition exists, and removed below if neither
            // produced an element.
            if (additionalMotorDataPartition == null && magnetCurrentCharacteristicsPartition == null)
            {
                return;
            }

            XmlElement propertyGroupElement = xmlDocument.CreateElement("PropertyGroup_BehaviorOfMagnets");
            xmlParent.AppendChild(propertyGroupElement);

            if (additionalMotorDataPartition != null)
            {
                CreateNumericProperty(xmlDocument, "Magnets_TemperatureCoefficient", 3, additionalMotorDataPartition.GetItem("TCBr"), propertyGroupElement);
            }

            if (magnetCurrentCharacteristicsPartition != null)
            {
                // Like the S1 curve, four points are written in pairs: the I/I0 item as x, then
                // the kT/kT0 item as y, each cut to an integer by zero fraction digits.
                CreateNumericProperty(xmlDocument, "MagnetCurrentCharacteristic_x1", 0, magnetCurrentCharacteristicsPartition.GetItem("I1/I0"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "MagnetCurrentCharacteristic_y1", 0, magnetCurrentCharacteristicsPartition.GetItem("kT1/kT0"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "MagnetCurrentCharacteristic_x2", 0, magnetCurrentCharacteristicsPartition.GetItem("I2/I0"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "MagnetCurrentCharacteristic_y2", 0, magnetCurrentCharacteristicsPartition.GetItem("kT2/kT0"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "MagnetCurrentCharacteristic_x3", 0, magnetCurrentCharacteristicsPartition.GetItem("I3/I0"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "MagnetCurrentCharacteristic_y3", 0, magnetCurrentCharacteristicsPartition.GetItem("kT3/kT0"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "MagnetCurrentCharacteristic_x4", 0, magnetCurrentCharacteristicsPartition.GetItem("I4/I0"), propertyGroupElement);
                CreateNumericProperty(xmlDocument, "MagnetCurrentCharacteristic_y4", 0, magnetCurrentCharacteristicsPartition.GetItem("kT4/kT0"), propertyGroupElement);
            }

            // Ist die Gruppe leer, lassen wir sie weg.
            if (propertyGroupElement.ChildNodes.Count == 0)
            {
                xmlParent.RemoveChild(propertyGroupElement);
            }
        }

        private static void CreateProperty(XmlDocument xmlDocument, string elementName, string innerText, XmlElement xmlParent)
        {
            XmlElement element = xmlDocument.CreateElement(elementName);
            xmlParent.AppendChild(element);
            // The value is set through InnerText, so unlike the identity CDATA sections, XML
            // special characters are escaped when the document is saved.
            element.InnerText = innerText;
        }

        private static void CreateNumericProperty(XmlDocument xmlDocument, string elementName, string innerText, int fractionDigits, XmlElement xmlParent)
        {
            // The element is created even when the value cannot be parsed; GetNumericValue then
            // returns the original text.
            XmlElement element = xmlDocument.CreateElement(elementName);
            xmlParent.AppendChild(element);
            element.InnerText = GetNumericValue(innerText, fractionDigits);
        }

        private static void CreateProperty(XmlDocument xmlDocument, string elementName, LXDMotorDataItem lxdMotorDataItem, XmlElement xmlParent)
        {
            // An absent item or a null value writes nothing, but an empty value still produces an
            // empty element.
            if (lxdMotorDataItem?.Value == null)
            {
                return;
            }

            CreateProperty(xmlDocument, elementName, lxdMotorDataItem.Value, xmlParent);
        }

        private static void CreateNumericProperty(XmlDocument xmlDocument, string elementName, int fractionDigits, LXDMotorDataItem lxdMotorDataItem, XmlElement xmlParent)
        {
            // The same skipping rule applies. Any non-null value, even an empty one, yields an
            // element, because GetNumericValue returns text it cannot parse unchanged, so "" gives
            // an empty element.
            if (lxdMotorDataItem?.Value == null)
            {
                return;
            }

            CreateNumericProperty(xmlDocument, elementName, lxdMotorDataItem.Value, fractionDigits, xmlParent);
        }

        private static string GetNumericValue(string input, int fractionDigits)
        {
            // Zero digits means an integer is wanted. A whole number is reparsed and reformatted:
            // " 42 " becomes "42", because NumberStyles.Integer allows surrounding whitespace and
            // a sign.
            if (fractionDigits == 0)
            {
                if (long.TryParse(input, NumberStyles.Integer, LXD.CiEnUs, out var value))
                {
                    return value.ToString(LXD.CiEnUs);
                }

                // Nehme das alles vor dem Punkt oder Komma als Zahl. Sollte das auch nicht gehen, dann kommt die Ursprungszahl wieder heraus.
                var index = input.IndexOf(".", StringComparison.Ordinal);
                // A comma is tried only when there is no dot, so "1,5" splits at index 1 and
                // yields "1".
                if (0 > index)
                {
                    index = input.IndexOf(",", StringComparison.Ordinal);
                }

                // The index must be above zero, so text that starts with the separator, such as
                // ".5", keeps its original form. The part before the separator is truncated, not
                // rounded: "-0.9" gives "-0", which parses as 0 and is written "0".
                if (0 < index && long.TryParse(input.Substring(0, index), NumberStyles.Integer, LXD.CiEnUs, out var res))
                {
                    return res.ToString(LXD.CiEnUs);
                }

                return input;
            }

            // NumberStyles.Float allows a sign, a decimal point and an exponent but no group
            // separators, so text with thousands grouping fails to parse and is returned as it
            // was.
            if (double.TryParse(input, NumberStyles.Float, LXD.CiEnUs, out var d))
            {
                // Math.Round rounds midpoints to even by default, so 0.125 with two digits becomes
                // 0.12, not 0.13. The F format then pads to exactly that many digits, so 3 with
                // two digits is written with two trailing zeros.
                d = Math.Round(d, fractionDigits);
                return d.ToString("F" + fractionDigits.ToString(CultureInfo.InvariantCulture), LXD.CiEnUs);
            }

            // Unparsable text, including the empty string, is returned unchanged, so the element
            // carries the raw LXD value.
            return input;
        }
    }
}
