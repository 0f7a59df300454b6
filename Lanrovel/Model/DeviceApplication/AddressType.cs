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
        // The 8400 device application's name: parameters addressed by code.
        PA1 = Code,
        Node = Index,
        Object = Index,
        Address = Index,
        Absolute = Index,
        // The i900 upload's name.
        IndexSubindex = Index,
        // The 9400 add-in's name for a device application's parameter set, addressed by codes.
        DeviceApplication = Code,
    }
}
