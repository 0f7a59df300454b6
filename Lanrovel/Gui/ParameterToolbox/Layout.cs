namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// Named layouts of <see cref="ParameterControl.LanrovelLayout"/> for the columns of a table:
    /// the rows below the first show the value alone, the first row also the name above it; a
    /// single parameter its name beside its value.
    /// </summary>
    public static class Layout
    {
        public const int Text0 = ParameterControl.LanrovelLayoutOptions.VisualizedParameterValueRight;
        public const int Text1 = ParameterControl.LanrovelLayoutOptions.VisualizedParameterName | ParameterControl.LanrovelLayoutOptions.VisualizedParameterValueRight;
        public const int Text2 = Text0;
        public const int Text4 = Text0;
        public const int Text9 = ParameterControl.LanrovelLayoutOptions.VisualizedParameterName | ParameterControl.LanrovelLayoutOptions.VisualizedParameterValueBottom;
        public const int Text11 = Text9;
        public const int Text13 = Text9;
        public const int Canopen = Text1;
        // The i900 fieldbus page's layouts: the name above or left of the value.
        public const int Top = Text9;
        public const int Left = Text1;
        // The i900 motor feedback page's layouts: the value right of the name.
        public const int Desktop1 = Text1;
        public const int Desktop3 = Text1;
        public const int Desktop4Plus = Text1;
    }
}
