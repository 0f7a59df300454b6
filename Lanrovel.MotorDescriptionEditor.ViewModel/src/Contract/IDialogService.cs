/*
 * Shows a dialog of a given type with content lines and returns its result.
 */
namespace Lanrovel.MotorDescriptionEditor.Contract
{
    using System.Collections.Generic;

    /// <summary>Shows the editor's messages.</summary>
    internal interface IDialogService
    {
        MDEDialogResult ShowDialog(DialogType dialogType, List<string> contentList);
    }
}
