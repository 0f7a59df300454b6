using Lanrovel.Engineering;

namespace Lanrovel.Services.ErrorTexts
{
    /// <summary>
    /// The error texts of the error classes and codes the devices and buses report.
    /// </summary>
    [Service]
    public interface IErrorTextManager
    {
        uint ErrorClassOpc { get; }

        uint ErrorClassDevice { get; }

        object GetErrorObject(uint errorClass, uint errorCode);

        string GetErrorText(uint errorClass, uint errorCode);
    }
}
