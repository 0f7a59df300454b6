namespace Lanrovel.Model.LforceFilesTransfer
{
    using System;
    using System.Collections.Generic;
    using Lanrovel.Model.ApplicationData;

    /// <summary>
    /// How project files are to be downloaded; handed on to the device's strategy.
    /// </summary>
    public interface ILforceProjectsFilesDownloadParameter
    {
        /// <summary>The way the files reach the device; each strategy downloads over its own only.</summary>
        NonBusServerCommunication DownloadCommunication { get; }

        /// <summary>The application number the files are stored under.</summary>
        uint ApplicationNumber { get; }

        /// <summary>The device's address and the user and password of an Ethernet (FTP) download.</summary>
        string Ip { get; }

        string User { get; }

        object Authentication { get; }

        /// <summary>Whether the files on the device are saved in a backup file first, and what the device holds.</summary>
        bool BackUp { get; }

        IDataContentDescription BackUpData { get; }

        /// <summary>The poll attempts and interval of the device commands, by their configuration names.</summary>
        IDictionary<string, int> Timeouts { get; }

        /// <summary>Whether the application's safety files are downloaded too.</summary>
        bool LoadSafety { get; }

        /// <summary>The tool that downloads (its progress texts differ).</summary>
        Guid ToolId { get; }

        bool AllowUnexpectedModuleConfiguration { get; }

        /// <summary>What the user is told to do where the device's (PDO) modules do not fit.</summary>
        string RecommendationForCheckPdoModulesError { get; }

        string RecommendationForCheckModulesError { get; }
    }
}
