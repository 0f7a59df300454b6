namespace Lanrovel.Engineering.List.ParameterList
{
    /// <summary>
    /// The parameter list description's names of <see cref="Gui.ParameterToolbox.ParameterControl.LanrovelLayout"/>
    /// values that the i900 winder dancer pages set.
    /// </summary>
    public static class ParameterListDescription
    {
        /// <summary>
        /// The layout of an item by the base its value is shown in: each shows the name with the value at its
        /// right, as the parameter manager formats it.
        /// </summary>
        public static class LanrovelLayoutOfParameterItem
        {
            public const int hex = Gui.ParameterToolbox.LanrovelLayout.Left;

            public const int bin = Gui.ParameterToolbox.LanrovelLayout.Left;

            public const int integer = Gui.ParameterToolbox.LanrovelLayout.Left;

            public const int dec = Gui.ParameterToolbox.LanrovelLayout.Left;

            public const int boolean = Gui.ParameterToolbox.LanrovelLayout.Left;
        }
    }
}
