/*
 * Pairs one grid row's input and output Signal; both start null.
 */
using Lanrovel.Model.Parameter;


namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.FunctionAndIo
{
    public class FunctionIoGridRow
    {
        public Signal Input { get; set; }
        public Signal Output { get; set; }
    }
}
