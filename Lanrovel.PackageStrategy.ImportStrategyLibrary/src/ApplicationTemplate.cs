/*
 * Reads an application template XML file and exposes its application and device settings through
 * properties. The constructor loads the file once. If loading throws for any reason, the document
 * is dropped, and every property then returns its default (Unknown, false, an empty list, null or
 * a fixed text) instead of failing. Application values come from elements under
 * ApplicationTemplate/Application through GetApplicationProperty. Device values are attributes of
 * the ApplicationTemplate/Device element.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Lanrovel.SystemManagement.Utilities;

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
   internal class ApplicationTemplate
   {
      readonly FileInfo applicationTemplateFile;
      readonly XmlDocument applicationTemplateDocument = new XmlDocument();

      public ApplicationTemplate(FileInfo applicationTemplateFile)
      {
         this.applicationTemplateFile = applicationTemplateFile;
         try
         {
            applicationTemplateDocument.Load(applicationTemplateFile.FullName);
         }
         catch
         {
            // A null document marks an unreadable or malformed file, and every getter checks for
            // it; assigning the readonly field is allowed here only because this is still the
            // constructor.
            applicationTemplateDocument = null;
         }
      }

      public bool IsApplicationTemplate
      {
         get
         {
            // A file that parses as XML but whose root is not named exactly ApplicationTemplate
            // (case-sensitive) is still loaded, yet is reported as not a template.
            return applicationTemplateDocument != null
                   && applicationTemplateDocument.DocumentElement != null
                   && applicationTemplateDocument.DocumentElement.Name == "ApplicationTemplate";
         }
      }

      public ApplicationTemplateType Type
      {
         get
         {
            if (applicationTemplateDocument == null)
            {
               return ApplicationTemplateType.Unknown;
            }
            var applicationTemplateTypeNode = applicationTemplateDocument.SelectSingleNode("ApplicationTemplate/Application/Type");
            if (applicationTemplateTypeNode == null)
            {
               return ApplicationTemplateType.Unknown;
            }
            // Any type text other than exactly "Lanrovel" (case-sensitive) counts as User; a
            // missing Type element gives Unknown.
            return applicationTemplateTypeNode.InnerText == "Lanrovel" ? ApplicationTemplateType.Lanrovel : ApplicationTemplateType.User;
         }
      }

      public string Name
      {
         get
         {
            // The first matching Name element's text is used, so an empty element gives an empty
            // string; only a missing element falls back to the default.
            return GetApplicationProperty("Name") ?? "Application Template";
         }
      }

      public IEnumerable<FileInfo> Files
      {
         get
         {
            var fileInfos = new List<FileInfo>();
            if (applicationTemplateDocument == null)
            {
               return fileInfos;
            }
            var filesNodes = applicationTemplateDocument.SelectNodes("ApplicationTemplate/Application/Files/File");
            if (filesNodes == null || filesNodes.Count == 0)
            {
               return fileInfos;
            }
            // Each non-empty File entry is combined with the template file's directory through
            // AddFileName, and entries whose file does not exist are skipped silently, so the list
            // can be shorter than the number of File elements.
            foreach (XmlNode xmlNode in filesNodes)
            {
               if (!string.IsNullOrEmpty(xmlNode.InnerText))
               {
                  var file = applicationTemplateFile.Directory.AddFileName(xmlNode.InnerText);
                  if (file.Exists)
                  {
                     fileInfos.Add(file);
                  }
               }
            }
            return fileInfos;
         }
      }

      public string[] DisplayNodes
      {
         get
         {
            if (applicationTemplateDocument == null)
            {
               return null;
            }
            var deviceElement = applicationTemplateDocument.SelectSingleNode("ApplicationTemplate/Device") as XmlElement;
            if (deviceElement == null)
            {
               return null;
            }
            // Family comes before Type, and each is added only when non-empty; because
            // GetAttribute returns an empty string for a missing attribute, a Device element with
            // neither attribute gives an empty array, not null.
            var displayNodes = new List<string>();
            var family = deviceElement.GetAttribute("Family");
            if (!string.IsNullOrEmpty(family))
            {
               displayNodes.Add(family);
            }
            var type = deviceElement.GetAttribute("Type");
            if (!string.IsNullOrEmpty(type))
            {
               displayNodes.Add(type);
            }
            return displayNodes.ToArray();
         }
      }

      public string DeviceProductKey
      {
         get
         {
            if (applicationTemplateDocument == null)
            {
               return null;
            }
            var deviceElement = applicationTemplateDocument.SelectSingleNode("ApplicationTemplate/Device") as XmlElement;
            if (deviceElement == null)
            {
               return null;
            }
            // Null means there is no readable document or no Device element, while an empty string
            // means the element exists without a ProductKey attribute; DeviceVersion follows the
            // same pattern.
            return deviceElement.GetAttribute("ProductKey");

         }
      }

      public string DeviceVersion
      {
         get
         {
            if (applicationTemplateDocument == null)
            {
               return null;
            }
            var deviceElement = applicationTemplateDocument.SelectSingleNode("ApplicationTemplate/Device") as XmlElement;
            if (deviceElement == null)
            {
               return null;
            }
            return deviceElement.GetAttribute("Version");
         }
      }

      public string Version
      {
         get
         {
            // The raw text is returned without parsing, so "2.0.1" stays "2.0.1"; "1.0" is used
            // only when the element is missing.
            return GetApplicationProperty("Version") ?? "1.0";
         }
      }

      public string Manufacturer
      {
         get
         {
            return GetApplicationProperty("Manufacturer") ?? string.Empty;
         }
      }

      public string DescriptionEn
      {
         get
         {
            return GetApplicationProperty("Description", "Language", "en") ?? string.Empty;
         }
      }

      public string DescriptionDe
      {
         get
         {
            return GetApplicationProperty("Description", "Language", "de") ?? string.Empty;
         }
      }

      private string GetApplicationProperty(string name, string attributeName = null, string attributeValue = null)
      {
         if (applicationTemplateDocument != null)
         {
            var xp = string.IsNullOrEmpty(attributeName)
                     ? string.Format(CultureInfo.InvariantCulture, "ApplicationTemplate/Application/{0}", name)
                     : string.Format(CultureInfo.InvariantCulture, "ApplicationTemplate/Application/{0}[@{1}='{2}']", name, attributeName, attributeValue);
            var xmlNode = applicationTemplateDocument.SelectSingleNode(xp);
            if (xmlNode != null)
            {
               return xmlNode.InnerText;
            }
         }
         return null;
      }
   }
}
