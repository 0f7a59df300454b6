namespace Lanrovel.Gui.Common.DataGrid
{
    /// <summary>
    /// The value of a progress cell: how far a step is (current of max) and its message.
    /// </summary>
    public class ProgressInfo
    {
        public ProgressInfo(int current, int max, string message)
        {
            Current = current;
            Max = max;
            Message = message;
        }

        public int Current { get; }

        public int Max { get; }

        public string Message { get; }

        public override string ToString()
        {
            var percent = Max > 0 ? Current * 100 / Max : 0;
            return string.IsNullOrEmpty(Message) ? percent + " %" : percent + " % " + Message;
        }
    }
}
