using System;
using System.Windows.Input;
namespace Lanrovel.Engineering.WpfInfrastructure
{
	/// <summary/>
	public class DelegateCommand : ICommand
	{
		private bool isExecutable;
		private readonly Func<bool> canExecute;

		/// <summary>A command that can always run.</summary>
		public DelegateCommand(Action action) : this(action, true)
		{
		}

		/// <summary>A command that can run while canExecute says so.</summary>
		public DelegateCommand(Action action, Func<bool> canExecute) : this(action, true)
		{
			this.canExecute = canExecute;
		}

		/// <summary/>
		public DelegateCommand(Action action, bool isExecutable)
		{
			Action = action;
			IsExecutable = isExecutable;
		}

		/// <summary/>
		public Action Action { get; set; }

		/// <summary/>
		public bool IsExecutable
		{
			get { return isExecutable; }
			set
			{
				// The event is raised only on a real change, so repeated sets do not make bound
				// controls requery.
				if (value == isExecutable) return;

				isExecutable = value;
				if (CanExecuteChanged != null)
					CanExecuteChanged(this, new EventArgs());
			}
		}

		/// <summary/>
		public bool CanExecute(object parameter)
		{
			return canExecute != null ? canExecute() : IsExecutable;
		}

		/// <summary>Tells the bound controls to ask CanExecute again.</summary>
		public void RaiseCanExecuteChanged()
		{
			CanExecuteChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary/>
		public void Execute(object parameter)
		{
			// This runs even when IsExecutable is false; a null Action throws.
			Action();
		}

		/// <summary/>
		public event EventHandler CanExecuteChanged;
	}
}
