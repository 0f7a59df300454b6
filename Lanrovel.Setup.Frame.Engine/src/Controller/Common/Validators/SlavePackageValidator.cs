/*
 * Makes each package that names a master id copy that master's requested state, and sets its
 * features to match when the copied state is Present or Absent. Packages are handled in bundle
 * order, so a chained slave sees its master's request as it stands at that moment.
 */
using System;
using System.Linq;
using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Engine.Controller.Common.Validators
{
	public class SlavePackageValidator : IPackageValidator
	{
		private readonly Action<string, LogLevelType> log;

		/// <summary>
		/// </summary>
		/// <param name="log"></param>
		public SlavePackageValidator(Action<string, LogLevelType> log)
		{
			this.log = log;
		}

		public void Validate(IBundle content)
		{
			log(ControllerTextData.FixingSlavePackageStates, LogLevelType.Verbose);
			foreach (var p in content.Packages
				.Where(a => !string.IsNullOrWhiteSpace(a.Settings?.MasterId)))
			{
				var masterId = p.Settings.MasterId;
				// Only the first package with a matching id is used; a missing master or an equal
				// request leaves the slave unchanged.
				var m = content.Packages.FirstOrDefault(a => a.Id == masterId);
				if (m == null || p.RequestedState == m.RequestedState)
					continue;

				log(
					string.Format(
						ControllerTextData.FixingSlaveRequestedState,
						p.DisplayName, p.Id,
						m.DisplayName, m.Id,
						p.RequestedState, m.RequestedState),
					LogLevelType.Verbose);

				// set main state
				p.RequestedState = m.RequestedState;

				// set related features
				if (p.RequestedState == RequestStateType.Present)
				{
					foreach (var f in p.Features)
					{
						f.RequestedState = FeatureStateType.Local;
					}
				}
				else if (p.RequestedState == RequestStateType.Absent)
				{
					foreach (var f in p.Features)
					{
						f.RequestedState = FeatureStateType.Absent;
					}
				}
			}
		}
	}
}
