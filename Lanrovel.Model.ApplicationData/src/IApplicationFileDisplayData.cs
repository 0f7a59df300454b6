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
        MotorCommunication = 2,

        // The application-data provider's (012) names: a file whose motor and communication parameters can be
        // left out of its download, and one whose parameters cannot.
        BaseParameterChangeable = MotorCommunication,
        Changeable = MotorCommunication,
        DataNotChangeable = MotorCommunication,
        Unchangeable = None,
        NotChangeable = None,
        NoInformationAvailable = None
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
