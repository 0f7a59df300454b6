namespace Lanrovel.Gui.ParameterToolbox
{
    using System;

    using Lanrovel.Model.ParameterGuiManager;

    /// <summary>
    /// Event arguments carrying a parameter editor.
    /// </summary>
    public class ParameterEditorEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the editor.
        /// </summary>
        public IParameterEditor Editor { get; set; }
    }
}
