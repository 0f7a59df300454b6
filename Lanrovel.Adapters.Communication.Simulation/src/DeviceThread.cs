/*
 * Runs a device behaviour on a background thread that calls Execute and then sleeps Interval
 * milliseconds, in a loop until Stop clears the shared threadActive flag. Subclasses hook OnStart,
 * OnStop and Execute. Start runs OnStart on the caller's thread before the worker starts.
 */
using System.Globalization;
using System.Threading;
using System.Xml;

namespace Lanrovel.Adapters.Communication.Simulation
{
    /// <summary>
    /// Base class for behavioral threads.
    /// </summary>
    public abstract class DeviceThread
    {
        private bool threadActive = false;
        protected DeviceThread(SimulatedDevice device)
        {
            this.Device = device;
            this.Interval = 1000;
        }

        protected DeviceThread(SimulatedDevice device, int interval)
        {
            this.Device = device;
            this.Interval = interval;
        }

        public SimulatedDevice Device { get; private set; }

        public int Interval { get; set; }

        public virtual void Initialize(XmlElement xmlElement)
        {
            if (xmlElement.HasAttribute("Interval"))
            {
                // A non-numeric attribute makes int.Parse throw. Without the attribute, the
                // constructor's Interval stays (1000 ms by default).
                Interval = int.Parse(xmlElement.GetAttribute("Interval"), CultureInfo.InvariantCulture);
            }
        }

        public void Start()
        {
            // A second Start while the loop is running returns without creating another thread.
            if (this.threadActive)
            {
                return;
            }

            this.OnStart();
            this.threadActive = true;

            Thread thread = new Thread(DoWork) { IsBackground = true, Name = this.GetType().Name };
            thread.Start();
        }

        public void Stop()
        {
            this.threadActive = false;
            // OnStop runs right away, while the worker may still be inside Execute or Sleep. The
            // loop exits only when it next checks the flag.
            this.OnStop();
        }

        private void DoWork()
        {
            while (this.threadActive)
            {
                this.Execute();
                Thread.Sleep(this.Interval);
            }
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void Execute()
        {
        }
    }
}
