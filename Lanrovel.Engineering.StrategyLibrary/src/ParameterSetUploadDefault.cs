using System;
using System.Collections.Generic;

using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.Services.Parameter;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary
{
	/// <summary>
	/// Strategy to upload a parameter set for a device
	/// </summary>
	[StrategyComponent]
	public class ParameterSetUploadDefault : IParameterSetUpload, IDeviceStrategy
	{
		/// <summary>
		/// Parameters are read 32 at a time; the final block can be smaller.
		/// </summary>
		private const int BlockSize = 32;

		private bool aborted;

		/// <summary>
		/// Gets or sets the parameter manager used to read the parameters
		/// </summary>
		[Dependency]
		public IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Gets or sets the device connected to the strategy
        /// </summary>
        public IDevice Device { get; set; }

		/// <summary>
        /// Gets a value indicating whether the strategy has a parameter set upload.
		/// </summary>
		public bool HasParameterSetUpload
		{
			get
			{
				return true;
			}
		}

		/// <summary>
        /// Upload the parameter set from the device.
		/// </summary>
		/// <param name="notification">The notification object informing about the progress, error and termination</param>			  
		/// <returns>The read parameter values or null if transfer has been aborted</returns>
		public ReadOnlyCollection<IParameterValue> UploadParameterSet(IParameterSetTransferNotification notification)
		{
			// Abort only takes effect after a whole block has been read, so up to 32 more
			// parameters may be read after it is set.
			aborted = false;
			List<IParameterValue> parameterValues = new List<IParameterValue>();

			// Read in blocks to speed up parameter upload
			List<IParameter> parameterBlock = new List<IParameter>(BlockSize);

			// Read all parameters of the device
			ReadOnlyCollection<IParameter> parameters = this.ParameterManager.GetParameters(Device);

			for (int i = 0; i < parameters.Count; i++)
			{
				IParameter parameter = parameters[i];
				parameterBlock.Add(parameter);

				if (parameterBlock.Count >= ParameterSetUploadDefault.BlockSize || i == parameters.Count - 1)
				{
					foreach (IParameterResult result in ParameterManager.Read(parameterBlock))
					{
						if (result.HasError)
						{
							// A parameter that fails to read is reported and left out, and the
							// upload continues.
							notification.NotifyError(result);
						}
						else
						{
							parameterValues.Add(result.ParameterValue);
						}
					}

					parameterBlock.Clear();
					// Progress counts parameters, not blocks: with 70 parameters it reports 32, 64
					// and 70.
					notification.NotifyProgress(i + 1, parameters.Count, string.Empty);

					if (this.aborted)
					{
						return null;
					}
				}
			}

			// Return the list as a read only collection
			return new ReadOnlyCollection<IParameterValue>(parameterValues);
		}

		/// <summary>
		/// Abort an ongoing parameter set transfer
		/// </summary>
		public void Abort()
		{
			this.aborted = true;
		}
	}
}
