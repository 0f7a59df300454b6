namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.ModbusTcp
{
    /// <summary>
    /// The parameter selection the Modbus TCP page opens: one position for each register of its
    /// mapping table (the Modbus mapping table's 24 registers).
    /// </summary>
    internal static class ParameterList
    {
        public const int SelectableList = 24;
    }
}
