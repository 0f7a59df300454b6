namespace Lanrovel.Engineering.Infrastructure.ProgressNotification
{
    /// <summary>
    /// A progress value in percent.
    /// </summary>
    public class Percentage
    {
        public Percentage(double value)
        {
            Value = value;
        }

        public double Value { get; private set; }
    }
}
