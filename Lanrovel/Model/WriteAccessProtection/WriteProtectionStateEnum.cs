namespace Lanrovel.Model.WriteAccessProtection
{
    /// <summary>
    /// The sleep-and-rinse page's names of <see cref="WriteProtectionState"/>.
    /// </summary>
    public static class WriteProtectionStateEnum
    {
        /// <summary>No PIN is set: the parameters may be written.</summary>
        public const WriteProtectionState UNLOCKED = WriteProtectionState.NotProtected;
    }
}
