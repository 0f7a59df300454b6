namespace Lanrovel.Model.Encoder
{
    /// <summary>
    /// NoFeedback is the first member and so the default value of this enum.
    /// </summary>
    public enum FeedbackType
    {
        NoFeedback,
        Resolver,
        Encoder,

        /// <summary>The name the preset-values wizard uses for no feedback.</summary>
        None = NoFeedback,
        SensorlessControl = NoFeedback,
        EncoderX8 = Encoder,
        SinCos
    }
}
