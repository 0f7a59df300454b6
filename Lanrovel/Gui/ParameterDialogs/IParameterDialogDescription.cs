namespace Lanrovel.Gui.ParameterDialogs
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Describes one parameter dialog: its id, the name shown in the dialog tree, the control type
    /// that shows it and the dialogs below it.
    /// </summary>
    public interface IParameterDialogDescription
    {
        string Id { get; }

        string DisplayName { get; }

        Type ParameterDialogType { get; }

        IEnumerable<IParameterDialogDescription> SubElements { get; }
    }
}
