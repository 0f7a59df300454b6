/*
 * Lets one process per user and name act as a receiver that other processes can ask to close or to
 * activate with arguments, over a Windows IPC remoting channel. The receiver registers an IPC
 * server channel and publishes this type as a singleton under the name. Senders get a proxy
 * through a client channel and call OnCloseApplication or OnActivateApplication, which run in the
 * receiving process and raise the static DoClose or DoActivate events there. Both sides derive the
 * port from the same name and the current Windows user. Failures on either side go to the event
 * log rather than being thrown.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Lanrovel.Engineering
{
    internal class ApplicationRemoting : MarshalByRefObject
    {
        /// <returns>Whether this process now holds the receiver: only one process can hold a name's channel.</returns>
        public bool InitializeReceiver(string name)
        {
            try
            {
                // The port name embeds the Windows user name, so the same name run under another
                // account uses a separate port; any failure to create or register the channel ends
                // in the catch below and yields false.
                var ipcServerChannel = new IpcServerChannel(GetPortName(name));
                ChannelServices.RegisterChannel(ipcServerChannel, false);
                // Singleton mode serves every remote call with one instance in this process; the
                // object URI is the bare name, which is the path GetRemotingObject appends to the
                // port.
                RemotingConfiguration.RegisterWellKnownServiceType(
                    GetType(),
                    name,
                    WellKnownObjectMode.Singleton);
                return true;
            }
            catch
            {
                WriteLog("Can not register server channel");
                return false;
            }
        }

        /// <summary>
        /// Static, so handlers subscribed in the receiving process are raised whichever instance
        /// remoting uses to serve the call.
        /// </summary>
        public static event EventHandler DoClose;

        public static event EventHandler<ActivationEventArgs> DoActivate;

        [SecurityCritical]
        public static void CloseApplication(string name)
        {
            try
            {
                ApplicationRemoting remotingObj = GetRemotingObject(name);

                if (remotingObj != null)
                {
                    remotingObj.OnCloseApplication();
                }
            }
            catch
            {
                WriteLog("Error at sending close event");
            }
        }

        public void OnCloseApplication()
        {
            if (DoClose != null)
                DoClose(this, new EventArgs());
        }

        [SecurityCritical]
        public static void ActivateApplication(string name)
        {
            try
            {
                ApplicationRemoting remotingObj = GetRemotingObject(name);

                if (remotingObj != null)
                {
                    // Passing null means DoActivate handlers get ActivationEventArgs whose
                    // Arguments is null, not an empty sequence.
                    remotingObj.OnActivateApplication(null);
                }
            }
            catch
            {
                WriteLog("Error at sending activating event");
            }
        }

        [SecurityCritical]
        public static void ActivateApplication(string name, string[] args)
        {
            try
            {
                ApplicationRemoting remotingObj = GetRemotingObject(name);

                if (remotingObj != null)
                {
                    remotingObj.OnActivateApplication(args);
                }
            }
            catch
            {
                WriteLog("Error at sending activating event");
            }
        }

        public void OnActivateApplication(string[] args)
        {
            if (DoActivate != null)
                DoActivate(this, new ActivationEventArgs(args));
        }

        [SecurityCritical]
        private static ApplicationRemoting GetRemotingObject(string name)
        {
            // The client channel is registered only around the proxy lookup and is unregistered in
            // finally before the proxy is returned.
            var clientChannel = new IpcClientChannel();
            try
            {
                ChannelServices.RegisterChannel(clientChannel, false);

                // The host part must be the same port string InitializeReceiver registered and the
                // path the same name, so sender and receiver must pass identical names.
                var uri = string.Format(CultureInfo.InvariantCulture, "ipc://{0}/{1}", GetPortName(name), name);

                return Activator.GetObject(typeof (ApplicationRemoting), uri) as ApplicationRemoting;
            }
            finally
            {
                ChannelServices.UnregisterChannel(clientChannel);
            }
        }

        private static string GetPortName(string name)
        {
            // Fallback used when no Windows identity is available; e.g. user U and name N give the
            // port Lanrovel.Engineering.U.N.
            string userName = "User";

            WindowsIdentity currentUser = WindowsIdentity.GetCurrent();
            if (currentUser != null)
                userName = currentUser.Name;

            return string.Format(CultureInfo.InvariantCulture, "Lanrovel.Engineering.{0}.{1}", userName, name);
        }

        private static void WriteLog(string message)
        {
            try
            {
                // The message is passed as the format string and written under
                // EventLogWriter.CurrentEventSource; exceptions from logging are swallowed so the
                // callers' catch blocks cannot throw.
                EventLogWriter.WriteLog(EventLogEntryType.Error, message);
            }
            catch
            {
                // already registered ?
            }
        }

    }
}
