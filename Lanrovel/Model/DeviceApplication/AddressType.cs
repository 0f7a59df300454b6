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
        Address = Index,
        Absolute = Index,
    }
}
