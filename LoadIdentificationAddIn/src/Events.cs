using System;

namespace LoadIdentificationAddIn
{
	/// <summary>
	/// Übergibt das Ergebnis der Berechnung und wird nach Beendigung der Berechnung ausgelöst.
	/// </summary>
	public class FinishedEventArgs : EventArgs
	{
		/// <summary>
		/// Readonly, so handlers can read the result but cannot replace it.
		/// </summary>
		public readonly ContainerClasses.AnalysisResult ResultData;

		public FinishedEventArgs(ContainerClasses.AnalysisResult resultData)
		{
			ResultData = resultData;
		}
	}


	/// <summary>
	/// Übergibt den abgeschlossenen Prozentteil in einem einzelnen Prozessschritt.
	/// </summary>
	public class ProgressReportEventArgs : EventArgs
	{
		/// <summary>
		/// Steptype gibt an, welcher Schritt aktiv ist.
		/// </summary>
		public readonly Stages ActiveStage;
		/// <summary>
		/// Prozentwert für die Bearbeitung des einzelnen Schrittes.
		/// </summary>
		public readonly int StageCompletion;

		/// <summary>
		/// Completion is a percentage of the active stage only, not of the whole measurement, so it
		/// starts again for each new stage.
		/// </summary>
		public ProgressReportEventArgs(Stages activeStage, int stageCompletion)
		{
			ActiveStage = activeStage;
			StageCompletion = stageCompletion;
		}

	}
}
