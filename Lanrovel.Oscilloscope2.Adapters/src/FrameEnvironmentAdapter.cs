using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Engineering.AddOns;
using Lanrovel.Engineering.CommonResources;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Configuration;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Services.Action;
using Lanrovel.Services.Configuration;

namespace Lanrovel.Oscilloscope2.Adapters
{
    /// <summary>
    /// Version independent provider for GDE frame specific functions and operations
    /// </summary>
    internal class FrameEnvironmentAdapter : IFrameEnvironmentAdapter
    {
        /// <summary>
        /// Both fonts are static and created once for the process, so they are shared by every
        /// printed page and never disposed here.
        /// </summary>
        private static readonly Font PageTitleFont = new Font("Tahoma", 16);
        private static readonly Font TextBodyFont = new Font("Tahoma", 10);
        private ITracing _tracing;
        private IConfiguration _configuration;
        private static IFrameEnvironmentAdapter _instance;

        #region Singleton

        private IConfiguration Configuration
        {
            get
            {
                // The configuration service is looked up on first use and then kept. If the lookup
                // returns null, it is tried again on the next access.
                return _configuration ?? (_configuration = SystemManager.GetService<IConfiguration>());
            }
        }

        /// <summary>
        /// Returns the Singleton instance
        /// </summary>
        /// <returns>the Singleton instance</returns>
        public static IFrameEnvironmentAdapter GetInstance()
        {
            // Lazy singleton without locking; the constructor is protected so this is the only way
            // to get an instance.
            return _instance ?? (_instance = new FrameEnvironmentAdapter());
        }

        /// <summary>
        /// Creates and initializes an instance of <see cref="FrameEnvironmentAdapter"/>
        /// </summary>
        protected FrameEnvironmentAdapter()
        {
            
        }
        #endregion

        #region Provided Environment Resources

        /// <summary>
        /// the application's main window, in this case the GDE frame window
        /// </summary>
        public object FrameApplicationWindow
        {
            get { return SystemManager.Main; }
        }

        /// <summary>
        /// the path to the directory that the tool should use for its temporary files
        /// </summary>
        public string TemporaryDirectoryPath
        {
            get { return SystemManager.TemporaryDirectory.FullName; }
        }

        /// <summary>
        /// the path to the directory that the tool should use as its working directory
        /// </summary>
        public string WorkingDirectoryPath { get; private set; }

        /// <summary>
        /// the provider for all icons that can be used by the tool
        /// </summary>
        public IResourceProvider ResourceProvider
        {
            // A new provider is built on every read, so callers should not rely on reference
            // equality between reads.
            get { return new ResourceProvider(); }
        }

        /// <summary>
        /// Flag indicating if a project repository is available
        /// </summary>
        public bool IsProjectRepositoryAvailable
        {
            get { return false; }
        }

        /// <summary>
        /// Returns true if large icon set is preferred
        /// </summary>
        public bool IsLargeIconSetPreferred
        {
            get { return true; }
        }

        /// <summary>
        /// Indicates if the GDE is in a read-only mode.
        /// </summary>
        public bool IsViewOnlyModeActive 
        { 
            get
            {
                var actionManager = SystemManager.GetService<IActionManager>();
                if (actionManager == null)
                {
                    // With no action manager registered, the host is treated as editable rather
                    // than view-only.
                    return false;
                }
                
                return actionManager.ExecutionLevel == ActionManagerExecutionLevel.ViewOnly;
            } 
        }

        /// <summary>
        /// Indicates if the automotive add-on is installed.
        /// </summary>
        public bool IsAutomotiveAddOnInstalled 
        { 
            get
            {
                return AddOnManager.IsInstalled(AddOns.Automotive);                
            } 
        }

        /// <summary>
        /// The culture that is used to format numbers.
        /// </summary>
        public CultureInfo RegionalCulture
        {
            get { return CultureSettings.RegionalSettings; }
        }

        /// <summary>
        /// Gets the ITracing
        /// </summary>
        private ITracing Tracing
        {
            // Tracing is requested on first use with this adapter as owner and then reused for all
            // later log calls.
            get { return _tracing ?? (_tracing = SystemManager.GetTracing(this)); }
        }

        /// <summary>
        /// Allows to load additional symbol files.
        /// </summary>
        public bool IsExternalSymbolFileLoadOptionActive
        {
            get { return true; }
        }

        #endregion

        /// <summary>
        /// Paints a frame around the document encapsulated by rectF
        /// </summary>
        /// <param name="rectF"></param>
        /// <param name="graphics"></param>
        /// <param name="pages"></param>
        /// <param name="footerName"></param>
        /// <returns></returns>
        public RectangleF PrintDocumentFrame(RectangleF rectF, Graphics graphics, string pages, string footerName)
        {
            // The page text goes to the page-number slot and the footer name to the chapter slot
            // of the private overload.
            return PrintDocumentFrameI(rectF, graphics, pages, footerName);
        }

        public void SetGlobalToolOptionValue(string key, string value)
        {
            // Values are always written at machine scope, while reads search machine, user and
            // application scopes.
            Configuration.SetValue(StorageOption.ValueWillBeStoredForMachine, key, value);
        }

        /// <summary>
        /// Returns the value of the configuration element. Searches machine, user and application scopes.
        /// Returns default value if value does not exist.
        /// </summary>
        /// <param name="key">Name of the configuration element.</param>
        /// <param name="defaultValue">the default value that is returned in case that setting with key does not exist</param>
        /// <returns>Value of the configuration element.</returns>
        public string GetGlobalToolOptionValue(string key, string defaultValue)
        {
            return Configuration.GetValue(key, defaultValue);
        }

        #region Private

        /// <summary>
        /// Paints a frame around the document encapsulated by rectF
        /// </summary>
        /// <param name="rectPage">The area of the page to be framed.</param>
        /// <param name="grfx">The drawing layer of the page.</param>
        /// <param name="chapterName">String containing the name of the chapter.</param>
        /// <param name="pageNumberTxt">Text for the number of the current page.</param>
        /// <returns>The printable area left after frame has been drawn.</returns>
        private static RectangleF PrintDocumentFrameI(RectangleF rectPage, Graphics grfx, string pageNumberTxt, string chapterName)
        {

            RectangleF rectChapterName;
            // The frame, logo, lines, page number and date are drawn first; the chapter name is
            // drawn afterwards.
            RectangleF printableArea = PrintDocumentFrameI(rectPage, grfx, pageNumberTxt, out rectChapterName);

            // Print title
            if (grfx != null)
            {
                grfx.DrawString(chapterName, PageTitleFont, Brushes.Black, rectPage.X, rectPage.Top - PageTitleFont.Height);
                grfx.DrawString(chapterName, TextBodyFont, Brushes.Black, rectPage.X, rectPage.Bottom - TextBodyFont.Height);
            }

            return printableArea;
        }

        private static RectangleF PrintDocumentFrameI(RectangleF rectPage, Graphics grfx, string pageNumberTxt, out RectangleF rectChapterName)
        {
            // An OEM report header replaces the default logo when set. If it is not a Bitmap, the
            // cast gives null and the width lookup below throws.
            var parent = OEMSettings.ReportHeader != null ? OEMSettings.ReportHeader as Bitmap : EngineeringResources.LanrovelPrintoutLogo;

            // Print logo
            RectangleF rectLogo = new RectangleF(rectPage.Right - parent.Width * 0.25f, rectPage.Y, parent.Width * 0.25f, parent.Height * 0.25f);
            if (grfx != null)
            {
                grfx.DrawImage(parent, rectLogo);
            }

            Brush brush = new SolidBrush(Color.Black);

            // Print header line
            if (grfx != null)
            {
                // The 3-unit header rule sits 8 units below the logo's bottom edge.
                grfx.FillRectangle(brush, new Rectangle((int)rectPage.Left, (int)rectPage.Y + (int)rectLogo.Height + 8, (int)rectPage.Width, 3));
            }

            // Print footer
            Font font = TextBodyFont;
            // The footer rule sits a quarter line above the footer text. For example, with a
            // 16-unit font height it is at Bottom-20 and the text at Bottom-16.
            float footerTop = rectPage.Bottom - 1.25f * font.Height;
            float footerLine = rectPage.Bottom - font.Height;
            rectChapterName = new RectangleF(rectPage.X, footerLine, rectPage.Width, font.Height);

            if (grfx != null)
            {
                // Print footer line
                var format = new StringFormat { Alignment = StringAlignment.Center };
                // Coordinates are truncated to int, so the rule may shift by up to one unit from
                // the float layout.
                grfx.FillRectangle(brush, new Rectangle((int)rectPage.X, (int)footerTop, (int)rectPage.Width, 3));

                // Print page number
                string output = Resources.Page + " " + pageNumberTxt;
                SizeF sizeOutput = grfx.MeasureString(output, font);
                // The page number is right-aligned by measuring its width first.
                grfx.DrawString(output, font, Brushes.Black, rectPage.Right - sizeOutput.Width, footerLine);

                // date 
                DateTime today = DateTime.Today;
                // The long date uses the current thread culture, not RegionalCulture.
                output = today.ToLongDateString();
                var rect = new RectangleF(rectPage.X, footerLine, rectPage.Width, font.Height);
                grfx.DrawString(output, font, Brushes.Black, rect, format);
            }

            float dataTop = rectLogo.Bottom + TextBodyFont.Height;
            // The body starts one text line below the logo and ends one line above the footer
            // rule. For example, with a logo bottom at 50, a font height of 16 and footerTop at
            // 1000, this gives top 66 and height 918.
            return new RectangleF(rectPage.X, dataTop, rectPage.Width, (footerTop - font.Height) - dataTop);
        }
        #endregion

        #region Colors
        
        /// <summary> The tool's panel box back ground color. </summary>
        public int PanelBoxBackgroundColor
        {
            // Colours are returned as packed ARGB ints so callers need no System.Drawing colour
            // type.
            get { return Colors.PanelBoxBackground.ToArgb(); }
        }

        /// <summary> The tool's panel box border color. </summary>
        public int PanelBoxLineColor
        {
            get { return Colors.PanelBoxLine.ToArgb(); }
        }

        /// <summary> The tool's active filter back ground color. </summary>
        public int ActiveFilterBackgroundColor
        {
            get { return Colors.FilterActiveColor.ToArgb(); }
        }
        #endregion

        #region Log methods

        /// <summary>
        /// shows an error messagebox and logs the error message via trace manager
        /// </summary>
        /// <param name="text">the error message</param>
        public void ShowError(string text)
        {
            // The owner is null if the main window is not an IWin32Window. The message box blocks
            // until closed, so the trace entry is written only afterwards.
            MessageBox.Show(FrameApplicationWindow as IWin32Window, text, Resources.Oscilloscope, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            ShowQuietError(text);
        }

        /// <summary>
        /// shows an error messagebox and logs the error text and the exception via trace manager
        /// </summary>
        /// <param name="text">the error text</param>
        /// <param name="exception">the exception</param>
        public void ShowError(string text, Exception exception)
        {
            MessageBox.Show(FrameApplicationWindow as IWin32Window, text, Resources.Oscilloscope, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            ShowQuietError(text, exception);
        }

        /// <summary>
        /// logs an error message via trace manager
        /// </summary>
        /// <param name="text">the error message/text</param>
        public void ShowQuietError(string text)
        {
            Tracing.Error(text);
        }

        /// <summary>
        /// logs an exception and message via trace manager
        /// </summary>
        /// <param name="text">the text/message</param>
        /// <param name="exception">the exception</param>
        public void ShowQuietError(string text, Exception exception)
        {
            Tracing.Exception(text, exception);
        }
        #endregion

    }
}
