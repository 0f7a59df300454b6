/*
 * Provides the texts the wizard shows, from the welcome messages to the goodbye, plus the licence
 * terms, product title and privacy link; all are read-only.
 */
namespace Lanrovel.Setup.Frame.Contracts
{
    /// <summary>The bundle's texts for the wizard.</summary>
    public interface IMessageRepository
    {
        string GoodByeMessage { get; }
        string ForbiddenProcessMessage { get; }
        string LicenseTerms { get; }
        string PrivacyLinkUrl { get; }
        string ProductTitle { get; }
        string WelcomeMessage { get; }
        string WelcomeMessageShort { get; }
    }
}
