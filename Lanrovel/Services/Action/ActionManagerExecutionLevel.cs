namespace Lanrovel.Services.Action
{
    /// <summary>
    /// The level the program's actions run at; the value controls let the user edit only at the user's level.
    /// </summary>
    public enum ActionManagerExecutionLevel
    {
        /// <summary>The user works in the program's windows.</summary>
        User,

        /// <summary>The same level, as the value edit controls name it.</summary>
        Gui = User,

        /// <summary>The same level, as the parameter list names it (the user edits the project).</summary>
        Project = User,

        /// <summary>The same level, as the parameter-state manager names it (a user answers the program's questions).</summary>
        Interactive = User,

        /// <summary>The same level, as the i900 table positioning grid names it.</summary>
        Productive = User,

        /// <summary>The same level, as the i900 friction curve grid names it.</summary>
        Progress = User,

        /// <summary>The same level, as the i700 logbook names it (the user may write to the device).</summary>
        Write = User,

        /// <summary>The same level, as the 8400 logbook names it (the user may reset and delete).</summary>
        Advanced = User,

        /// <summary>Values are shown, not written (the program does not run at this level).</summary>
        ViewOnly,
        /// <summary>The same level, as the slice-I/O controls name it for online writes.</summary>
        Online = User,

        /// <summary>The same level, as the slice-I/O controls name it for offline writes.</summary>
        Offline = User,

        /// <summary>The same level, as the slice-I/O controls name it (the client of the action manager).</summary>
        Client = User,

        /// <summary>The same level, as the slice-I/O controls name it for reads.</summary>
        Idle = User,

        /// <summary>The same level, as the sequencer's tables name it (they are edited only at this level).</summary>
        TriggerActionsForSet = User,
        // The i900 pages' names for the level at which they write and start device commands.
        Connected = User,

        ConfigurationView = User,

        /// <summary>The same level, as the i700 feedback page names it (it starts the encoder identification and cable check).</summary>
        Configuration = User,

        Normal = User,

        HighLevelAccess = User,

        Atomic = User,

        Monitoring = User,

        Full = User,

        Default = User,

        /// <summary>The same level, as the EtherCAT slice-I/O controls name it (grid, module controls, combo boxes, multi-value boxes).</summary>
        Engineering = User,

        Synchronous = User,

        OnlineChange = User,

        PLC = User,
    }
}
