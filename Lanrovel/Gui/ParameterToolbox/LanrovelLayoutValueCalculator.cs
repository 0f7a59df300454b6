/*
 * Combines the two options into layout bit flags. BaseMetrics gives the name with the value on the
 * right. ControlHeightStretch moves the value below the name instead. A missing or false option
 * adds nothing, so an empty dictionary gives 0.
 */
namespace Lanrovel.Gui.ParameterToolbox
{
    using System.Collections.Generic;
    using Options = ParameterControl.LanrovelLayoutOptions;

    /// <summary>
    /// Turns the chosen <see cref="LanrovelLayoutOption"/>s into a <see cref="ParameterControl.LanrovelLayout"/> value.
    /// </summary>
    public static class LanrovelLayoutValueCalculator
    {
        public static int GetLanrovelLayoutValue(Dictionary<LanrovelLayoutOption, bool> options)
        {
            var layout = 0;
            if (options.TryGetValue(LanrovelLayoutOption.BaseMetrics, out var baseMetrics) && baseMetrics)
            {
                layout = Options.VisualizedParameterName | Options.VisualizedParameterValueRight;
            }

            if (options.TryGetValue(LanrovelLayoutOption.ControlHeightStretch, out var stretch) && stretch)
            {
                // The right-side bit is cleared before the bottom bit is set, so with both options
                // true the result is Name | ValueBottom.
                layout = (layout & ~Options.VisualizedParameterValueRight) | Options.VisualizedParameterName | Options.VisualizedParameterValueBottom;
            }

            return layout;
        }
    }
}
