// Stand-in for MaterialDesignThemes.Wpf's DialogHost, as the setup frame GUI (part 033) uses
// it: a content control that shows one dialog content at a time, opened with Show and closed
// through its session or CloseDialogCommand; Show's task ends with the value the dialog closed
// with.
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MaterialDesignThemes.Wpf
{
    public delegate void DialogOpenedEventHandler(object sender, DialogOpenedEventArgs eventArgs);

    public class DialogOpenedEventArgs : RoutedEventArgs
    {
        public DialogOpenedEventArgs(DialogSession session) { Session = session; }
        public DialogSession Session { get; }
    }

    /// <summary>One shown dialog: closing it ends the Show call with the given result.</summary>
    public class DialogSession
    {
        private readonly TaskCompletionSource<object> completion = new TaskCompletionSource<object>();
        private readonly DialogHost host;

        internal DialogSession(DialogHost host, object content) { this.host = host; Content = content; }

        public object Content { get; }
        public bool IsEnded { get; private set; }
        internal Task<object> Task { get { return completion.Task; } }

        public void Close() { Close(null); }

        public void Close(object parameter)
        {
            if (IsEnded) return;
            IsEnded = true;
            host?.OnSessionClosed(this);
            completion.TrySetResult(parameter);
        }
    }

    public class DialogHost : ContentControl
    {
        public static readonly RoutedCommand CloseDialogCommand = new RoutedCommand("CloseDialog", typeof(DialogHost));

        private static DialogHost current;
        private DialogSession session;

        public DialogHost()
        {
            current = this;
            CommandBindings.Add(new CommandBinding(CloseDialogCommand, (s, e) => session?.Close(e.Parameter)));
        }

        /// <summary>The content shown while a dialog is open.</summary>
        public object DialogContent { get; private set; }
        public bool IsOpen { get { return session != null && !session.IsEnded; } }

        /// <summary>Shows the content in the application's dialog host; the task ends when its session closes.</summary>
        public static Task<object> Show(object content, DialogOpenedEventHandler openedEventHandler)
        {
            var host = current;
            if (host?.session != null && !host.session.IsEnded)
                throw new InvalidOperationException("DialogHost is already open.");
            var dialogSession = new DialogSession(host, content);
            if (host != null)
            {
                host.session = dialogSession;
                host.DialogContent = content;
            }
            openedEventHandler?.Invoke(host, new DialogOpenedEventArgs(dialogSession));
            return dialogSession.Task;
        }

        internal void OnSessionClosed(DialogSession closed)
        {
            if (session != closed) return;
            session = null;
            DialogContent = null;
        }
    }
}
