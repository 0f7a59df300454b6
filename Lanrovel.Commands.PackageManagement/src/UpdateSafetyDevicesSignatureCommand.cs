/*
 * Re-signs a safety devices XML file. Signature data from the safety devices service is signed
 * with an RSA private key given as an XML key string, and the Base64 signature is stored in the
 * root element's Signature attribute. The file is rewritten only when the new signature differs
 * from the stored one.
 */
using System;
using System.IO;
using System.Xml;

using Lanrovel.Engineering;
using Lanrovel.Services.Packages;

namespace Lanrovel.Commands.PackageManagement;

public class UpdateSafetyDevicesSignatureCommand : Command
{
    private readonly string privateSignKey;
    private const int UpdateFailedError = 2600;
    private const int InvalidFileError = 2601;

    public FileInfo SafetyDevicesFile { get; set; }

    public UpdateSafetyDevicesSignatureCommand(FileInfo safetyDevicesFile, string privateSignKey)
    {
        this.privateSignKey = privateSignKey;
        SafetyDevicesFile = safetyDevicesFile;
    }


    public override string DisplayName => Properties.Resources.UpdateSafetyDevicesSignature;

    public override ExecuteResult Execute()
    {
        var xmlDocument = new XmlDocument();
        // Disables resolution of external resources while loading; a load failure is not caught
        // here and propagates to the caller.
        xmlDocument.XmlResolver = null;
        xmlDocument.Load(SafetyDevicesFile.FullName);

        if (xmlDocument.DocumentElement != null)
        {
            try
            {
                var oldSignature = xmlDocument.DocumentElement.GetAttribute("Signature");
                var safetyDevices = SystemManager.GetService<ISafetyDevices>();
                var signatureData = safetyDevices.GetSignatureData(SafetyDevicesFile);

                //-- Initializing of the source data
                var dataToSign = new System.Text.UnicodeEncoding().GetBytes(signatureData);

                //-- Creation of an object for signature
                var csp = new System.Security.Cryptography.RSACryptoServiceProvider();
                // The key string must include the private parameters for SignData to work; any
                // failure lands in the catch below.
                csp.FromXmlString(privateSignKey);
                var sig = System.Convert.ToBase64String(csp.SignData(dataToSign, new System.Security.Cryptography.SHA1CryptoServiceProvider()));
                // GetAttribute returns an empty string when the attribute is absent, so an
                // unsigned file is always written.
                if (sig != oldSignature)
                {
                    xmlDocument.DocumentElement.SetAttribute("Signature", sig);
                    xmlDocument.Save(SafetyDevicesFile.FullName);
                    return new ExecuteResult(sig);
                }

                Logger.WriteVerbose("Document unchanged. Signature is not updated.");
                return new ExecuteResult();
            }
            catch (Exception e)
            {
                return new ExecuteResult(UpdateFailedError, e.ToString());
            }
        }

    	return new ExecuteResult(InvalidFileError);
    }
}
