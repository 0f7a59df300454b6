/*
 * Maps each dialog kind to the interface its implementation is exported under and resolves that
 * implementation from the composition container, so callers get a dialog control without
 * referencing concrete dialog types.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Lanrovel.Safety.Services;

namespace Lanrovel.SafetyParameterEditor
{
    [Export(typeof(IDialogFactory))]
    public class DialogFactory : IDialogFactory
    {
        #region Fields

        /// <summary>
        /// Filled by MEF composition; the bootstrappers register the container as an exported value
        /// of itself, which is what lets this import resolve.
        /// </summary>
        [Import]
        private CompositionContainer container;

        #endregion

        #region Methods

        public IDialogControl GetDialogControl(DialogType dialogType)
        {
            // Each branch throws from the container if zero or more than one part exports the
            // requested interface.
            switch (dialogType)
            {
                case DialogType.ChangePasswordDialog:
                    return this.container.GetExportedValue<IChangePasswordDialog>();
                case DialogType.ChangeVerifyDialog:
                    return this.container.GetExportedValue<IChangeMutingPasswordDialog>();
                case DialogType.VerifyDialog:
                    return this.container.GetExportedValue<IVerifyMutingPasswordDialog>();
                case DialogType.EnterPasswordDialog:
                    return this.container.GetExportedValue<IEnterPasswordDialog>();
                case DialogType.ServiceDialog:
                    return this.container.GetExportedValue<ISetServiceStateDialog>();
                case DialogType.ProgressBarDialog:
                    return this.container.GetExportedValue<IProgressBarDialog>();
                case DialogType.MutingDialog:
                    return this.container.GetExportedValue<IMutingDialog>();
            }

            // Reached for any DialogType without a case, so callers get null rather than an
            // exception.
            return null;
        }

        #endregion
    }
}
