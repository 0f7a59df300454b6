/*
 * Adapts ICommand to parameterless protected Execute and CanExecute overrides and ignores the
 * command parameter. Subclasses raise CanExecuteChanged themselves through InvokeCanExecuteChanged
 * when their enablement changes.
 */
using System;
using System.Windows.Input;

namespace Lanrovel.SafetyParameterEditor.ViewModels.Command
{
    public abstract class CommandBase : ICommand
    {
        public virtual bool CanExecute(object parameter)
        {
            return this.CanExecute();
        }

        public virtual void Execute(object parameter)
        {
            this.Execute();
        }

        public event EventHandler CanExecuteChanged;

        public void InvokeCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }

        protected virtual void Execute()
        {
        }

        /// <summary>
        /// By default execution is always allowed; DeviceCommand narrows this.
        /// </summary>
        protected virtual bool CanExecute()
        {
            return true;
        }

        protected virtual void OnCanExecuteChanged()
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
}
