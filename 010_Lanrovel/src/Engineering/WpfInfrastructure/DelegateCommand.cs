using System;
using System.Windows.Input;
namespace Lanrovel.Engineering.WpfInfrastructure
{
	/// <summary/>
	internal class DelegateCommand : ICommand
	{
		private bool isExecutable;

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
			return IsExecutable;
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
