/*
 * Builds a custom tab from a list of configured UI elements. Draw first caps the number of
 * parameter controls, then narrows the list by grid elements, and hands each remaining element to
 * the maker for its type, adding the prepared control to the first panel of the split container.
 * Whenever elements are dropped, a red message goes into the second panel, which otherwise stays
 * collapsed. All parameter controls share one monitor component, which is initialized with the
 * device only after drawing; StartControl and StopControl then start or stop it together with the
 * communication of the grid kept from drawing, if there is one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.CustomTabs;
using Lanrovel.Model.Device;

namespace Lanrovel.Implementations.CustomTabs
{
    public partial class LayoutControl : UserControl, ILayoutControl
    {
        #region Members

        /// <summary>
        /// Holds the last grid control added by Draw and stays null when no grid is drawn;
        /// StartControl and StopControl test it before touching grid communication.
        /// </summary>
        private ParameterListControl paramListControl;

        /// <summary>
        /// Instance of the ITracing interface.
        /// </summary>
        private readonly ITracing tracing;

        #endregion

        #region Construction
        
        public LayoutControl()
        {
            InitializeComponent();

            // Tracing is only fetched when the system manager is initialized, so the field can
            // stay null.
            if (SystemManager.IsInitialized)
            {
                this.tracing = SystemManager.GetTracing(this);
            }
            // The message panel stays hidden until SetMessage shows it.
            splitContainer.Panel2Collapsed = true;
        }
        
        #endregion

        #region Methods

        internal void Draw(ReadOnlyCollection<CustomTabUIElement> uiElements, IDevice device, int maxParameterControlCount, int maxGridCount)
        {
            // Parameter controls beyond maxParameterControlCount are dropped first, and the grid
            // rule is then applied to what remains.
            List<CustomTabUIElement> requiredUIElements = ApplyMaxControlCountRule(uiElements, maxParameterControlCount, UIElementType.ParameterControl);

            requiredUIElements = GetElements(requiredUIElements, maxGridCount, UIElementType.Grid);

            // Each element is built in its own try block, so an element whose maker throws is
            // traced and skipped while the others are still added.
            foreach (var uiElement in requiredUIElements)
            {
                try
                {
                    UIElementMaker uiMaker = null;

                    switch (uiElement.ElementType)
                    {
                        case UIElementType.ParameterControl:
                            uiMaker = new ParameterControlMaker(uiElement, parameterMonitorComponent, device);
                            break;

                        case UIElementType.Picture:
                            uiMaker = new PictureControlMaker(uiElement);
                            break;

                        case UIElementType.Text:
                            uiMaker = new RichTextBoxMaker(uiElement);
                            break;
                            
                        // A grid uses a fixed limit of 20 parameters. Its control is added here
                        // and remembered through KeepGrid, and continue skips the shared add below
                        // so that it is not added a second time.
                        case UIElementType.Grid:
                            uiMaker = new ParameterGridControlMaker(uiElement, device, 20);
                            if (uiMaker != null)
                            {
                                Control paramListControl = uiMaker.Prepare();
                                splitContainer.Panel1.Controls.Add(paramListControl);
                                KeepGrid(paramListControl);
                                continue; 
                            }
                            break;
                    }

                    if (uiMaker != null)
                    {
                        splitContainer.Panel1.Controls.Add(uiMaker.Prepare());
                    }
                }
                catch (Exception ex)
                {
                    this.tracing.Exception(ex);
                }
            }

            // The shared monitor is only initialized with the device when at least one parameter
            // control survived the count rules.
            if (requiredUIElements.Exists(element => element.ElementType == UIElementType.ParameterControl))
            {
                Initialize(device);
            }
        }

        /// <summary>
        /// Keeps every element of other types and only the first max elements of the given type, in
        /// their original order. For example, with max 2 and the elements P, Picture, P, P, Text,
        /// the third P is skipped, the result is P, Picture, P, Text, and the ignore message is
        /// set. When the given type occurs max times or fewer, an unchanged copy is returned and no
        /// message is set.
        /// </summary>
        private List<CustomTabUIElement> ApplyMaxControlCountRule(IEnumerable<CustomTabUIElement> uiElements, int max, UIElementType typeOfUIElement)
        {
            if (uiElements.Count(uiElement => uiElement.ElementType == typeOfUIElement) <= max)
            {
                return new List<CustomTabUIElement>(uiElements);
            }

            List<CustomTabUIElement> requiredUIElements = new List<CustomTabUIElement>();
            int count = 0;
            int currentIndex = 0;

            while (currentIndex < uiElements.Count())
            {
                // Once max elements of the type have been taken, later ones are skipped without
                // counting, while other types still pass.
                if (count >= max && uiElements.ElementAt(currentIndex).ElementType == typeOfUIElement)
                {
                    currentIndex++;
                    continue;
                }

                requiredUIElements.Add(uiElements.ElementAt(currentIndex));

                if(uiElements.ElementAt(currentIndex).ElementType == typeOfUIElement)
                {
                    count++;
                }

                currentIndex++;
            }

            SetMessage(String.Format(CultureInfo.InvariantCulture, Resources.ControlIgnoreMessage2,
                max, GetEnumDescription(typeOfUIElement), GetEnumDescription(typeOfUIElement)));

            return requiredUIElements;
        }

        // Gets the required number of UIElements from the given list.
        private List<CustomTabUIElement> GetElements(IEnumerable<CustomTabUIElement> uiElements, int count, UIElementType typeOfUIElement)
        {
            // When any element of the given type exists, the result holds only elements of that
            // type, at most count of them. For example, with count 1 and the elements Grid A,
            // Text, Grid B, the result is Grid A alone.
            List<CustomTabUIElement> resultList;
            IEnumerable<CustomTabUIElement> requiredUIElements = uiElements.Where(uiElement => uiElement.ElementType == typeOfUIElement);

            // When no element of the type exists, a copy of the input is returned and no message
            // is shown.
            if (requiredUIElements == null || requiredUIElements.Count() == 0)
            {
                return new List<CustomTabUIElement>(uiElements);
            }

            if (requiredUIElements.Count() <= count)
            {
                resultList = new List<CustomTabUIElement>(requiredUIElements);
            }
            else
            {
                resultList = new List<CustomTabUIElement>(requiredUIElements.Take(count));
            }

            // The message is set whenever the result is shorter than the input; in the example
            // above the result has 1 element against 3.
            if (resultList.Count < uiElements.Count())
            {
                SetMessage(String.Format(
                               CultureInfo.InvariantCulture, Resources.ControlIgnoreMessage, GetEnumDescription(typeOfUIElement)));
            }

            return resultList;
        }

        /// <summary>
        /// Sets the message text and makes second pannel visible.
        /// </summary>
        /// <param name="message">Message to be set.</param>
        private void SetMessage(string message)
        {
            labelMessage.Text = message;
            // Expanding the second panel makes the message label visible, and nothing in this
            // class collapses it again.
            splitContainer.Panel2Collapsed = false;
        }

        /// <summary>
        /// Initializes the parameter monitor component with the given device.
        /// </summary>
        /// <param name="device">Device for which the monitor has to initialize.</param>
        private void Initialize(IDevice device)
        {
            if(parameterMonitorComponent != null)
            {
                parameterMonitorComponent.Initialize(device);
            }
        }

        /// <summary>
        /// Returns the description attribute value of the given enum value.
        /// </summary>
        /// <param name="value">Enum value for which description attribute value has to return.</param>
        /// <returns>The description, or the enum value's name if it has none.</returns>
        public static String GetEnumDescription(Enum value)
        {
            // Reads the DescriptionAttribute on the enum value's field by reflection. The
            // description names the element type in the ignore messages.
            System.ComponentModel.DescriptionAttribute[] attributes = (System.ComponentModel.DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }
        #endregion
        #region ILayoutControl Members

        /// <summary>
        /// Starts the shared monitor, then resumes grid communication only when Draw kept a grid.
        /// </summary>
        public void StartControl()
        {
            if (parameterMonitorComponent != null)
            {
                parameterMonitorComponent.Start();
            }

            if (paramListControl != null)
            {
                ResumeGridCommunication();
            }
        }

        /// <summary>
        /// Mirrors StartControl: stops the monitor, then suspends grid communication if a grid was
        /// kept.
        /// </summary>
        public void StopControl()
        {
            if (parameterMonitorComponent != null)
            {
                parameterMonitorComponent.Stop();
            }

            if (paramListControl != null)
            {
                SuspendGridCommunication();
            }
        }

        // The grid's list control holds a WPF view, which Mono cannot load: only the three methods below name its
        // type, so that a tab without a grid is drawn, started and stopped there too.
        private void KeepGrid(Control grid)
        {
            // The as cast leaves the field null when the prepared control is not a
            // ParameterListControl.
            this.paramListControl = grid as ParameterListControl;
        }

        private void ResumeGridCommunication()
        {
            paramListControl.ResumeCommunication();
        }

        private void SuspendGridCommunication()
        {
            paramListControl.SuspendCommunication();
        }
        #endregion
    }
}
