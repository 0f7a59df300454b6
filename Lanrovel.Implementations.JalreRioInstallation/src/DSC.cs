/*
 * Describes an online-only navigator entry that opens a web page chosen by culture, and counts as
 * enabled only while the machine reports an internet connection. Enabled reads the connection
 * state each time it is asked. A watcher created in the constructor pushes connection changes
 * through OnEnabledChanged, so listeners learn of them without polling. ExecutableInfos builds a
 * single URL-based entry, and GetExecutableProgram resolves a local executable from a registry
 * value.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using Lanrovel.Engineering;
using Lanrovel.Model.JalreRioInstallation;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    internal class DSC : ProgramBase, INavigatorProgram
    {
        public DSC()
        {
            // Passing true takes a first snapshot and starts polling at once; the watcher is not
            // stored in a field, only subscribed to.
            var watcher = new InternetConnectionWatcher(true);
            watcher.InternetConnectionStateChanged += watcher_InternetConnectionStateChanged;
        }

        public override string Name
        {
            get { return "EASY Product Finder"; }
        }

        public override bool Versioned
        {
            get { return false; }
        }

        public override bool Enabled
        {
            get
            {
                // Read fresh on every access rather than cached, so two reads can differ.
                var state = InternetConnectionWatcher.GetInternetConnectionState();
                return state.Online;
            }
        }

        public override ReadOnlyCollection<IExecutableInfo> ExecutableInfos
        {
            get
            {
                var englishUrl = new Uri("http://productfinder.example/dsc/deepLink.jsp?lang=E");
                // The English URL goes to the constructor; the four AddUrl calls add
                // culture-specific URLs for de, fr, it and ru. A new entry is built on every read.
                var executableInfo = new Model.ExecutableInfo(englishUrl);
                executableInfo.AddUrl(new CultureInfo("de"), new Uri("http://productfinder.example"));
                executableInfo.AddUrl(new CultureInfo("fr"), new Uri("http://productfinder.example/dsc/deepLink.jsp?lang=F"));
                executableInfo.AddUrl(new CultureInfo("it"), new Uri("http://productfinder.example/dsc/deepLink.jsp?lang=I"));
                executableInfo.AddUrl(new CultureInfo("ru"), new Uri("http://productfinder.example/dsc/deepLink.jsp?lang=R"));
                return new ReadOnlyCollection<IExecutableInfo>(new[] {executableInfo});
            }
        }

        public override bool IsOnlineProgram
        {
            get { return true; }
        }

        protected override string RegistryPath
        {
            get { return @"Lanrovel\dsc"; }
        }

        protected override FileInfo GetExecutableProgram(Microsoft.Win32.RegistryKey applicationRegistryKey)
        {
            // A missing BaseDir value, or one that is not a string, gives null through the as
            // cast, and the method returns null.
            var baseDir = applicationRegistryKey.GetValue("BaseDir") as string;
            FileInfo executable;
            if (baseDir != null)
            {
                try
                {
                    // Path.Combine or FileInfo throws on malformed paths such as ones with invalid
                    // characters, and the catch turns that into null; the file's existence is not
                    // checked.
                    executable = new FileInfo(Path.Combine(baseDir, "DSC.exe"));
                }
                catch (Exception)
                {
                    executable = null;
                }
            }
            else
            {
                return null;
            }
            return executable;
        }

        public override bool UseNavigatorStartArgument
        {
            get { return false; }
        }

        private void watcher_InternetConnectionStateChanged(object sender, StateChangedEventArgs e)
        {
            // Runs on the watcher's timer thread and fires on any change of connection state, so
            // it can report the same Online value again when only another field changed.
            OnEnabledChanged(new ProgramChangedEventArgs(this, e.State.Online, true));
        }
    }
}
