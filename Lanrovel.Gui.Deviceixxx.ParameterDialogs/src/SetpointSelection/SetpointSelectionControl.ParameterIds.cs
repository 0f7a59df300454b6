#region Usings

using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Communication;

#endregion

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.SetpointSelection
{
    /// <summary>
    ///     General description of the fixed setpoint properties.
    /// </summary>
	public partial class SetpointSelectionControl : ParameterDialogBase
    {
        #region Constants and Fields

		/// <summary>
		/// The field names give the index in hex, while IndexId takes it in decimal: 0x2631 is
		/// 9777. The sub-indices used are 14 to 16, then 18 to 21, so fixed setpoint n cannot be
		/// computed from n.
		/// </summary>
		private static readonly IndexId ParameterId2631Sub14 = new IndexId(9777, 14);	// fixed setpoint 1
		private static readonly IndexId ParameterId2631Sub15 = new IndexId(9777, 15);	// fixed setpoint 2
		private static readonly IndexId ParameterId2631Sub16 = new IndexId(9777, 16);	// fixed setpoint 3
		private static readonly IndexId ParameterId2631Sub18 = new IndexId(9777, 18);	// fixed setpoint 4
		private static readonly IndexId ParameterId2631Sub19 = new IndexId(9777, 19);	// fixed setpoint 5
		private static readonly IndexId ParameterId2631Sub20 = new IndexId(9777, 20);	// fixed setpoint 6
		private static readonly IndexId ParameterId2631Sub21 = new IndexId(9777, 21);	// fixed setpoint 7
		private static readonly IndexId ParameterId2631Sub25 = new IndexId(9777, 25);	// fixed setpoint Jog mode
		/// <summary>
		/// Same naming rule as above: 0x282B is 10283, 0x2912 is 10514 and 0x2DB8 is 11704.
		/// </summary>
		private static readonly IndexId ParameterIdI282BSub13 = new IndexId(10283, 13);	// saved fixed setpoint
		private static readonly IndexId ParameterId2912Sub1 = new IndexId(10514, 1);	// [1] MotPot

		/// <summary>
		/// Id of the parameter: Selection of active setpoint
		/// </summary>
		private static readonly IndexId ParameterId2Db8Sub1 = new IndexId(11704, 1);
        #endregion
    }
}
