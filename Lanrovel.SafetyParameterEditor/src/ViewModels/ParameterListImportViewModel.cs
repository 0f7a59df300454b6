/*
 * Supplies the import window with its title texts, the loaded and current safety option versions,
 * and the missed parameters with their default values as text. Callers set ParametersetDump,
 * MissedParameters and WindowType, and every getter recomputes from them and from the description
 * manager on each read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using Lanrovel.SafetyParameterEditor.Properties;

namespace Lanrovel.SafetyParameterEditor.ViewModels
{
    /// <summary>
    /// NonShared gives each importer its own instance, so properties set by one caller are not seen
    /// by another.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ParameterListImportViewModel : Observable<EditorViewModel>
    {
        private readonly IDescriptionManager descriptionManager;

        [ImportingConstructor]
        public ParameterListImportViewModel(IDescriptionManager descriptionManager)
        {
            this.descriptionManager = descriptionManager;
        }

        public IParametersetDump ParametersetDump { get; set; }

        public IEnumerable<ISafetyParameter> MissedParameters { get; set; }

        /// <summary>
        /// Builds a new list on each read; with no ParametersetDump it is empty even when
        /// MissedParameters is set.
        /// </summary>
        public IEnumerable<ImportParameter> Parameters
        {
            get
            {
                var parameters = new List<ImportParameter>();

                if (ParametersetDump != null)
                {
                    foreach (var parameter in MissedParameters)
                    {
                        // Prefers the description's selection text for the default value; when
                        // there is none, the raw value's ToString is used.
                        var defaultvalue = descriptionManager.GetSelectText(parameter, parameter.DefaultValue);
                        if (defaultvalue == null)
                        {
                            defaultvalue = parameter.DefaultValue.ToString();
                        }

                        parameters.Add(new ImportParameter(parameter.DisplayName, defaultvalue));
                    }
                }

                return parameters;
            }
        }

        public String LoadedVersion
        {
            get
            {
                // Either a missing dump or a missing version gives an empty string rather than
                // null.
                if (ParametersetDump != null && ParametersetDump.SafetyOptionVersion != null)
                {
                    return ParametersetDump.SafetyOptionVersion.ToString();
                }

                return string.Empty;
            }
        }

        public String CurrentVersion
        {
            get
            {
                // Same rule for the description manager's version: empty string when either is
                // absent.
                if (descriptionManager.SafetyOptionDescription != null && descriptionManager.SafetyOptionDescription.Version != null)
                {
                    return descriptionManager.SafetyOptionDescription.Version.ToString();
                }

                return string.Empty;
            }
        }

        public ImportWindowType WindowType { get; set; }

        public String WindowTitle
        {
            get
            {
                // Device and File pick their resource texts; any other WindowType gives an empty
                // title.
                if (WindowType == ImportWindowType.Device)
                {
                    return Resources.ImportWindowDeviceTypeTitle;
                }

                if (WindowType == ImportWindowType.File)
                {
                    return Resources.ImportWindowFileTypeTitle;
                }

                return string.Empty;
            }
        }

        public String MissedParameterListTitle
        {
            get
            {
                // Follows the same WindowType mapping as WindowTitle.
                if (WindowType == ImportWindowType.Device)
                {
                    return Resources.MissedParametersFromDevice;
                }

                if (WindowType == ImportWindowType.File)
                {
                    return Resources.MissedParametersFromFile;
                }

                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Read-only row for the missed-parameter list: a display name and the default value already
    /// converted to text.
    /// </summary>
    public class ImportParameter
    {
        public ImportParameter(string displayName, string defaultValue)
        {
            DisplayName = displayName;
            DefaultValue = defaultValue;
        }

        public string DisplayName { get; private set; }

        public string DefaultValue { get; private set; }
    }
}
