namespace LoadIdentificationAddIn.GUI
{
    using System.Linq;
    using System.Windows.Forms;
    using Lanrovel.Gui.ParameterToolbox;

    /// <summary>
    /// The 9400's results: those of the 8400, with the 9400's codes for the speed controller
    /// (C70, C71), the motor and load inertia (C273:1, C273:2) and the speed feedback filter (C497).
    /// </summary>
    public class ResultsControl9400 : ResultsControl8400
    {
        public ResultsControl9400()
        {
            FeedbackFilterSubIndex = 0;
            string[][] codes = { new[] { "parameterControl1", "C70" }, new[] { "parameterControl2", "C71" }, new[] { "parameterControl3", "C273:1" }, new[] { "parameterControl4", "C273:2" } };
            foreach (var code in codes)
                Controls.Find(code[0], true).OfType<ParameterControl>().Single().ParameterId = code[1];
        }
    }
}
