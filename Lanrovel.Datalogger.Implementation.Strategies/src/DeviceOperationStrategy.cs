using Lanrovel.Datalogger.Contracts.Model.Application;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Model.Specification;
using Lanrovel.Datalogger.Contracts.Strategies;

namespace Lanrovel.Datalogger.Implementation.Strategies
{
	/// <summary>
	/// Class to hold common information that are connected with Datalogger operation but sent to device during
	/// respective process (such as Datalogger recording, Upload etc.,).
	/// This implements the <see cref="IDeviceOperationStrategy" />.
	/// </summary>
	public class DeviceOperationStrategy : IDeviceOperationStrategy
	{
		/// <summary>
		/// Gets the Datalogger file group name that is sent to device when adding Datalogger record files for upload.
		/// </summary>
		/// <remarks>
		/// Value is <c>"Trend_Files"</c />. No exception is thrown which means that, <c><see cref="string.Empty" /></c>
		/// does not exist.
		/// </remarks>
		public string DataloggerFileGroupName
		{
			// These names are fixed and identical for every device served by this strategy, so
			// they are never null or empty.
			get { return "Trend_Files"; }
		}

		/// <summary>
		/// Gets the Datalogger file extension that is send to device when adding Datalogger record files for upload.
		/// </summary>
		/// <remarks>
		/// Value is <c>"ltr"</c />. No exception is thrown which means that, <c><see cref="string.Empty" /></c>
		/// does not exist.
		/// </remarks>
		public string DataloggerFileExtension
		{
			get { return "ltr"; }
		}

		/// <summary>
		/// Gets the Datalogger temporary file name that is sent to device when adding Datalogger record files for upload.
		/// This temporary file is used by the Drive to dumb it's Datalogger data in IEEE754 floating point format.
		/// </summary>
		/// <remarks>
		/// Value is <c>"Trend.ltr"</c />. No exception is thrown which means that, <c><see cref="string.Empty" /></c> does
		/// not exist.
		/// </remarks>
		public string DataloggerTemporaryFileName
		{
			// The base name plus the extension returned by DataloggerFileExtension; keep the two
			// consistent if either changes.
			get { return "Trend.ltr"; }
		}

		/// <summary>
		/// Gets the Datalogger configuration file name that is sent when reading Datalogger settings to device.
		/// </summary>
		/// <remarks>
		/// Value is <c>"Last GDO_Configuration"</c />. No exception is thrown which means that, <c><see cref="string.Empty" /></c>
		/// does not exist.
		/// </remarks>
		public string DataloggerLastConfigurationFileName
		{
			// The value contains a space, so callers must pass it to the device as one name.
			get { return "Last GDO_Configuration"; }
		}

		/// <summary>
		/// Gets the maximum number of channels requested by device (after <see cref="IMonitor.ReadConfigurationFile" />).
		/// </summary>
		/// <remarks>No exception is thrown, which means that strategy does return valid channel list and count all the time.</remarks>
		public short MaximumChannels
		{
			// Fixed at four channels; callers sizing channel lists rely on this value being
			// positive.
			get { return 4; }
		}

		/// <summary>
		/// Gets the name of session.
		/// </summary>
		public string Name
		{
			// Reuses the specification strategy's display name, so both strategies report the same
			// Name.
			get { return Strings.DataloggerSpecificationsStrategy; }
		}
	}
}
