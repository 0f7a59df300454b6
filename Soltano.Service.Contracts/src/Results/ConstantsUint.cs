/*
 * Named uint values; InvalidHandle equals uint.MaxValue, 4294967295.
 */
namespace Soltano.Service.Contracts.Results
{
    public enum ConstantsUint : uint
    {
        None = 0,
        InvalidHandle = uint.MaxValue
    }
}
