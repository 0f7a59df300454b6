/*
 * Describes the Basic Sizing variant of the online Product Finder, which launches a web page
 * chosen by culture instead of a local program. ExecutableInfos is replaced by a single info built
 * from fixed links, so no registry path is needed. Availability follows the internet connection:
 * Enabled asks for the state directly, and a watcher set up in the constructor raises
 * EnabledChanged whenever that state flips.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Implementations.JalreRioInstallation.Model;
using Lanrovel.Model.JalreRioInstallation;
using Microsoft.Win32;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    internal class ProductFinderBasicSizing : ProgramBase, INavigatorProgram
    {
        /// <summary>
        /// The watcher exists per instance. Its handler is the only link between connection changes
        /// and this program's EnabledChanged event.
        /// </summary>
        public ProductFinderBasicSizing()
        {
            // Watch Internet Connection!
            var watcher = new InternetConnectionWatcher(true);
            watcher.InternetConnectionStateChanged += this.watcher_InternetConnectionStateChanged;
        }
        public override string Name
        {
            get { return "EASY Product Finder Basic Sizing"; }
        }


        public override bool Versioned
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Reflects the live connection state on each read, so the entry reads as disabled while
        /// offline even though it always has one link.
        /// </summary>
        public override bool Enabled
        {
            get { return InternetConnectionWatcher.GetInternetConnectionState().Online; }
        }

        /// <summary>
        /// Returns a new collection with one info on each call. German, French and Italian cultures
        /// get their own page; any other culture falls back to the default link given to the
        /// constructor.
        /// </summary>
        public override ReadOnlyCollection<IExecutableInfo> ExecutableInfos
        {
            get
            {
                var executableInfo = new ExecutableInfo(new Uri("http://dsc.productfinder.example/dsc/index.jsp?redirect=qst&lang=E"));
                executableInfo.AddUrl(new CultureInfo("de"), new Uri("http://dsc.productfinder.example/dsc/index.jsp?redirect=qst&lang=D"));
                executableInfo.AddUrl(new CultureInfo("fr"), new Uri("http://dsc.productfinder.example/dsc/index.jsp?redirect=qst&lang=F"));
                executableInfo.AddUrl(new CultureInfo("it"), new Uri("http://dsc.productfinder.example/dsc/index.jsp?redirect=qst&lang=I"));

                var list = new List<IExecutableInfo>();
                list.Add(executableInfo);
                return new ReadOnlyCollection<IExecutableInfo>(list);
            }
        }
        /// <summary>
        /// Never reached through the overridden ExecutableInfos, but it guarantees that no registry
        /// executable is ever reported.
        /// </summary>
        protected override FileInfo GetExecutableProgram(RegistryKey applicationRegistryKey)
        {
            return null;
        }

        /// <summary>
        /// Only StartExe applies this flag; the link path ignores it.
        /// </summary>
        public override bool UseNavigatorStartArgument
        {
            get { return false; }
        }
        public override bool IsOnlineProgram
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Forwards the watcher's online flag unchanged into a ProgramChangedEventArgs for this
        /// program.
        /// </summary>
        private void watcher_InternetConnectionStateChanged(object sender, StateChangedEventArgs e)
        {
            this.OnEnabledChanged(new ProgramChangedEventArgs(this, e.State.Online, true));
        }
    }
}
