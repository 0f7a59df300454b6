/*
 * Adapts an execute delegate and an optional predicate to WPF's ICommand, passing the command
 * parameter to both.
 */
namespace Lanrovel.Safety.Common
{
    using System;
    using System.Windows.Input;

    public class RelayCommand : ICommand
    {
        #region Fields

        private readonly Predicate<object> canExecute;

        private readonly Action<object> execute;

        #endregion

        #region Constructors and Destructors

        public RelayCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Handlers are attached to CommandManager.RequerySuggested, so WPF prompts CanExecute to
        /// be re-evaluated on its own input and focus changes; the command never raises the event
        /// itself.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        #endregion

        #region Public Methods and Operators

        public bool CanExecute(object parameter)
        {
            // Without a predicate the command is always executable.
            if (this.canExecute == null)
            {
                return true;
            }

            return this.canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            this.execute(parameter);
        }

        #endregion
    }
}
