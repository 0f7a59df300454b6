namespace Lanrovel.Model.Action
{
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// A command of the program that buttons and tool bars show and run; it tells them through
    /// <see cref="INotifyPropertyChanged"/> when its text, state or image changes.
    /// </summary>
    public interface IAction : INotifyPropertyChanged
    {
        string Name { get; }

        string Text { get; }

        string Description { get; }

        Image Image { get; }

        bool Enabled { get; }

        bool Visible { get; }

        bool Checked { get; }

        /// <summary>
        /// Gets whether running the action does something of its own (a composite action may only
        /// open its menu).
        /// </summary>
        bool IsExecuteDefined { get; }

        object Tag { get; }

        void Execute();
    }
}
