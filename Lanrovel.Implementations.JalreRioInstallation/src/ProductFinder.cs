/*
 * Describes an online-only Product Finder entry whose single launch target is a fixed set of web
 * links rather than an installed executable. It overrides ExecutableInfos, so the registry lookup
 * in ProgramBase never runs. Enabled follows the current internet connection state. A watcher
 * created in the constructor reports connection changes through EnabledChanged, so listeners can
 * refresh the entry without polling.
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
    internal class ProductFinder : ProgramBase, INavigatorProgram
    {
        /// <summary>
        /// Each instance creates its own watcher. Every state change becomes an EnabledChanged
        /// event carrying the new online flag.
        /// </summary>
        public ProductFinder()
        {
            // Watch Internet Connection!
            var watcher = new InternetConnectionWatcher(true);
            watcher.InternetConnectionStateChanged += this.watcher_InternetConnectionStateChanged;
        }
        public override string Name
        {
            get { return "EASY Product Finder"; }
        }


        public override bool Versioned
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Queried on every read. It is not based on ExecutableInfos, because that collection
        /// always holds one entry here.
        /// </summary>
        public override bool Enabled
        {
            get { return InternetConnectionWatcher.GetInternetConnectionState().Online; }
        }

        /// <summary>
        /// Built afresh on each read: one info whose default URL is used for cultures without an
        /// entry, plus German, French and Italian variants. Execute resolves it through GetUrl with
        /// the current culture.
        /// </summary>
        public override ReadOnlyCollection<IExecutableInfo> ExecutableInfos
        {
            get
            {
                var executableInfo = new ExecutableInfo(new Uri("http://dsc.productfinder.example/dsc/deepLink.jsp?lang=E"));
                executableInfo.AddUrl(new CultureInfo("de"), new Uri("http://dsc.productfinder.example/dsc/deepLink.jsp?lang=D"));
                executableInfo.AddUrl(new CultureInfo("fr"), new Uri("http://dsc.productfinder.example/dsc/deepLink.jsp?lang=F"));
                executableInfo.AddUrl(new CultureInfo("it"), new Uri("http://dsc.productfinder.example/dsc/deepLink.jsp?lang=I"));
                var list = new List<IExecutableInfo>();
                list.Add(executableInfo);
                return new ReadOnlyCollection<IExecutableInfo>(list);
            }
        }
        /// <summary>
        /// Returning null keeps the base class from reading a registry value for this program.
        /// </summary>
        protected override FileInfo GetExecutableProgram(RegistryKey applicationRegistryKey)
        {
            return null;
        }

        /// <summary>
        /// Read only by StartExe. A URL launched through StartLink never gets the navigator switch
        /// anyway.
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
        /// The watcher passes its new state on, so Enabled and this event agree on the online flag.
        /// </summary>
        private void watcher_InternetConnectionStateChanged(object sender, StateChangedEventArgs e)
        {
            this.OnEnabledChanged(new ProgramChangedEventArgs(this, e.State.Online, true));
        }
    }
}
