/*
 * Names two directions, Input and Output; Input is the default value 0.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.FunctionAndIo {
    public enum Direction {
        Input,
        Output
    }
}
