/*
 * View model behind the editor region: it decides whether the editor is shown and holds the image
 * or error text for the selected parameter group. The constructor subscribes to group-changed and
 * parameter-set-reset events. A group change asks the description manager for that group's image.
 * A reset only re-raises the ShowEditor notification so bindings evaluate it again. The four
 * imported services are set by MEF after the constructor returns, so they are used only from
 * property getters and event handlers.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq.Expressions;
using System.Text;
using System.Windows;
using Lanrovel.Safety.Events;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using Microsoft.Practices.Prism.Events;

namespace Lanrovel.Safety.EditorModule.ViewModels
{
    [Export]
    public class EditorViewModel : Observable<EditorViewModel>
    {
        /// <summary>
        /// Event args are built once per type and reused for every notification instead of being
        /// allocated on each change.
        /// </summary>
        private static readonly PropertyChangedEventArgs CurrentGroupImageProperty = CreateArgs(x => x.CurrentGroupImage);
        private static readonly PropertyChangedEventArgs GroupImageErrorProperty = CreateArgs(x => x.GroupImageError);
        private static readonly PropertyChangedEventArgs ShowEditorProperty = CreateArgs(x => x.ShowEditor);
        /// <summary>
        /// Null until the first check; after that the result is fixed for the lifetime of this
        /// instance.
        /// </summary>
        private bool? isInstallationValid;
        private Image currentGroupImage;
        private string groupImageError;

        [Import]
        internal IInstallationVerification InstallationVerification { get; set; }

        [Import]
        internal IDescriptionManager DescriptionManager { get; set; }

        [Import]
        internal ICommonSettings CommonSettings { get; set; }

        [Import]
        internal ISafetyParameterManager SafetyParameterManager { get; set; }

        [ImportingConstructor]
        public EditorViewModel(IEventAggregator eventAggregator)
        {
            if (eventAggregator == null)
            {
                throw new ArgumentNullException("eventAggregator");
            }

            eventAggregator.GetEvent<ParameterGroupChangedEvent>().Subscribe(ParameterGroupChanged);
            eventAggregator.GetEvent<ParametersetResetEvent>().Subscribe(ParametersetReset);
        }

        public Visibility ShowEditor
        {
            get
            {
                Visibility showEditor = Visibility.Visible;
                // Short-circuit order: if the installation check fails, the description and
                // parameter set are not consulted; all three must pass for Visible.
                if (!this.CheckInstallation() || !this.CheckDescription() || !this.SafetyParameterManager.HasParameterset)
                {
                    showEditor = Visibility.Hidden;
                }

                return showEditor;
            }
        }

        public bool IsReadOnly
        {
            get { return this.CommonSettings.IsReadOnly; }
        }

        public Image CurrentGroupImage
        {
            get { return this.currentGroupImage; }
            private set
            {
                this.currentGroupImage = value;
                this.OnPropertyChanged(CurrentGroupImageProperty);
            }
        }

        public string GroupImageError
        {
            get { return this.groupImageError; }
            private set
            {
                this.groupImageError = value;
                this.OnPropertyChanged(GroupImageErrorProperty);
            }
        }

        /// <summary>
        /// Runs the installation verification at most once, against the base safety directory as it
        /// is at that moment; later changes to settings are not seen.
        /// </summary>
        private bool CheckInstallation()
        {
            if (!this.isInstallationValid.HasValue)
            {
                // When validation is skipped, the installation counts as valid without calling the
                // verifier.
                if (!this.CommonSettings.SkipValidation())
                {
                    var installationResult = this.InstallationVerification.IsInstallationValid(this.CommonSettings.BaseSafetyDirectory);
                    this.isInstallationValid = installationResult.Success;
                }
                else
                {
                    this.isInstallationValid = true;
                }
            }

            return this.isInstallationValid.Value;
        }

        private bool CheckDescription()
        {
            return this.DescriptionManager.SafetyOptionDescription != null;
        }

        private void ParameterGroupChanged(IParameterGroup parameterGroup)
        {
            // On failure the old image is cleared and each message becomes one line of the error
            // text; with two messages "a" and "b" the text is "a", newline, "b", newline.
            var result = this.DescriptionManager.GetImage(this.DescriptionManager.SafetyOptionDescription, parameterGroup);
            if (result.Success)
            {
                this.CurrentGroupImage = result.ResultObject;
                this.GroupImageError = null;
            }
            else
            {
                this.CurrentGroupImage = null;
                var sb = new StringBuilder();
                // With no messages the error text is an empty string, not null, so a failed lookup
                // always leaves a non-null error.
                if (result.Messages != null)
                {
                    foreach (var m in result.Messages)
                    {
                        sb.AppendLine(m);
                    }
                }

                this.GroupImageError = sb.ToString();
            }
        }

        /// <summary>
        /// The cached installation result is not reset here, so after a reset only the description
        /// and parameter set state can change what ShowEditor returns.
        /// </summary>
        private void ParametersetReset(ParametersetResetEvent parametersetResetEvent)
        {
            this.OnPropertyChanged(ShowEditorProperty);
        }
    }
}
