/*
 * Corrects requested package states in place after they have been set. Each package passes four
 * checks in order, and each check reads the request left by the one before it, so a request
 * already reset to Default is not touched by later rules.
 */
using System;
using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Engine.Controller.Common.Validators
{
	public class BasicValidator : IPackageValidator
	{
		private readonly Action<string, LogLevelType> log;

		/// <summary>
		/// </summary>
		/// <param name="log"></param>
		public BasicValidator(Action<string, LogLevelType> log)
		{
			this.log = log;
		}

		public void Validate(IBundle content)
		{
			log(ControllerTextData.FixingPackageStatesPhase1, LogLevelType.Verbose);
			foreach (var p in content.Packages)
			{
				// A conditional package keeps only a Default request, so whatever was set on it is
				// dropped.
				if (p.HasInstallCondition && p.RequestedState != RequestStateType.Default)
				{
					log(
						string.Format(ControllerTextData.FixingPackageStateInstallCondition, p.DisplayName, p.Id),
						LogLevelType.Verbose);
					p.RequestedState = RequestStateType.Default;
				}

				if (p.RequestedState == RequestStateType.Absent && p.Flags.HasFlag(PackageFlags.Permanent))
				{
					log(
						string.Format(ControllerTextData.FixingPackageStatePermanent, p.DisplayName, p.Id),
						LogLevelType.Verbose);
					p.RequestedState = RequestStateType.Default;
				}

				// A null Settings counts as removable, so the request stays Absent.
				if (p.RequestedState == RequestStateType.Absent && (p.Settings?.Mode.HasFlag(PackageModeFlags.Unremovable) ?? false))
				{
					log(
						string.Format(ControllerTextData.FixingPackageStateUnremovable, p.DisplayName, p.Id),
						LogLevelType.Verbose);
					p.RequestedState = RequestStateType.Default;
				}

				// Asking for Present on a downgrade or an Obsolete package falls back to Default,
				// matching what GetCurrentState treats as Incomplete.
				if (p.RequestedState == RequestStateType.Present && (
					p.RelatedOperation == RelatedOperationType.Downgrade ||
					p.CurrentState == PackageStateType.Obsolete))
				{
					log(
						string.Format(ControllerTextData.FixingPackageStateOldVersion, p.DisplayName, p.Id),
						LogLevelType.Verbose);
					p.RequestedState = RequestStateType.Default;
				}
			}
		}
	}
}
