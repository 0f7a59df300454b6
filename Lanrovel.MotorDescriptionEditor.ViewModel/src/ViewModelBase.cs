namespace Lanrovel.MotorDescriptionEditor.ViewModel
{
    using System.ComponentModel;

    /// <summary>
    /// Base of the editor's view models: change notification, a dirty flag for edited values and
    /// validation.
    /// </summary>
    internal abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets a value indicating whether the user changed the value since it was loaded.
        /// </summary>
        public bool IsDirty { get; protected set; }

        /// <summary>
        /// Validates the view model; true when it holds no error.
        /// </summary>
        public virtual bool Validate(bool notifyError = false)
        {
            return true;
        }

        protected void InvokePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
