/*
 * Holds the recording time base and sample rate as read-write doubles, microseconds by name.
 */
namespace Lanrovel.Datalogger.Contracts.Model.Application
{
    public interface IRecordData
    {
        double TimeBaseMicroseconds
        {
            set;
            get;
        }

        double SampleRateMicroseconds
        {
            set;
            get;
        }
    }
}
