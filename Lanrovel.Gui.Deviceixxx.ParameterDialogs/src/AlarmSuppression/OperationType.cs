/*
 * Names two operation kinds, Read and Write; Read is the default value 0.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression
{
    internal enum OperationType
    {
        Read,
        Write
    }
}
