/*
 * An online oscillogram with one active Stage and a replaceable collection of stages offered for
 * selection.
 */
using System.Collections.ObjectModel;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	public interface IStagedOscillogram : IOnlineOscillogram
	{
		Stage ActiveStage { get; set; }

		Collection<Stage> SelectableStages { get; set; }
	}
}
