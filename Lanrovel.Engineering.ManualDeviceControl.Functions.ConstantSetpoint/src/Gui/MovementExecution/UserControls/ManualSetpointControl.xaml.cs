/*
 * Code-behind that forwards this control's lifecycle to its SetpointViewModel. The axis and device
 * function given to the control are passed on, Loaded and Unloaded switch the model's status
 * reporting on and off, binding validation errors are counted by the model, and Dispose detaches
 * the model's event handlers.
 */
using System.Windows;
using System.Windows.Controls;
using Lanrovel.Engineering.ManualDeviceControl.Functions.ConstantSetpoint.Gui.MovementExecution.ViewModel;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;

namespace Lanrovel.Engineering.ManualDeviceControl.Functions.ConstantSetpoint.Gui.MovementExecution.UserControls
{
    /// <summary>
    /// Interaction logic for ManualSetpointControl.xaml
    /// </summary>
    public partial class ManualSetpointControl
    {
        public ManualSetpointControl()
        {
            InitializeComponent();
        }

        private SetpointViewModel ViewModel
        {
            // The model is whatever the grid's DataContext holds. Any other type throws
            // InvalidCastException here, and null makes every forwarding call below throw
            // NullReferenceException.
            get { return (SetpointViewModel)MainGrid.DataContext; }
        }

        public override void Dispose()
        {
            ViewModel.Dispose();
        }

        protected override void SetAxisInfo(IAxisInformation axis)
        {
            ViewModel.SetAxis(axis);
        }

        protected override void SetMovementFunction(IDeviceFunction f)
        {
            // A function that is not an ISetpointFunction becomes null through the as-cast, which
            // the model treats as having no function.
            ViewModel.SetMovementFunction(f as ISetpointFunction);
        }

        private void MovementFunctionBaseControl_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.Initialize();
        }

        private void MovementFunctionBaseControl_Unloaded(object sender, RoutedEventArgs e)
        {
            ViewModel.OnLeaving();
        }

        private void OnValidationError(object sender, ValidationErrorEventArgs e)
        {
            ViewModel.HandleValidationError(e);
        }
    }
}
