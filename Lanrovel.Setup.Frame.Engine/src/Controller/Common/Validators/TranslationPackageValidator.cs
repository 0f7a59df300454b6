using System;
using System.Linq;
using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Engine.Controller.Common.Validators
{
	/// <summary>
	/// Makes a package with a TranslationForId follow its main package, using the mapping in
	/// GetRequestedTranslationPackageState.
	/// </summary>
	public class TranslationPackageValidator : IPackageValidator
	{
		private readonly Action<string, LogLevelType> log;

		/// <summary>
		/// </summary>
		/// <param name="log"></param>
		public TranslationPackageValidator(Action<string, LogLevelType> log)
		{
			this.log = log;
		}

		public void Validate(IBundle content)
		{
			log(ControllerTextData.FixingTranslationPackageStates, LogLevelType.Verbose);
			foreach (var p in content.Packages
				.Where(a => !string.IsNullOrWhiteSpace(a.Settings?.TranslationForId)))
			{
				var masterId = p.Settings.TranslationForId;
				var m = content.Packages.FirstOrDefault(a => a.Id == masterId);
				if (m == null) continue;

				var targetState = GetRequestedTranslationPackageState(m);
				log(
					string.Format(
						ControllerTextData.FixingTranslationRequestedState,
						p.DisplayName, p.Id,
						m.DisplayName, m.Id,
						m.RequestedState, targetState),
					LogLevelType.Verbose);

				// set main state
				p.RequestedState = targetState;

				// set related features
				if (p.RequestedState == RequestStateType.Present)
				{
					// Absent never comes out of the mapping, so only Present touches feature
					// requests.
					foreach (var f in p.Features)
					{
						f.RequestedState = FeatureStateType.Local;
					}
				}
			}
		}

		/// <summary>
		///     Derives the requested state of a translation package from its main package.
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		private RequestStateType GetRequestedTranslationPackageState(IPackage p)
		{
			if (p == null)
				return RequestStateType.Default;

			if (p.RequestedState == RequestStateType.Repair)
				return RequestStateType.Repair;

			// main package was not installed so far. adopt master
			if (p.CurrentState == PackageStateType.Absent && p.RequestedState == RequestStateType.Present)
				return RequestStateType.Present;

			// do not touch states
			return RequestStateType.Default;
		}
	}
}
