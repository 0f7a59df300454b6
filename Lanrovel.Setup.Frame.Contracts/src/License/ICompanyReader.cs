namespace Lanrovel.Setup.Frame.Contracts.License
{
    /// <summary>
    /// Provides current user and company information of the current system. 
    /// </summary>
    public interface ICompanyReader
    {
        /// <summary>
        /// Gets the current user.
        /// </summary>
        string CurrentUser { get; }

        /// <summary>
        /// Reads the company registration information of the currently logged on user.
        /// </summary>
        string ReadCompany();
    }
}
