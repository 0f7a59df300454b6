/*
 * Describes an online-only navigator entry that opens a web page chosen by culture and has no
 * local executable. Enabled is read live from the connection state. A watcher started in the
 * constructor reports connection changes through OnEnabledChanged.
 */
using System;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.JalreRioInstallation;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    internal class EasyExplorer : ProgramBase, INavigatorProgram
    {
        public EasyExplorer()
        {
            // Starts polling at once; the watcher is not kept in a field, only subscribed to.
            var watcher = new InternetConnectionWatcher(true);
            watcher.InternetConnectionStateChanged += watcher_InternetConnectionStateChanged;
        }

        public override string Name
        {
            get { return "EASY Explorer"; }
        }

        public override bool Versioned
        {
            get { return false; }
        }

        public override bool Enabled
        {
            get
            {
                // Checked anew on each read rather than cached.
                var state = InternetConnectionWatcher.GetInternetConnectionState();
                return state.Online;
            }
        }

        public override ReadOnlyCollection<IExecutableInfo> ExecutableInfos
        {
            get
            {
                var englishUrl = new Uri("http://productfinder.example/dsc/index.jsp?redirect=qst&lang=E");
                // Built afresh on every read. English is the constructor URL, and German, French
                // and Italian are added per culture.
                var executableInfo = new Model.ExecutableInfo(englishUrl);
                executableInfo.AddUrl(new CultureInfo("de"), new Uri("http://productfinder.example/dsc/index.jsp?redirect=qst&lang=D"));
                executableInfo.AddUrl(new CultureInfo("fr"), new Uri("http://productfinder.example/dsc/index.jsp?redirect=qst&lang=F"));
                executableInfo.AddUrl(new CultureInfo("it"), new Uri("http://productfinder.example/dsc/index.jsp?redirect=qst&lang=I"));
                return new ReadOnlyCollection<IExecutableInfo>(new[] { executableInfo });
            }
        }

        protected override FileInfo GetExecutableProgram(Microsoft.Win32.RegistryKey applicationRegistryKey)
        {
            // No local program exists for this entry, so the registry key is ignored.
            return null;
        }

        public override bool UseNavigatorStartArgument
        {
            get { return false; }
        }

        public override bool IsOnlineProgram
        {
            get { return true; }
        }

        private void watcher_InternetConnectionStateChanged(object sender, StateChangedEventArgs e)
        {
            // Called on the watcher's timer thread when any part of the connection state changes,
            // not only Online.
            OnEnabledChanged(new ProgramChangedEventArgs(this, e.State.Online, true));
        }
    }
}
