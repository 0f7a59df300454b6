/*
 * Adapts plain delegates to ICommand. Without a predicate the command can always run, and a null
 * action makes Execute do nothing.
 */
using System;
using System.Windows.Input;
using System.Windows.Forms;
namespace Lanrovel.Engineering.WpfInfrastructure
{
	///<summary>
	/// Implementation of a command, including a command binding.
	///</summary>
	internal class RelayCommand : ICommand
	{
		private readonly Action executeAction;
		private readonly Func<bool> canExecuteAction;

		///<summary/>
		public RelayCommand(Action executeAction, Func<bool> canExecuteAction)
		{
			this.executeAction = executeAction;
			this.canExecuteAction = canExecuteAction;
		}

		///<summary/>
		public RelayCommand(Action executeAction)
		{
			this.executeAction = executeAction;
		}

		///<summary/>
		public void Execute(object parameter)
		{
			executeAction?.Invoke();
		}

		///<summary/>
		public bool CanExecute(object parameter)
		{
			if (canExecuteAction != null)
				return canExecuteAction();
			return true;
		}

		/// <summary/>
		public event EventHandler CanExecuteChanged;

		/// <summary/>
		public void RaiseCanExecuteChanged()
		{
			// When SystemManager.Main is set and the call comes from another thread, the method
			// re-invokes itself synchronously on Main's thread. This way handlers run where bound
			// controls live.
			if (SystemManager.Main != null && SystemManager.Main.InvokeRequired)
			{
				SystemManager.Main.Invoke(new MethodInvoker(RaiseCanExecuteChanged), null);
			}
			else
			{
				var canExecuteChangedHandler = CanExecuteChanged;
				canExecuteChangedHandler?.Invoke(this, new EventArgs());
			}
		}
	}
}
