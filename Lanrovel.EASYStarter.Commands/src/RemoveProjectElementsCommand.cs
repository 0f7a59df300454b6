using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ApplicationLogic;

namespace Lanrovel.EASYStarter.Commands
{
    /// <summary>
    /// Command implementation for removing elements from the project, normally triggered by CTRL-MINUS
    /// </summary>
    [Localizable(false)]
    public class RemoveProjectElementsCommand : CommandBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets the application logic.
        /// Is normally initialized using dependency injection.
        /// </summary>
        /// <value>
        /// The application logic.
        /// </value>
        [Unity.Dependency]
        public IApplicationLogic ApplicationLogic { get; set; }

        public override string Text
        {
            get { return Properties.Resources.RemoveToolTip; }
        }

        public override string Tooltip
        {
            get
            {
                // When the online device list is fixed, by switch or by the active mode, the
                // tooltip explains why removal is refused. It uses the same test as CanExecute.
                if (Navigator.SelectedOnlineDevices.Any() &&
                    (ApplicationController.IsSwitchSet(ApplicationSwitches.FixOnlineDevices) ||
                     ApplicationController.IsFixOnlineDevicesActive))
                {
                    return Properties.Resources.RemoveToolTipFixOnlineDeviceList;
                }

                return Properties.Resources.RemoveToolTip;
            }
        }

        #endregion

        #region Execute

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="elements">The project elements to be removed.</param>
        public void Execute(IEnumerable<IProjectElement> elements)
        {
            Tracing.EnterMethod(elements);
            if (elements == null)
            {
                // The typed overload takes no fallback, so null is an error here, unlike the
                // object overload.
                throw new ArgumentNullException("elements");
            }
            else
            {
                ApplicationLogic.RemoveProjectElements(elements);
            }
            Tracing.LeaveMethod();
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="parameter">The project elements to be removed; if not given, the selected elements are used.</param>
        /// <exception cref="System.ArgumentException">Invalid parameter type;parameter</exception>
        public override void Execute(object parameter)
        {
            Tracing.EnterMethod(parameter);
            // A parameter of any other type falls back to the navigator selection. The exception
            // below only fires when that selection is also null.
            var elements = (parameter as IEnumerable<IProjectElement>) ?? Navigator.SelectedElements;
            if (elements == null)
            {
                throw new ArgumentException("Invalid parameter type", "parameter");
            }
            else
            {
                Execute(elements);
            }
            Tracing.LeaveMethod();
        }

        /// <summary>
        /// Determines whether this instance can execute this command on the specified project elements.
        /// </summary>
        public bool CanExecute(IEnumerable<IProjectElement> elements)
        {
            Tracing.EnterMethod(elements);

            bool result;
            if (elements == null)
            {
                // This early return skips OnTooltipChanged and LeaveMethod, so the tooltip is not
                // refreshed for a null list.
                return false;
            }
            else
            {
                // The list is materialized once so that a lazy sequence is not enumerated twice.
                var elementsList = elements as IList<IProjectElement> ?? elements.ToList();
                result = elementsList.Any();

                if (result)
                {
                    // An empty list is refused first. Otherwise removal is refused while online
                    // devices are selected and the device list is fixed.
                    result = !(Navigator.SelectedOnlineDevices.Any() &&
                        (ApplicationController.IsSwitchSet(ApplicationSwitches.FixOnlineDevices) ||
                         ApplicationController.IsFixOnlineDevicesActive));
                }
            }
            // Raised on every check because the tooltip text depends on the same selection state.
            OnTooltipChanged();
            Tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Determines whether this instance is executable for the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter to be used to determine whether this instance of command is executable.</param>
        public override bool CanExecute(object parameter)
        {
            Tracing.EnterMethod(parameter);
            var elements = (parameter as IEnumerable<IProjectElement>) ?? Navigator.SelectedElements;

            var result = CanExecute(elements);
            Tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Gets the shortcut.
        /// </summary>
        /// <value>
        /// The shortcut.
        /// </value>
        public override Shortcut Shortcut
        {
            get
            {
                return (Shortcut)(Keys.Control | Keys.OemMinus);
            }
        }

        #endregion
    }
}
