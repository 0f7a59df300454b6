using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
    /// <summary>
    /// Defined the template list in configuration.xml file.
    /// </summary>
    internal class PlcDesignerTemplatesConfiguration
    {
        /// <summary>
        /// Template name to version; names are unique, a duplicate name in the file makes Add
        /// throw.
        /// </summary>
        private readonly Dictionary<string, Version> projectTemplates = new Dictionary<string, Version>();

        /// <summary>
        /// ctor.
        /// </summary>
        protected PlcDesignerTemplatesConfiguration()
        {
        }

        /// <summary>
        /// Reads the configuration.xml from the package module path.
        /// </summary>
        /// <param name="configurationFile">configuration.xml file path</param>
        /// <returns>PlcDesignerTemplatesConfiguration instance.</returns>
        public static PlcDesignerTemplatesConfiguration Read(FileInfo configurationFile)
        {
            // read the configuration
            var document = new XmlDocument();
            // Load failures are not caught and reach the caller, while a wrong structure returns
            // null.
            document.Load(configurationFile.FullName);

            // 1. Retrieve package name
            // 2. Get template names and versions
            var configuration = new PlcDesignerTemplatesConfiguration();

            var rootElement = document.DocumentElement;
            if (rootElement == null)
            {
                return null;
            }
            // The root must be PlcDesignerTemplatesPackage with a non-empty Name; otherwise the
            // file is not a template configuration.
            if (rootElement.Name != "PlcDesignerTemplatesPackage")
            {
                return null;
            }

            configuration.PackageName = rootElement.GetAttribute("Name");
            if (string.IsNullOrEmpty(configuration.PackageName))
            {
                return null;
            }

            var templateNodes = rootElement.SelectNodes("Template");
            if (templateNodes != null)
            {
                foreach (var node in templateNodes)
                {
                    if (!(node is XmlElement templateElement))
                    {
                        continue;
                    }
                    var name = templateElement.GetAttribute("Name");

                    // Templates without a name or with a version that Version cannot parse, such
                    // as "2", are left out silently.
                    if (!Version.TryParse(templateElement.GetAttribute("Version"), out var templateVersion))
                    {
                        templateVersion = null;
                    }

                    if (!string.IsNullOrEmpty(name) && templateVersion != null)
                    {
                        configuration.projectTemplates.Add(name, templateVersion);
                    }
                }
            }
            return configuration;
        }

        /// <summary>
        /// Gets the name of the package.
        /// </summary>
        public string PackageName { get; private set; }

        /// <summary>
        /// Gets all available project templates.
        /// </summary>
        public IEnumerable<string> TemplateNames => projectTemplates.Keys;

        /// <summary>
        /// Returns the version of a given project template.
        /// </summary>
        /// <param name="templateName">Name of the project template.</param>
        /// <returns>Version if the templatename is contained, otherwise null.</returns>
        public Version GetVersion(string templateName)
        {
            return projectTemplates.ContainsKey(templateName) ? projectTemplates[templateName] : null;
        }

        /// <summary>
        /// Indicates if a given template name matches a template which is contained in the configuration.
        /// </summary>
        /// <param name="templateName">Name of the project template.</param>
        /// <returns>True if the search template name has been found, otherwise False.</returns>
        public bool Contains(string templateName)
        {
            return projectTemplates.ContainsKey(templateName);
        }
    }
}
