// Stand-in for the OPC UA SDK (namespace Opc.Ua): the application configuration file, its
// extensions, certificate stores kept as folders of certificate files, and the certificate
// validator with its event, as the drive server (part 194) uses them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Linq;

namespace Opc.Ua
{
    /// <summary>
    /// The application's configuration, read from "&lt;section name&gt;.Config.xml" beside the
    /// program: ApplicationName, ApplicationUri, SecurityConfiguration (ApplicationCertificate,
    /// TrustedPeerCertificates, RejectedCertificateStore with StorePath and SubjectName),
    /// ServerConfiguration/BaseAddresses and Extensions. Elements are matched by local name.
    /// </summary>
    public class ApplicationConfiguration
    {
        private readonly List<XElement> extensions = new List<XElement>();

        public ApplicationConfiguration()
        {
            CertificateValidator = new CertificateValidator();
            SecurityConfiguration = new SecurityConfiguration();
            BaseAddresses = new List<string>();
        }

        public string ApplicationName { get; set; }
        public string ApplicationUri { get; set; }
        public ApplicationType ApplicationType { get; set; }
        public string SourceFilePath { get; private set; }
        public SecurityConfiguration SecurityConfiguration { get; set; }
        public IList<string> BaseAddresses { get; }
        public CertificateValidator CertificateValidator { get; set; }

        /// <summary>The file the section name points at, beside the program.</summary>
        public static string GetFilePath(string sectionName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sectionName + ".Config.xml");
        }

        public static ApplicationConfiguration Load(string sectionName, ApplicationType applicationType)
        {
            string path = GetFilePath(sectionName);
            if (!File.Exists(path))
                throw ServiceResultException.Create(StatusCodes.BadConfigurationError, "Configuration file not found: {0}", path);
            var configuration = LoadFile(path);
            configuration.ApplicationType = applicationType;
            return configuration;
        }

        public static ApplicationConfiguration LoadFile(string path)
        {
            XElement root = XDocument.Load(path).Root;
            var configuration = new ApplicationConfiguration { SourceFilePath = path };
            configuration.ApplicationName = Value(root, "ApplicationName");
            configuration.ApplicationUri = Value(root, "ApplicationUri");

            string directory = Path.GetDirectoryName(Path.GetFullPath(path));
            XElement security = Child(root, "SecurityConfiguration");
            if (security != null)
            {
                configuration.SecurityConfiguration.ApplicationCertificate = ReadIdentifier<CertificateIdentifier>(Child(security, "ApplicationCertificate"), directory);
                configuration.SecurityConfiguration.TrustedPeerCertificates = ReadIdentifier<CertificateStoreIdentifier>(Child(security, "TrustedPeerCertificates"), directory);
                configuration.SecurityConfiguration.RejectedCertificateStore = ReadIdentifier<CertificateStoreIdentifier>(Child(security, "RejectedCertificateStore"), directory);
            }

            XElement addresses = Child(Child(root, "ServerConfiguration"), "BaseAddresses");
            if (addresses != null)
                foreach (var address in addresses.Elements()) configuration.BaseAddresses.Add(address.Value.Trim());

            XElement extensionList = Child(root, "Extensions");
            if (extensionList != null) configuration.extensions.AddRange(extensionList.Elements());

            configuration.CertificateValidator.Update(configuration.SecurityConfiguration);
            return configuration;
        }

        /// <summary>The extension element whose name is T's data contract name, deserialised; default when absent.</summary>
        public T ParseExtension<T>()
        {
            var contract = (DataContractAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(DataContractAttribute));
            string name = contract?.Name ?? typeof(T).Name;
            XElement element = extensions.FirstOrDefault(e => e.Name.LocalName == name);
            if (element == null) return default(T);
            var serializer = new DataContractSerializer(typeof(T));
            using (XmlReader reader = element.CreateReader())
                return (T)serializer.ReadObject(reader);
        }

        private static XElement Child(XElement parent, string localName)
        {
            return parent?.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        private static string Value(XElement parent, string localName)
        {
            return Child(parent, localName)?.Value.Trim();
        }

        private static T ReadIdentifier<T>(XElement element, string baseDirectory) where T : CertificateStoreIdentifier, new()
        {
            if (element == null) return null;
            string storePath = Value(element, "StorePath");
            if (!string.IsNullOrEmpty(storePath))
            {
                // Only environment variables are expanded here. The SDK also replaces special
                // folder names such as %CommonApplicationData%, which are not environment
                // variables and so stay in the path unchanged in this stub.
                storePath = Environment.ExpandEnvironmentVariables(storePath.Replace('\\', Path.DirectorySeparatorChar));
                if (!Path.IsPathRooted(storePath)) storePath = Path.Combine(baseDirectory, storePath);
            }
            var identifier = new T { StoreType = Value(element, "StoreType"), StorePath = storePath };
            var certificate = identifier as CertificateIdentifier;
            if (certificate != null) certificate.SubjectName = Value(element, "SubjectName");
            return identifier;
        }
    }

    public class SecurityConfiguration
    {
        public CertificateIdentifier ApplicationCertificate { get; set; }
        public CertificateStoreIdentifier TrustedPeerCertificates { get; set; }
        public CertificateStoreIdentifier RejectedCertificateStore { get; set; }
    }

    /// <summary>Names a certificate store: its type and path.</summary>
    public class CertificateStoreIdentifier
    {
        public string StoreType { get; set; }
        public string StorePath { get; set; }

        /// <summary>
        /// Always opens a folder store and ignores StoreType. The SDK picks the store by StoreType
        /// and opens a Windows X509 store when the type names one.
        /// </summary>
        public ICertificateStore OpenStore()
        {
            var store = new DirectoryCertificateStore();
            store.Open(StorePath);
            return store;
        }
    }

    /// <summary>Names a certificate in a store, found by subject name.</summary>
    public class CertificateIdentifier : CertificateStoreIdentifier
    {
        private X509Certificate2 certificate;
        public string SubjectName { get; set; }

        /// <summary>The first certificate in the store with a private key whose subject holds SubjectName.</summary>
        public X509Certificate2 Certificate
        {
            get
            {
                if (certificate != null || string.IsNullOrEmpty(StorePath)) return certificate;
                var store = new DirectoryCertificateStore();
                store.Open(StorePath);
                foreach (X509Certificate2 candidate in store.Enumerate())
                {
                    string subject = (SubjectName ?? string.Empty).Replace("CN=", string.Empty);
                    if (candidate.Subject.IndexOf(subject, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        certificate = candidate;
                        if (candidate.HasPrivateKey) break;
                    }
                }
                store.Close();
                return certificate;
            }
            set { certificate = value; }
        }
    }

    public interface ICertificateStore : IDisposable
    {
        void Open(string location);
        void Close();
        X509Certificate2Collection Enumerate();
        void Add(X509Certificate2 certificate);
        bool Delete(string thumbprint);
        X509Certificate2Collection FindByThumbprint(string thumbprint);
    }

    /// <summary>A certificate store kept as a folder: certificates in "certs", DER files named by thumbprint.</summary>
    public class DirectoryCertificateStore : ICertificateStore
    {
        public DirectoryInfo Directory { get; private set; }

        private DirectoryInfo CertificatesFolder
        {
            get { return Directory == null ? null : new DirectoryInfo(Path.Combine(Directory.FullName, "certs")); }
        }

        public void Open(string location)
        {
            Directory = string.IsNullOrEmpty(location) ? null : new DirectoryInfo(location);
        }

        public void Close() { }

        public void Dispose() { Close(); }

        public X509Certificate2Collection Enumerate()
        {
            var collection = new X509Certificate2Collection();
            foreach (var folder in new[] { CertificatesFolder, Directory })
            {
                if (folder == null || !folder.Exists) continue;
                foreach (var file in folder.GetFiles())
                {
                    if (!(file.Extension.Equals(".der", StringComparison.OrdinalIgnoreCase) || file.Extension.Equals(".pfx", StringComparison.OrdinalIgnoreCase) || file.Extension.Equals(".cer", StringComparison.OrdinalIgnoreCase))) continue;
                    try
                    {
                        var certificate = new X509Certificate2(file.FullName);
                        if (collection.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false).Count == 0) collection.Add(certificate);
                    }
                    catch (System.Security.Cryptography.CryptographicException)
                    {
                    }
                }
            }
            return collection;
        }

        public void Add(X509Certificate2 certificate)
        {
            if (FindByThumbprint(certificate.Thumbprint) != null)
                throw ServiceResultException.Create(StatusCodes.BadInvalidArgument, "Certificate is already in the store: {0}", certificate.Thumbprint);
            var folder = CertificatesFolder;
            folder.Create();
            // Writes only the public DER data, with no private key file. The SDK's directory store
            // keeps private keys in a separate private subfolder.
            File.WriteAllBytes(Path.Combine(folder.FullName, certificate.Thumbprint + ".der"), certificate.RawData);
        }

        public bool Delete(string thumbprint)
        {
            bool found = false;
            foreach (var folder in new[] { CertificatesFolder, Directory })
            {
                if (folder == null || !folder.Exists) continue;
                foreach (var file in folder.GetFiles())
                {
                    try
                    {
                        if (string.Equals(new X509Certificate2(file.FullName).Thumbprint, thumbprint, StringComparison.OrdinalIgnoreCase))
                        {
                            file.Delete();
                            found = true;
                        }
                    }
                    catch (System.Security.Cryptography.CryptographicException)
                    {
                    }
                }
            }
            return found;
        }

        /// <summary>The certificates with that thumbprint, or null when the store has none.</summary>
        public X509Certificate2Collection FindByThumbprint(string thumbprint)
        {
            var found = Enumerate().Find(X509FindType.FindByThumbprint, thumbprint ?? string.Empty, false);
            return found.Count == 0 ? null : found;
        }
    }

    public delegate void CertificateValidationEventHandler(CertificateValidator sender, CertificateValidationEventArgs e);

    public class CertificateValidationEventArgs : EventArgs
    {
        public CertificateValidationEventArgs(ServiceResult error, X509Certificate2 certificate) { Error = error; Certificate = certificate; }
        public ServiceResult Error { get; }
        public X509Certificate2 Certificate { get; }
        public bool Accept { get; set; }
    }

    /// <summary>
    /// Checks a certificate's validity period and whether it is in the trusted store. A failing
    /// certificate is put before the CertificateValidation handlers; one they do not accept is
    /// copied to the rejected store and refused.
    /// </summary>
    public class CertificateValidator
    {
        private SecurityConfiguration security;

        public event CertificateValidationEventHandler CertificateValidation;

        public void Update(SecurityConfiguration configuration) { security = configuration; }

        /// <summary>
        /// Checks only the validity period and whether the thumbprint is in the trusted folder. The
        /// SDK validator also builds the issuer chain and checks its signatures; none of that
        /// happens in this stub.
        /// </summary>
        public void Validate(X509Certificate2 certificate)
        {
            ServiceResult error = null;
            if (DateTime.Now < certificate.NotBefore || DateTime.Now > certificate.NotAfter)
                error = new ServiceResult(StatusCodes.BadCertificateTimeInvalid, "Certificate has expired or is not yet valid.");
            else if (!IsTrusted(certificate))
                error = new ServiceResult(StatusCodes.BadCertificateUntrusted, "Certificate is not trusted.");
            if (error == null) return;

            var args = new CertificateValidationEventArgs(error, certificate);
            CertificateValidation?.Invoke(this, args);
            if (args.Accept) return;

            var rejected = security?.RejectedCertificateStore;
            if (rejected != null && !string.IsNullOrEmpty(rejected.StorePath))
            {
                var store = rejected.OpenStore();
                if (store.FindByThumbprint(certificate.Thumbprint) == null) store.Add(certificate);
                store.Close();
            }
            throw new ServiceResultException(error);
        }

        private bool IsTrusted(X509Certificate2 certificate)
        {
            var trusted = security?.TrustedPeerCertificates;
            if (trusted == null || string.IsNullOrEmpty(trusted.StorePath)) return false;
            var store = trusted.OpenStore();
            bool found = store.FindByThumbprint(certificate.Thumbprint) != null;
            store.Close();
            return found;
        }
    }
}
