namespace Lanrovel.Engineering.Parameters.Gui.Wpf.Controls.ParameterDetails
{
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;

    /// <summary>
    /// The details box of a parameter list: the WPF details view in an element host. Where WPF cannot be loaded
    /// (Mono has neither WPF nor its WinForms host) the box is an empty panel and shows nothing, so that the list
    /// itself still runs.
    /// </summary>
    public sealed class ParameterDetailsBox
    {
        private readonly Action<ParameterProperty> show;

        private ParameterDetailsBox(Control control, Action<ParameterProperty> show)
        {
            this.Control = control;
            this.show = show;
        }

        /// <summary>The box's control in the list's info panel.</summary>
        public Control Control { get; }

        /// <summary>The details the box shows.</summary>
        public ParameterProperty ParameterProperty
        {
            set { this.show(value); }
        }

        public static ParameterDetailsBox Create()
        {
            try
            {
                return CreateDetailsView();
            }
            catch (Exception e) when (e is TypeLoadException || e is FileNotFoundException)
            {
                return new ParameterDetailsBox(new Panel(), property => { });
            }
        }

        /// <summary>Loads the WPF types only when called, so that a platform without them fails here alone.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ParameterDetailsBox CreateDetailsView()
        {
            var details = new ParameterDetailsControl();
            details.InitializeComponent();
            return new ParameterDetailsBox(new ElementHost { Child = details }, property => details.ParameterProperty = property);
        }
    }
}
