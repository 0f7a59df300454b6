/*
 * Holds what GetConnection found: all matching display names, a short label built from the first
 * one, and whether several matched.
 */
using System.Collections.Generic;

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.IoTerminals
{
    #region Public Classes

    public class ConnectionResult
    {
        #region Public Properties

        public string Text { get; set; }

        public bool ShowDialog { get; set; }

        public IList<string> Connections { get; set; }

        #endregion Public Properties
    }

    #endregion Public Classes
}
