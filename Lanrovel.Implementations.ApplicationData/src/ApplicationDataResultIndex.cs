namespace Lanrovel.Implementations.ApplicationData
{
    /// <summary>
    /// The codes a program file (.bin) refuses a download set with: a loader application (2), a
    /// curve file of the other kind (5), a second program (6), or a parameter set while no
    /// description fits the program (5002); the same codes the curve files give.
    /// </summary>
    internal enum ApplicationDataResultIndex
    {
        FileAdded_2 = 2,
        FileAdded_5 = 5,
        FileAdded_6 = 6,
        FileAdded_5002 = 5002
    }
}
