// Stand-in for the OPC UA SDK's configuration library (namespace Opc.Ua.Configuration): the
// application instance that loads the configuration, checks the application certificate and
// starts or stops the server in this process, and the error dialog. The SDK licence cannot be
// verified here, so ActivateLicense refuses every key.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace Opc.Ua.Configuration
{
    public class ApplicationInstance
    {
        public ApplicationType ApplicationType { get; set; }
        public string ConfigSectionName { get; set; }
        public string ApplicationName { get; set; }
        public ApplicationConfiguration ApplicationConfiguration { get; set; }
        public ServerBase Server { get; private set; }

        /// <summary>No licence authority is reachable from this stand-in, so no key is accepted.</summary>
        public bool ActivateLicense(LicenseFeature feature, string licenseKey)
        {
            return false;
        }

        /// <summary>This host installs no service, so no argument is handled here and the program goes on.</summary>
        public bool ProcessCommandLine()
        {
            return false;
        }

        public ApplicationConfiguration LoadApplicationConfiguration(bool silent)
        {
            ApplicationConfiguration = ApplicationConfiguration.Load(ConfigSectionName, ApplicationType);
            if (string.IsNullOrEmpty(ApplicationName)) ApplicationName = ApplicationConfiguration.ApplicationName;
            return ApplicationConfiguration;
        }

        /// <summary>
        /// Looks the application certificate up in its store; when it is missing, makes a
        /// self-signed one with the configured subject and puts it into the store.
        /// </summary>
        public bool CheckApplicationInstanceCertificate(bool silent, ushort minimumKeySize)
        {
            var identifier = ApplicationConfiguration?.SecurityConfiguration?.ApplicationCertificate;
            if (identifier == null)
                throw new ServiceResultException(StatusCodes.BadConfigurationError, "The configuration names no application certificate.");
            if (identifier.Certificate != null) return true;

            string subject = string.IsNullOrEmpty(identifier.SubjectName) ? "CN=" + ApplicationName : identifier.SubjectName;
            if (!subject.Contains("=")) subject = "CN=" + subject;
            X509Certificate2 certificate;
            try
            {
                certificate = CreateSelfSignedCertificate(subject, Math.Max((int)minimumKeySize, 2048));
            }
            catch (Exception exception) when (!(exception is ServiceResultException))
            {
                // Mono's class library has no CertificateRequest: there the certificate must be
                // put into the store beforehand.
                throw new ServiceResultException(new ServiceResult(exception, StatusCodes.BadConfigurationError, null, null, "The application certificate is not in its store and could not be created."));
            }

            string folder = Path.Combine(identifier.StorePath, "certs");
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, certificate.Thumbprint + ".pfx"), certificate.Export(X509ContentType.Pfx));
            identifier.Certificate = certificate;
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static X509Certificate2 CreateSelfSignedCertificate(string subject, int keySize)
        {
            using (var rsa = RSA.Create(keySize))
            {
                var request = new CertificateRequest(subject, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                using (var created = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(20)))
                    return new X509Certificate2(created.Export(X509ContentType.Pfx), (string)null, X509KeyStorageFlags.Exportable);
            }
        }

        public void Start(ServerBase server)
        {
            Server = server;
            server.Start(ApplicationConfiguration);
        }

        public void Stop()
        {
            Server?.Stop();
        }
    }

    /// <summary>Shows an error to the user.</summary>
    public static class ExceptionDlg
    {
        public static void Show(string caption, Exception e)
        {
            MessageBox.Show(e.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
