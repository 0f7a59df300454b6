namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// Questions asked of a parameter's attributes.
    /// </summary>
    public static class ParameterAttributesExtensions
    {
        public static bool HasReadAccess(this ParameterAttributes attributes)
        {
            return (attributes & ParameterAttributes.AccessRead) == ParameterAttributes.AccessRead;
        }

        public static bool HasWriteAccess(this ParameterAttributes attributes)
        {
            return (attributes & ParameterAttributes.AccessWrite) == ParameterAttributes.AccessWrite;
        }

        /// <summary>
        /// Whether the parameter belongs to a download: writable and not excluded from it.
        /// Whether the parameter is a setting the user makes: one that can be written.
        /// </summary>
        public static bool IsSetting(this ParameterAttributes attributes)
        {
            return attributes.HasWriteAccess();
        }

        /// <summary>
        /// Whether the parameter is only read (a display value): readable, not writable.
        /// </summary>
        public static bool IsReading(this ParameterAttributes attributes)
        {
            return attributes.HasReadAccess() && !attributes.HasWriteAccess();
        }

        /// <summary>
        /// Whether the parameter is written under other conditions: only while the controller is inhibited or the PLC stopped.
        /// </summary>
        public static bool IsOtherWriting(this ParameterAttributes attributes)
        {
            return attributes.HasWriteAccess() && (attributes.IsCinhDependent() || attributes.IsPlcStopDependent());
        }

        /// <summary>
        /// Whether the parameter can be written only while the controller is inhibited.
        /// </summary>
        public static bool IsCinhDependent(this ParameterAttributes attributes)
        {
            return (attributes & ParameterAttributes.CinhDependend) == ParameterAttributes.CinhDependend;
        }

        public static bool IsPlcStopDependent(this ParameterAttributes attributes)
        {
            return (attributes & ParameterAttributes.PlcStopDependend) == ParameterAttributes.PlcStopDependend;
        }

        /// <summary>
        /// Whether the parameter belongs to a download: writable and not excluded from it.
        /// </summary>
        public static bool IsDownloadable(this ParameterAttributes attributes)
        {
            return attributes.HasWriteAccess() && (attributes & ParameterAttributes.ExcludeFromDownload) == 0;
        }

        public static bool IsCommunicationParameter(this ParameterAttributes attributes)
        {
            return (attributes & ParameterAttributes.ReferencedByCommunicationParameterGroup) == ParameterAttributes.ReferencedByCommunicationParameterGroup;
        }

        public static bool IsMotorParameter(this ParameterAttributes attributes)
        {
            return (attributes & ParameterAttributes.ReferencedByMotorParameterGroup) == ParameterAttributes.ReferencedByMotorParameterGroup;
        }
    }
}
