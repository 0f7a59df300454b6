namespace   Lanrovel.Model.Configuration
{
    /// <summary>
    /// the storage options for the configuration entries
    /// </summary>
    public enum StorageOption
    {
        /// <summary>
        /// This configuration value will apply to all application instances for all users
        /// </summary>
        GlobalAllUsers = 0,
        /// <summary>
        /// This configuration value will apply globally for this user.
        /// It allows each user to have their own value for the configuration.
        /// </summary>
        GlobalUser = 1,
        /// <summary>
        /// This value will apply across all instances of this application, for all users
        /// </summary>
        ApplicationAllUsers = 2,
        /// <summary>
        /// This value applies only to this application instance and only for this user.
        /// </summary>
        ApplicationUser = 3,
        /// <summary>
        /// The main program's name for <see cref="GlobalAllUsers"/>: system-wide, for all users.
        /// </summary>
        SystemWide = GlobalAllUsers,
        /// <summary>
        /// The main program's name for <see cref="GlobalUser"/>: for the local user.
        /// </summary>
        LocalUser = GlobalUser,
        /// <summary>
        /// The program start's name for <see cref="ApplicationUser"/>: a value of this program instance, set again at each start.
        /// </summary>
        Volatile = ApplicationUser,
        /// <summary>
        /// The connection manager's name for <see cref="ApplicationUser"/>: a value of this program instance.
        /// </summary>
        Instance = ApplicationUser,
        User = ApplicationUser,
        /// <summary>
        /// The application logic's name for <see cref="ApplicationUser"/>: the connections to restore, as the connection manager keeps them.
        /// </summary>
        UserDependentData = ApplicationUser,
        /// <summary>
        /// The application logic's name for <see cref="GlobalUser"/>: a setting of the local user.
        /// </summary>
        LocalUserData = GlobalUser,
        LocalMachine = GlobalAllUsers,
        /// <summary>The 8400 reset options' name for <see cref="GlobalAllUsers"/>.</summary>
        SystemAbsolute = GlobalAllUsers,
        ValueWillBeStoredForMachine = GlobalAllUsers,
        /// <summary>
        /// The IoT-gateway page's name for <see cref="GlobalUser"/>: for this user in every program.
        /// </summary>
        Global = GlobalUser,
        /// <summary>
        /// The drive server's names: a setting kept for the user, and a value of this program instance.
        /// </summary>
        Persistent = GlobalUser,
        Session = ApplicationUser,
        Roaming = GlobalUser,
        SessionOnly = ApplicationUser,
        /// <summary>
        /// The application loader's name for <see cref="GlobalUser"/>: kept in the user's profile.
        /// </summary>
        UserProfile = GlobalUser
    }
}
