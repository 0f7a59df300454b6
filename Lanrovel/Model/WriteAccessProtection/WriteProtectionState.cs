namespace Lanrovel.Model.WriteAccessProtection
{
    /// <summary>
    /// The write access (PIN) protection state of a device.
    /// </summary>
    public enum WriteProtectionState
    {
        /// <summary>No state has been notified.</summary>
        Unknown,

        /// <summary>No PIN codes are set.</summary>
        NotProtected,

        /// <summary>PIN codes are set and the user is logged on.</summary>
        Unlocked,

        /// <summary>Parameter changes and downloads are locked.</summary>
        ChangeAndDownloadLocked,

        /// <summary>PIN codes are set and downloads are locked.</summary>
        PinCodesDefinedAndDownloadLocked,
        InBackup,
        Locked,

        /// <summary>Only the favourite parameters may be changed.</summary>
        FavoritesOnly,

        // The parameter list's states of the favourites: protected with the rest, and the active favourites protected.
        ProtectedForFavorites,
        ProtectedForActiveFavorites,

        // The status view's names: no protection, and changes and downloads locked.
        None = NotProtected,
        Full = ChangeAndDownloadLocked,

        // The parameter dialogs' name for no protection.
        UnProtected = NotProtected,

        // The fieldbus pages' names for no protection: nothing set, values may be written.
        NotSet = NotProtected,
        Write = NotProtected,
        // The ixxx dialogs' names: no PIN set, and locked; view-only mode, which only the access protection page sets.
        Disabled = NotProtected,
        Off = NotProtected,
        On = Locked,
        ViewOnly = 10,

        // The sequencer page's name for no protection.
        Unprotected = NotProtected,
    }
}
