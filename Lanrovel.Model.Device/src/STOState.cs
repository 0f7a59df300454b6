/*
 * STO states; STOActive, Activated and Deactivated reuse the values of Active and Inactive, so
 * compare by value.
 */
namespace Lanrovel.Model.Device
{
    public enum STOState
    {
        Unknown = 0,
        Inactive = 1,
        Active = 2,
        NotSupported = 3,
        STOActive = Active,
        Activated = Active,
        Deactivated = Inactive,
        Enabled = 4,
        CheckingIfStoHasBeenEnabled = 5,
    }
}
