/*
 * Translates between the WiX bootstrapper enums and the framework's contract enums in both
 * directions, with the Convert overload picked by argument type. Most pairs are plain numeric
 * casts, which depend on both enums using the same underlying numbers for matching members. The
 * log level and launch action pairs are mapped member by member, with a fallback value for
 * anything not listed. Because several members share a target, some round trips do not return the
 * starting value.
 */
using System;

using Lanrovel.Setup.Frame.Contracts;

using PackageState = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.PackageState;
using LogLevel = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel;
using LaunchAction = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LaunchAction;
using FeatureAction = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.FeatureAction;
using FeatureState = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.FeatureState;
using RelatedOperation = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.RelatedOperation;
using RequestState = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.RequestState;

namespace Lanrovel.Setup.Frame.Engine.Controller.WiX
{
    public static class EnumConverter
    {
        public static PackageStateType Convert(PackageState a)
        {
            // A numeric cast never fails: a value with no named member in PackageStateType passes
            // through as an unnamed number.
            return (PackageStateType)a;
        }

        public static LogLevelType Convert(LogLevel a)
        {
            // Five WiX levels map onto four contract levels: None and Standard both become Info,
            // so None converted there and back returns Standard.
            switch (a)
            {
                case LogLevel.Debug: return LogLevelType.Debug;
                case LogLevel.Error: return LogLevelType.Error;
                case LogLevel.None:
                case LogLevel.Standard: return LogLevelType.Info;
                case LogLevel.Verbose: return LogLevelType.Verbose;
                // Any unnamed WiX level is treated as Info.
                default: return LogLevelType.Info;
            }
        }

        public static LogLevel Convert(LogLevelType a)
        {
            switch (a)
            {
                // Info, Standard and any unnamed contract level all map to WiX Standard.
                case LogLevelType.Verbose: return LogLevel.Verbose;
                case LogLevelType.Debug: return LogLevel.Debug;
                case LogLevelType.Error: return LogLevel.Error;
                case LogLevelType.Info: return LogLevel.Standard;
                case LogLevelType.Standard: return LogLevel.Standard;
                default: return LogLevel.Standard;
            }
        }

        public static PackageState Convert(PackageStateType a)
        {
            // Like the other casts, this keeps the number as it is, so both enums must agree on
            // each member's value.
            return (PackageState)a;
        }

        public static FeatureAction Convert(FeatureActionType a)
        {
            return (FeatureAction)a;
        }

        public static FeatureActionType Convert(FeatureAction a)
        {
            return (FeatureActionType)a;
        }

        public static FeatureStateType Convert(FeatureState a)
        {
            return (FeatureStateType)a;
        }

        public static FeatureState Convert(FeatureStateType a)
        {
            return (FeatureState)a;
        }

        public static RelatedOperation Convert(RelatedOperationType a)
        {
            return (RelatedOperation)a;
        }

        public static RelatedOperationType Convert(RelatedOperation a)
        {
            return (RelatedOperationType)a;
        }

        public static RequestStateType Convert(RequestState a)
        {
            return (RequestStateType)a;
        }

        public static RequestState Convert(RequestStateType a)
        {
            return (RequestState) a;
        }

        public static LaunchAction Convert(LaunchActionType a)
        {
            // Only these four actions have a counterpart; any other value, including Unknown,
            // reaches the fallback below.
            switch(a)
            {
                case LaunchActionType.Install: return LaunchAction.Install;
                case LaunchActionType.Modify: return LaunchAction.Modify;
                case LaunchActionType.Repair: return LaunchAction.Repair;
                case LaunchActionType.Uninstall: return LaunchAction.Uninstall;
            }

            // Fallback for every action not handled in the switch.
            return LaunchAction.Unknown;
        }

        public static LaunchActionType Convert(LaunchAction a)
        {
            // Every WiX launch action other than these four is reported as Unknown.
            switch (a)
            {
                case LaunchAction.Install: return LaunchActionType.Install;
                case LaunchAction.Modify: return LaunchActionType.Modify;
                case LaunchAction.Repair: return LaunchActionType.Repair;
                case LaunchAction.Uninstall: return LaunchActionType.Uninstall;
            }

            return LaunchActionType.Unknown;
        }
    }
}
