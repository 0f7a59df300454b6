// Stand-in for Prism's delegate commands (namespace Prism.Commands, Prism 7), which no package
// registry serves: the command runs its delegate, asks its predicate, and raises CanExecuteChanged
// on the thread that created it. The older generation's command (Microsoft.Practices.Prism.Commands)
// builds on it.
using System;
using System.Threading;
using System.Windows.Input;

namespace Prism.Commands
{
    public abstract class DelegateCommandBase : ICommand
    {
        private readonly SynchronizationContext context = SynchronizationContext.Current;

        public event EventHandler CanExecuteChanged;

        public abstract bool CanExecute(object parameter);

        public abstract void Execute(object parameter);

        public void RaiseCanExecuteChanged()
        {
            if (this.context != null && this.context != SynchronizationContext.Current)
            {
                this.context.Post(_ => this.CanExecuteChanged?.Invoke(this, EventArgs.Empty), null);
            }
            else
            {
                this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class DelegateCommand : DelegateCommandBase
    {
        private readonly Action executeMethod;
        private readonly Func<bool> canExecuteMethod;

        public DelegateCommand(Action executeMethod)
            : this(executeMethod, () => true)
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
        {
            this.executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            this.canExecuteMethod = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
        }

        public override bool CanExecute(object parameter) => this.canExecuteMethod();

        public override void Execute(object parameter) => this.executeMethod();
    }

    public class DelegateCommand<T> : DelegateCommandBase
    {
        private readonly Action<T> executeMethod;

        /// <summary>
        /// Any T is accepted here, while Prism's DelegateCommand&lt;T&gt; constructor throws
        /// InvalidCastException when T is a value type other than Nullable.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod)
        {
            this.executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
        }

        public override bool CanExecute(object parameter) => true;

        public override void Execute(object parameter) => this.executeMethod((T)parameter);
    }
}
