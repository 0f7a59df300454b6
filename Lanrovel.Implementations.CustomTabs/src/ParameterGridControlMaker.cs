/*
 * Builds the parameter grid for a grid element. The element names an XML file, resolved against
 * the custom configuration folder, that lists code or index parameters. MiscStep deserializes that
 * file and keeps at most the configured number of entries. It then resolves each entry to a device
 * parameter through the code or index manager, picks an index or code list controller, and fills
 * the grid with the parameters that were found. Any failure during that step is traced, and the
 * grid control is still returned to the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Model.CustomTabs;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Implementations.CustomTabs
{
    class ParameterGridControlMaker : UIElementMaker
    {
        #region Members

        /// <summary>
        /// Instance of the required IDevice.
        /// </summary>
        private IDevice device;

        /// <summary>
        /// Instance of the ICodeParameterManager.
        /// </summary>
        private ICodeParameterManager codeParameterManager;

        /// <summary>
        /// Instance of the IIndexParameterManager.
        /// </summary>
        private IIndexParameterManager indexParameterManager;

        /// <summary>
        /// Instance of the max allowed number of parameters in the list.
        /// </summary>
        private readonly int maxNumberOfParametersToDisplay;

        /// <summary>
        /// Instance of the ITracing interface.
        /// </summary>
        private readonly ITracing tracing;

        /// <summary>
        /// path to read UI configuration resources from
        /// </summary>
        private string basePath;

        #endregion

        #region Construction

        /// <summary>
        /// Stores the limit for GetRequiredNumberOfParameters; LayoutControl passes 20. The
        /// managers and tracing stay null unless the system manager is initialized.
        /// </summary>
        public ParameterGridControlMaker(CustomTabUIElement uiElement, IDevice device, int maxNumberOfParameters)
            : base(uiElement, true)
        {
            this.device = device;
            this.maxNumberOfParametersToDisplay = maxNumberOfParameters;
            this.basePath = Common.UIConfigurationFolder;

            if (SystemManager.IsInitialized)
            {
                this.codeParameterManager = SystemManager.GetService<ICodeParameterManager>();
                this.indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
                this.tracing = SystemManager.GetTracing(this);
            }
        }

        #endregion

        #region Private Methods

        private IEnumerable<IParameter> GetParameters(Parameters parametersFromXML)
        {
            List<IParameter> listpar = new List<IParameter>();
            // The first entry decides the kind for the whole list. When it is an index parameter,
            // every entry is resolved as one; entries of the other kind then come back null from
            // the cast and are filtered out before the grid is filled.
            bool isListContainsIndexPara = IsIndexParameter(parametersFromXML.Items.FirstOrDefault());
            
            foreach (var par in parametersFromXML.Items)
            {
                IParameter codeparameter;
                if (isListContainsIndexPara)
                {
                    codeparameter = GetIndexParameter(par);
                }
                else
                {
                    codeparameter = GetCodeParameter(par);
                }
                // Null results are added too, and MiscStep removes them before filling the grid.
                listpar.Add(codeparameter);
            }
            return listpar;
        }

        /// <summary>
        /// Retrieves the IParameter for given code parameter details.
        /// </summary>
        private IParameter GetCodeParameter(object parameter)
        {
            ParametersCodeParameter parameters = parameter as ParametersCodeParameter;
            if (parameters == null)
            {
                return null;
            }

            // Exceptions from the manager reach the catch in MiscStep, whereas the index path
            // traces them and returns null.
            return codeParameterManager.GetCodeParameter(device, parameters.Code, parameters.SubCode);
        }

        /// <summary>
        /// Retrieves the IParameter for given index parameter details.
        /// </summary>
        private IParameter GetIndexParameter(object parameter)
        {
            ParametersIndexParameter parameters = parameter as ParametersIndexParameter;
            if (parameters == null)
            {
                return null;
            }

            IParameter indexParameter = null;
            try
            {
                String index = parameters.Index;
                if (index == null)
                {
                    return null;
                }
                int intIndex;

                // Convert the index from hex to decimal.
                if (index.ToLower(CultureInfo.InvariantCulture).StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                {
                    intIndex = Convert.ToInt32(index, 16);
                }
                else
                {
                    intIndex = int.Parse(index, CultureInfo.InvariantCulture);
                }
                indexParameter = indexParameterManager.GetIndexParameter(device, intIndex, parameters.SubIndex);
            }
            catch (Exception ex)
            {
                // Parse and lookup failures are traced and give null, which MiscStep filters out.
                tracing.Exception(ex);
            }
            return indexParameter;
        }

        /// <summary>
        /// Checks whether the given parameter is of type index or not.
        /// </summary>
        /// <param name="parameter">Parameter to be checked.</param>
        /// <returns>True if given parameter is Index Paramter, otherwise False.</returns>
        private static bool IsIndexParameter(object parameter)
        {
            return parameter is ParametersIndexParameter;
        }

        // Returns the required IParameterListController for the given list of parameters.
        private static IParameterListController FindController(IEnumerable<IParameter> parameters)
        {
            // A single index parameter among the resolved ones is enough to choose the index list
            // controller. Otherwise, including when nothing resolved, the code list controller is
            // used.
            if (parameters.OfType<IIndexParameter>().Any())
            {
                return new IndexListController();
            }
            return new ParListController();
        }

        /// <summary>
        /// Takes the count of required parameters from the given list.
        /// </summary>
        private IEnumerable<object> GetRequiredNumberOfParameters(object[] pars)
        {
            List<object> requiredList = new List<object>();
            // For example, with 25 entries and a limit of 20, entries 0 to 19 are kept; with 5
            // entries, all 5 are kept.
            for (int i = 0; i < pars.Length && i < this.maxNumberOfParametersToDisplay; i++)
            {
                requiredList.Add(pars[i]);
            }
            return requiredList;
        }

        #endregion

        #region UIElementMaker Implementation

        protected override Control CreateControl()
        {
            return new ParameterListControl();
        }

        protected override void SetSize(Control c)
        {
            // Without a configured size, the grid fills its parent panel.
            if(UIElement.Size == null)
            {
                c.Dock = DockStyle.Fill;
                return;
            }
            c.Size = new Size(UIElement.Size.Width, UIElement.Size.Height);
        }

        protected override void MiscStep(Control c)
        {
            ParameterListControl parameterListControl = c as ParameterListControl;
            
            if(c == null)
            {
                return;
            }

            // When no file name is given, the grid is returned without a controller or contents.
            if(string.IsNullOrEmpty(UIElement.ParameterListXml))
            {
                return;
            }

            try
            {
                // The file name from the element is combined with the custom configuration folder.
                Parameters parameters = new CustomTabsXmlOperations<Parameters>().Deserialize(Path.Combine(basePath, UIElement.ParameterListXml));
                
                if(parameters == null || parameters.Items.Length == 0)
                {
                    return;
                }
                // Entries beyond the limit are dropped before any lookup, so they cost no manager
                // calls.
                parameters.Items = GetRequiredNumberOfParameters(parameters.Items).ToArray();

                IEnumerable<IParameter> codeParameters = GetParameters(parameters);

                // The list is only empty here when the limit is zero or less, since it had entries
                // before the cut.
                if (parameters.Items.Length == 0)
                {
                    return;
                }
                parameterListControl.Initialize(FindController(codeParameters));

                // Entries that could not be resolved are left out of the grid.
                IEnumerable<IParameter> parameterList = codeParameters.Where(par => par != null);
                parameterListControl.FillList(parameterList);
            }
            catch (Exception ex)
            {
                this.tracing.Exception("Error while deserializing parameter list file.", ex);
            }
        }

        #endregion
    }
}
