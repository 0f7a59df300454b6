namespace Lanrovel.Model.DeviceApplication
{
    /// <summary>
    /// How the parameters of a parameter set are addressed.
    /// </summary>
    public enum AddressType
    {
        Code,
        Index,

        Binary = Code,
        Node = Index,
        Object = Index,
        // The 9400 add-in's name for a device application's parameter set, addressed by codes.
        DeviceApplication = Code,
    }
}
