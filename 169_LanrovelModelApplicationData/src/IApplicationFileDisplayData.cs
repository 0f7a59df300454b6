namespace Lanrovel.Model.ApplicationData
{
    using System;

    /// <summary>
    /// A flag enum, so a file can support both kinds of change at once, giving the value 3.
    /// </summary>
    [Flags]
    public enum ParameterChangeTypes
    {
        None = 0,
        DuplicateReplacement = 1,
        MotorCommunication = 2
    }

    /// <summary>
    /// One displayed info line: DataIndex holds an ApplicationDataIndex value stored as int.
    /// </summary>
    public interface IApplicationFileDisplayData
    {
        string DataText { get; }

        int DataIndex { get; }
    }
}
