/*
 * Describes the CAD variant of the online Product Finder. Its single launch target is a
 * culture-dependent web link, and it has no installed executable. ExecutableInfos is overridden
 * with fixed links whose query strings also carry an application and tracking parameters, so the
 * base class's registry scan is bypassed. The program counts as enabled only while an internet
 * connection is reported. A watcher created in the constructor turns connection changes into
 * EnabledChanged events.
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
    internal class ProductFinderCad : ProgramBase, INavigatorProgram
    {
        /// <summary>
        /// Subscribes to this instance's own watcher. Connection changes reach listeners only
        /// through the handler attached here.
        /// </summary>
        public ProductFinderCad()
        {
            // Watch Internet Connection!
            var watcher = new InternetConnectionWatcher(true);
            watcher.InternetConnectionStateChanged += this.watcher_InternetConnectionStateChanged;
        }
        public override string Name
        {
            get { return "EASY Product Finder CAD"; }
        }


        public override bool Versioned
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the connection each time it is read. Without this override the entry would always
        /// appear enabled, because ExecutableInfos is never empty.
        /// </summary>
        public override bool Enabled
        {
            get { return InternetConnectionWatcher.GetInternetConnectionState().Online; }
        }

        /// <summary>
        /// Rebuilt on every read. There is one info with a default link and German, French and
        /// Italian alternatives, and the current culture picks among them when Execute calls
        /// GetUrl.
        /// </summary>
        public override ReadOnlyCollection<IExecutableInfo> ExecutableInfos
        {
            get
            {
                var executableInfo = new ExecutableInfo(new Uri("http://dsc.productfinder.example/dsc/deepLink.jsp?lang=E&application=cad&pk_campaign=dsc_deep-link&pk_kwd=navi_cad"));
                executableInfo.AddUrl(new CultureInfo("de"), new Uri("http://dsc.productfinder.example/dsc/deepLink.jsp?lang=D&application=cad&pk_campaign=dsc_deep-link&pk_kwd=navi_cad"));
                executableInfo.AddUrl(new CultureInfo("fr"), new Uri("http://dsc.productfinder.example/dsc/deepLink.jsp?lang=F&application=cad&pk_campaign=dsc_deep-link&pk_kwd=navi_cad"));
                executableInfo.AddUrl(new CultureInfo("it"), new Uri("http://dsc.productfinder.example/dsc/deepLink.jsp?lang=I&application=cad&pk_campaign=dsc_deep-link&pk_kwd=navi_cad"));
                var list = new List<IExecutableInfo>();
                list.Add(executableInfo);
                return new ReadOnlyCollection<IExecutableInfo>(list);
            }
        }
        /// <summary>
        /// Prevents any registry-based executable lookup for this online entry.
        /// </summary>
        protected override FileInfo GetExecutableProgram(RegistryKey applicationRegistryKey)
        {
            return null;
        }

        /// <summary>
        /// Consulted by StartExe only; link launches never add the navigator switch.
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
        /// Relays the watcher's online flag as this program's enabled state.
        /// </summary>
        private void watcher_InternetConnectionStateChanged(object sender, StateChangedEventArgs e)
        {
            this.OnEnabledChanged(new ProgramChangedEventArgs(this, e.State.Online, true));
        }
    }
}
