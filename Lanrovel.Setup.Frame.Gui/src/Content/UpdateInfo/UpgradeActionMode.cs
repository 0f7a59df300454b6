namespace Lanrovel.Setup.Frame.Gui.Content.UpdateInfo
{
	public enum UpgradeActionMode
	{
		/// <summary>
		/// Not defined
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// display no action at all
		/// </summary>
		NoAction = 1,

		/// <summary>
		/// display update major
		/// </summary>
		UpgradeMajor = 2,
		/// <summary>
		/// UpgradeMinor and SkipDowngrade carry no display note, unlike the other members.
		/// </summary>
		UpgradeMinor = 3,
		/// <summary>
		/// The numeric values are fixed explicitly, so existing values keep their numbers when
		/// members are added.
		/// </summary>
		SkipDowngrade = 4,

		/// <summary>
		/// display remove
		/// </summary>
		Remove = 5,

		/// <summary>
		/// display repair
		/// </summary>
		Repair = 6,

		/// <summary>
		/// Display install
		/// </summary>
		Install = 7,

		/// <summary>
		/// display cache
		/// </summary>
		Cache = 8,

		/// <summary>
		/// display condition
		/// </summary>
		Condition = 9
	}
}
