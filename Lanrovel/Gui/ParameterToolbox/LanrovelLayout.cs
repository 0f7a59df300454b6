namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// Named layouts of <see cref="ParameterControl.LanrovelLayout"/>: combinations of
    /// <see cref="ParameterControl.LanrovelLayoutOptions"/>.
    /// </summary>
    public static class LanrovelLayout
    {
        /// <summary>The name as a caption above the value.</summary>
        public const int Caption = ParameterControl.LanrovelLayoutOptions.VisualizedParameterName | ParameterControl.LanrovelLayoutOptions.VisualizedParameterValueBottom;

        /// <summary>The name on the left, the value to its right.</summary>
        public const int Left = ParameterControl.LanrovelLayoutOptions.VisualizedParameterName | ParameterControl.LanrovelLayoutOptions.VisualizedParameterValueRight;

        /// <summary>The value and unit alone, without the name.</summary>
        public const int None = 0;

        /// <summary>The name with the value beside it (the toolbox's default).</summary>
        public const int LCA1 = ParameterControl.LanrovelLayoutOptions.VisualizedParameterName;

        public const int LcSRD = Left;

        public const int Horizontal = Left;

        public const int Vertical2 = Caption;

        // The c500 pages' layouts: the name with the value at its right.
        public const int Layout1 = Left;

        public const int Scaled = Left;

        // The 9400 pages' layouts: each shows the name with the value at its right.
        public const int ModuleZeroPoint = Left;

        public const int Desktop = Left;

        public const int Check = Left;

        public const int CheckSquared = Left;

        public const int PageNumberCombo = Left;

        public const int PageNumberCombo2 = Left;

        public const int Amount1P0 = Left;

        public const int Amount21P4 = Left;

        // The fieldbus pages' layouts: the name as a caption above the value, or the value alone,
        // and the BACnet page's numbered layouts, each the name with the value at its right.
        public const int AboveLabel = Caption;

        public const int LabelAboveDescriptionLeft = Caption;

        public const int Minimal = None;

        public const int STANDARD3 = Left;

        public const int STANDARD4 = Left;

        public const int STANDARD7 = Left;

        public const int STANDARD11 = Left;

        public const int STANDARD13 = Left;
        // The ixxx basic page's layouts.
        public const int Overwrite = Left;

        public const int Default = LCA1;
        // The i900 pages' layouts.
        public const int SingleLabel = Left;

        public const int ThreeColumnsWithCheckbox = Left;

        public const int Vertical = Caption;


        public const int Classic = Left;

        public const int L2007 = Left;

        // The i900 motion and kinematics pages' layouts: the name with the value and unit at its right.
        public const int ParameterNameUnit = Left;

        public const int ParameterNameValueUnit = Left;

        public const int SortingValueUnit = Left;

        // The i900 winder dancer pages' layouts: the name as a caption above the value, and the name with the value at its right.
        public const int TrippleTop = Caption;

        public const int DoubleTop = Caption;

        public const int Single = Left;

        // The i900 error details' layout: the name with the value at its right.
        public const int ReadOnlyValueLabelAndValueParameterIdDescriptionRight = Left;
    }
}
