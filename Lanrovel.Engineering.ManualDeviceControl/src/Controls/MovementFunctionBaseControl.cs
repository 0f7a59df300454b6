using System;
using System.Windows;
using System.Windows.Controls;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Controls
{
	/// <summary>
	/// Base class for all controller specific plugin controls.
	/// </summary>
	public abstract class MovementFunctionBaseControl : UserControl, IDisposable
	{
		/// <summary>
		/// The changed callback passes the new value to SetAxisInfo. A value of another type, or
		/// null, arrives as null.
		/// </summary>
		public static readonly DependencyProperty AxisProperty = DependencyProperty.Register("Axis",
			typeof(IAxisInformation), typeof(MovementFunctionBaseControl),
			new PropertyMetadata(null, (sender, e) => { ((MovementFunctionBaseControl)sender).SetAxisInfo(e.NewValue as IAxisInformation); }));

		/// <summary>
		/// Set once by UiProvider when it creates the control. The changed callback passes the new
		/// value to SetMovementFunction.
		/// </summary>
		public static readonly DependencyProperty MovementProperty = DependencyProperty.Register("Movement",
			typeof(IDeviceFunction), typeof(MovementFunctionBaseControl),
			new PropertyMetadata(null, (sender, e) => { ((MovementFunctionBaseControl)sender).SetMovementFunction(e.NewValue as IDeviceFunction); }));

		/// <summary>
		/// Gets and sets the assosiated axis.
		/// </summary>
		public IAxisInformation Axis
		{
			get => (IAxisInformation)GetValue(AxisProperty);
			set => SetValue(AxisProperty, value);
		}

		/// <summary>
		/// Gets and sets the assosiated controller class.
		/// </summary>
		public IDeviceFunction Movement
		{
			get => (IDeviceFunction)GetValue(MovementProperty);
			set => SetValue(MovementProperty, value);
		}

		/// <summary>
		/// Major device control dispose method.
		/// </summary>
		public abstract void Dispose();

		/// <summary>
		/// Property changed handler for axis property.
		/// </summary>
		/// <param name="axis"></param>
		protected abstract void SetAxisInfo(IAxisInformation axis);

		/// <summary>
		/// Property changed handler for movement property.
		/// </summary>
		/// <param name="f"></param>
		protected abstract void SetMovementFunction(IDeviceFunction f);
	}
}
