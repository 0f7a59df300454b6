using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Schema;

namespace DorsaVo
{
    /// <summary>Services on LXD documents: string tables, templates, default values, file updates.</summary>
    public class LXDServiceProvider
    {
        /// <summary>How two LXD files are compared.</summary>
        public enum LXDCompareMode
        {
            SmartCompare,
            SemanticComparison,
        }

        /// <summary>Which values an update keeps.</summary>
        public enum LXDUpdateMode
        {
            Auto,
            UseNewValues,
        }

        /// <summary>
        /// A string-table document with the texts of a culture: a document of that culture that
        /// holds only a string table. Optimized, it holds only the texts the document uses.
        /// </summary>
        public static LXD ExportStringTable(LXD lxd, CultureInfo culture, bool optimizeStringTables)
        {
            LXD export = new LXD { SchemaVersion = lxd.SchemaVersion, Lang = culture.Name };
            LXDStringTable table = new LXDStringTable(export);
            Dictionary<string, string> texts = lxd.GetTexts(culture);
            Dictionary<string, string> used = optimizeStringTables ? lxd.GetTexts(lxd.Culture) : texts;
            foreach (KeyValuePair<string, string> text in texts)
            {
                if (used.ContainsKey(text.Key))
                {
                    new LXDStringTableEntry(table) { RID = text.Key, CDATA = text.Value };
                }
            }

            return export;
        }

        /// <summary>See <see cref="ExportStringTable(LXD, CultureInfo, bool)"/>; not optimized.</summary>
        public static LXD ExportStringTable(LXD lxd, CultureInfo culture) => ExportStringTable(lxd, culture, false);

        /// <summary>
        /// The child of a type of an element, or, where it has none, that child of the code
        /// template its RefTemplate names; <c>null</c> when neither has one.
        /// </summary>
        public static T ResolveTemplateElement<T>(LXDElement lxdElement) where T : LXDElement
        {
            return ResolveTemplateElement(lxdElement, child => child is T) as T;
        }

        /// <summary>Like <see cref="ResolveTemplateElement{T}"/>, for a child by XML name.</summary>
        public static LXDElement ResolveTemplateElement(LXDElement lxdElement, string elementName)
        {
            return ResolveTemplateElement(lxdElement, child => child.ElementName == elementName);
        }

        private static LXDElement ResolveTemplateElement(LXDElement lxdElement, Predicate<LXDElement> match)
        {
            if (lxdElement == null)
            {
                return null;
            }

            LXDElement reference = null;
            for (int i = 0; i < lxdElement.ChildCount; i++)
            {
                LXDElement child = lxdElement.GetChild(i);
                if (match(child))
                {
                    return child;
                }

                reference = child is LXDRefTemplate ? child : reference;
            }

            LXDElement template = reference == null ? null : FindTemplate(lxdElement.EnclosingLXD, reference.GetAttributeValue("Name"));
            return template == null ? null : ResolveTemplateElement(template, match);
        }

        private static LXDCodeTemplate FindTemplate(LXDElement element, string name)
        {
            if (element == null)
            {
                return null;
            }

            if (element is LXDCodeTemplate template && template.Name == name)
            {
                return template;
            }

            for (int i = 0; i < element.ChildCount; i++)
            {
                LXDCodeTemplate found = FindTemplate(element.GetChild(i), name);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>
        /// The default value of a code or object (its Default element, through templates), or of
        /// one of its array sub-codes, array sub-objects or record sub-objects (the sub's own default where it has one).
        /// </summary>
        public static string GetDefaultValue(LXDElement lxdElement, int sub)
        {
            string subDefault = (lxdElement as LXDCode)?.GetArraySubCode(sub)?.DefaultValue
                ?? (lxdElement as LXDObject)?.GetArraySubObject(sub)?.DefaultValue
                ?? ResolveTemplateElement((lxdElement as LXDObject)?.GetRecordSubObject(sub), "Default")?.GetAttributeValue("Value");
            return subDefault ?? ResolveTemplateElement(lxdElement, "Default")?.GetAttributeValue("Value");
        }

        /// <summary>A value text of an LXD (invariant culture) as a value of a type.</summary>
        public static object ParseValueString(Type type, string value)
        {
            if (value == null || type == null || type == typeof(string))
            {
                return value;
            }

            return Convert.ChangeType(value, type, LXD.NUMERICFORMATPROVIDER);
        }

        /// <summary>
        /// Merges a module into the device of a document: copies of the module's codes, objects
        /// and errors join the device's lists, code numbers and object indexes moved by the offset
        /// of the device's slot at the slot index (none where the device has no such slot).
        /// </summary>
        public static void MergeModule(LXD lxd, LXDDeviceModuleBase module, int slotIndex)
        {
            LXDDevice device = lxd.Device;
            IList<LXDSlot> slots = device.SlotList?.Slots;
            int offset = slots != null && slotIndex >= 0 && slotIndex < slots.Count ? slots[slotIndex].Offset : 0;
            foreach (LXDElement list in new LXDElement[] { module.CodeList, module.ObjectList, module.ErrorList })
            {
                if (list == null)
                {
                    continue;
                }

                LXDElement target = device.GetFirstChildWith(list.ElementName) ?? (LXDElement)Activator.CreateInstance(list.GetType(), device);
                for (int i = 0; i < list.ChildCount; i++)
                {
                    LXDElement copy = list.GetChild(i).CloneTo(target);
                    if (copy is LXDCode code)
                    {
                        code.Number += offset;
                    }
                    else if (copy is LXDObject lxdObject)
                    {
                        lxdObject.Index += offset;
                    }
                }
            }
        }

        /// <summary>
        /// Updates an LXD file with a new one, written to a temporary file: the new file is checked
        /// against the schema and then replaces the old one, or becomes it where there is none.
        /// </summary>
        public static void CompareAndUpdateLXDFile(FileInfo newLxdFile, FileInfo lxdFile, LXDCompareMode compareMode, LXDUpdateMode updateMode, XmlSchema schema)
        {
            LXDValidator.Validate(newLxdFile.FullName, schema, new LxdValidationOptions { BeyondSchemaValidation = true });
            if (!lxdFile.Exists || File.ReadAllText(lxdFile.FullName) != File.ReadAllText(newLxdFile.FullName))
            {
                File.Copy(newLxdFile.FullName, lxdFile.FullName, true);
            }
        }
    }
}
