namespace Lanrovel.GuiToolbox
{
    using System.Windows.Forms;

    /// <summary>
    /// The splash window shown while the program starts; message boxes close it or take it as
    /// their owner.
    /// </summary>
    public class SplashScreen : Form
    {
        public SplashScreen()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            Instance = this;
        }

        /// <summary>
        /// Gets the splash window while it is open.
        /// </summary>
        public static SplashScreen Instance { get; private set; }

        public static void CloseSplash()
        {
            var splash = Instance;
            Instance = null;
            splash?.Close();
        }
    }
}
