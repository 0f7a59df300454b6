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
        None = NoFeedback,
        SensorlessControl = NoFeedback,
        EncoderX8 = Encoder,
        SinCos
    }
}
