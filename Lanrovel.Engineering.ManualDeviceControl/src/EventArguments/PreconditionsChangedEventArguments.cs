/*
 * Reports one batch of condition check results, flagged as run conditions or control conditions.
 */
using System;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.EventArguments
{
	public class PreconditionsChangedEventArguments : EventArgs
	{
		public readonly bool IsRunCondition;
		public readonly IConditionResult[] Results;

		public PreconditionsChangedEventArguments(bool isRunCondition, IConditionResult[] results)
		{
			IsRunCondition = isRunCondition;
			// A null array becomes an empty one, so handlers can enumerate Results without a null
			// check.
			Results = results ?? new IConditionResult[] {};
		}
	}
}
