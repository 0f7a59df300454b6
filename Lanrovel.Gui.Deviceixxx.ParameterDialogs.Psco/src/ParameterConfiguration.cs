namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
    using System.Collections.Generic;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// One position of the parameter set changeover as it is exported and imported: the parameter
    /// at the position and its device values in the value sets, in set order.
    /// </summary>
    public class ParameterConfiguration
    {
        public ParameterConfiguration()
        {
            this.ParameterValues = new List<int>();
        }

        public int Position { get; set; }

        public IParameter Parameter { get; set; }

        public IList<int> ParameterValues { get; private set; }
    }
}
