/*
 * Copies a graph view to the clipboard as text, table, image or raw values.
 */
namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface IClipboardOperator
	{
		void CopyAsText(IGraphView graphView);
		void CopyAsTable(IGraphView graphView);
		void CopyAsImage(IGraphView graphView);
		void CopyAsRawValues(IGraphView graphView);
	}
}
