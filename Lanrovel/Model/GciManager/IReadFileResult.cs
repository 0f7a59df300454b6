namespace Lanrovel.Model.GciManager
{
    /// <summary>
    /// Result of a GCI file read: the bytes read.
    /// </summary>
    public interface IReadFileResult
    {
        byte[] GetData();
    }
}
