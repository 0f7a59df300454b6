/*
 * State-dependent toolbar view over the oscillogram list whose commands are addressed by name,
 * with enabled and checked states read and written per command.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Device;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface IToolBarView : IOscilloscopeStateDependentView
	{
		IOscillogramList Oscillograms { get; set; }
		void SetCommandEnabled(string name, bool enabled);
		bool GetCommandEnabled(string name);
		void SetCommandChecked(string name, bool isChecked);
		bool GetCommandChecked(string name);
		/// <summary>
		/// Two flags governing the settings-changed hint and whether user hints react.
		/// </summary>
		bool SettingsChangedHintActive { get; set; }
		bool IsUserHintReactive { get; set; }
		/// <summary>
		/// Separated toolbars are attached and detached through these calls, while
		/// ISeparatedToolBarView.OwnerView points back to the owner.
		/// </summary>
		void AssignSeparatedToolBarView(ISeparatedToolBarView toolBarView);
		void RemoveSeparatedToolBarView(ISeparatedToolBarView toolBarView);
	}
}
