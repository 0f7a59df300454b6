using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using Lanrovel.Engineering.WpfInfrastructure;

namespace Lanrovel.Engineering.ManualDeviceControl.Gui.Common
{
    /// <summary>
    /// Base of the manual device control view models: a property set through <see cref="SetProperty{T}"/>
    /// tells its bindings when its value changes.
    /// </summary>
    public abstract class ViewModelBase : ObservableObject
    {
        /// <summary>
        /// The dispatcher of the thread that created the view model (its view's).
        /// </summary>
        private readonly Dispatcher dispatcher = Dispatcher.CurrentDispatcher;

        /// <summary>
        /// Runs an action of a device callback on the view's thread.
        /// </summary>
        protected void Synchronize(Action action)
        {
            if (this.dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                this.dispatcher.Invoke(action);
            }
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged for the property.
        /// </summary>
        /// <returns>Whether the value changed.</returns>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
