/*
 * Pairs a layer number with its display text; ToString returns the text so list controls without a
 * template show it.
 */
namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.ViewModel
{
	public class LayerFilterItem
	{
		public LayerFilterItem(int value, string text)
		{
			Value = value;
			Text = text;
		}

		public int Value { get; }

		public string Text { get; }

		public override string ToString()
		{
			return Text;
		}
	}
}
