namespace Lanrovel.Engineering.ManualDeviceControl.Functions.RotationIndication.Gui.MovementExecution.UserControls
{
    using System.Windows;
    using System.Windows.Controls;
    using Lanrovel.Engineering.ManualDeviceControl.Functions.RotationIndication.Gui.MovementExecution.ViewModel;
    using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;
    using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Controls;

    /// <summary>
    /// Interaction logic for the <see cref="ManualControlStarterControl"/> class.
    /// </summary>
    public partial class ManualControlStarterControl : MovementFunctionBaseControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ManualControlStarterControl"/> class.
        /// </summary>
        public ManualControlStarterControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the view-model.
        /// </summary>
        private MovementStateViewModel ViewModel => (MovementStateViewModel)this.MainGrid.DataContext;

        /// <summary>
        /// Release resources.
        /// </summary>
        public override void Dispose()
        {
            // The view-model is the instance declared as MainGrid's DataContext in XAML. Disposing
            // it stops both timers and detaches device events.
            this.ViewModel.Dispose();
        }

        /// <summary>
        /// Sets the consumer.
        /// </summary>
        /// <param name="axis">The axis</param>
        protected override void SetAxisInfo(IAxisInformation axis)
        {
            this.ViewModel.SetAxis(axis);
        }

        /// <summary>
        /// Sets the movement function.
        /// </summary>
        /// <param name="devFunction">The device function.</param>
        protected override void SetMovementFunction(IDeviceFunction devFunction)
        {
            // A function that is not an IRotationIndication becomes null, which detaches the
            // view-model from any previous device.
            this.ViewModel.SetMovementFunction(devFunction as IRotationIndication);
        }

        /// <summary>
        /// Called loaded, when the <see cref="ManualControlStarterControl"/> has been loaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void MovementFunctionBaseControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire each time the control is shown again. Every time, the speed, run
            // time and current data are reset and reloaded.
            this.ViewModel.Initialize();
        }

        /// <summary>
        /// Called unloaded, when the <see cref="ManualControlStarterControl"/> has been unloaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void MovementFunctionBaseControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // After this, operation-mode changes no longer raise status text.
            this.ViewModel.OnLeaving();
        }

        /// <summary>
        /// Called when validation-error appeared.
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event-args</param>
        private void OnValidationError(object sender, ValidationErrorEventArgs e)
        {
            // Both bound inputs report their validation errors here, so the view-model counts
            // errors across both fields.
            this.ViewModel.HandleValidationError(e);
        }
    }
}
