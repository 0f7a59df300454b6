using System;

namespace Lanrovel.SystemManagement.Utilities.ProgressManagement
{
    /// <summary>
    /// A progress range started for a step of work (for example "searching files"): its value,
    /// marquee mode and increments; disposing it ends the step.
    /// </summary>
    public sealed class Progress : IDisposable
    {
        private Progress(int minimum, int maximum, string text)
        {
            this.Minimum = minimum;
            this.Maximum = maximum;
            this.Text = text;
            this.Value = minimum;
        }

        public static Progress Start(int minimum, int maximum, string text)
        {
            return new Progress(minimum, maximum, text);
        }

        public int Minimum { get; }

        public int Maximum { get; }

        public string Text { get; }

        public int Value { get; set; }

        public bool Marquee { get; set; }

        public void Increment()
        {
            this.Value++;
        }

        public void Dispose()
        {
            this.Value = this.Maximum;
        }
    }
}
