/*
 * Presents one install group as a nullable check state plus its description, writing the check
 * state straight into the group's IsSelected.
 */
using Lanrovel.Setup.Frame.Contracts;
using Prism.Mvvm;

namespace Lanrovel.Setup.Frame.Gui.Content.GenericOption
{
    public class GenericOptionViewModel : BindableBase
    {
        private IInstallGroup installGroup;

        public string Description => installGroup.Description;

        /// <summary>
        /// Null while no group is set. Setting the current value does nothing, and a null value is
        /// stored as false.
        /// </summary>
        public bool? DoInstall
        {
            get => installGroup?.IsSelected;
            set
            {
                if (value == DoInstall)
                {
                    return;
                }

                installGroup.IsSelected = value.GetValueOrDefault();
                RaisePropertyChanged(nameof(DoInstall));
            }
        }

        /// <summary>
        /// Change notifications are raised even when the same group is assigned again.
        /// </summary>
        public IInstallGroup Group
        {
            get => installGroup;
            set
            {
                installGroup = value;
                RaisePropertyChanged(nameof(DoInstall));
                RaisePropertyChanged(nameof(Description));
            }
        }
    }
}
