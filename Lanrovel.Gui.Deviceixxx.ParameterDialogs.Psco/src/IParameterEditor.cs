using System.Windows.Forms;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
	/// <summary>
	/// Interface for all editors.
	/// </summary>
	public interface IParameterEditor
	{
		/// <summary>
		/// Initializes the document contents with the specified parameter value.
		/// </summary>
		/// <param name="parameter">The parameter from <see cref="IParameterManager"/>; must not be <see langword="null"/>.</param>
		/// <param name="parameterValue">The parameter value from <see cref="IParameterManager"/>; must not be <see langword="null" />.</param>
		/// <param name="initialValue">The initial parameter value.</param>
		void Initialize(IParameter parameter, 
			IParameter parameterValue, 
			IParameterValue initialValue);

		/// <summary>
		/// Shows the editor as a modal dialog box with the specified owner.
		/// </summary>
		/// <param name="owner">
		/// <see cref="IWin32Window"/> that will own the modal dialog box.
		/// </param>
		/// <returns>
		/// One of the <see cref="DialogResult"/> values.
		/// </returns>
		DialogResult ShowDialog(IWin32Window owner);

		/// <summary>
		/// Gets the edited parameter value.
		/// </summary>
		/// <value>The edited parameter value.</value>
		IParameterValue EditedParameterValue
		{ get; }

		/// <summary>
		/// Gets or sets the parameter result notification.
		/// </summary>
		/// <value>Parameter result notification.</value>
		IParameterResultNotification ParameterResultNotification
		{ get; set; }
	}
}
