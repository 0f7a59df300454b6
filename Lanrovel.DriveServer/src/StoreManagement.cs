using Lanrovel.Engineering;
using Opc.Ua;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace Lanrovel.DriveServer
{
    /// <summary>
    /// Helper class containing all static methods to manage certificate store for OPC UA
    /// </summary>
    internal static class StoreManagement
    {
        /// <summary>
        /// This dictionary contains all certificates that have to be decided (server stores connecting clients request) by the user.
        /// </summary>
        public static IDictionary<X509Certificate2, NotDecidedElement> CertificatesToDecide = new Dictionary<X509Certificate2, NotDecidedElement>();

        /// <summary>
        /// Stores the content of the rejected part of the certificate store on the server start, so a frequently replacement of content can be avoided.
        /// </summary>
        private static Lanrovel.Engineering.IReadOnlyCollection<X509Certificate2> rejectedCertificatesImage = null;

        /// <summary>
        /// The method to call on server startup
        /// </summary>
        public static void SetStartUpImageOfRejectedCertificates()
        {
            // Snapshot taken once at startup; later changes to the rejected store do not alter it,
            // so certificates already rejected at startup stay out of the decision list without
            // rereading the directory.
            rejectedCertificatesImage = new ReadOnlyCollection<X509Certificate2>(GetStoreContent(StoreType.Rejected));
        }

        /// <summary>
        /// The method to call on server startup
        /// </summary>
        public static void CheckTrustedCertificates()
        {
            // Certificates that fail validation are moved from Trusted to Rejected, so a trusted
            // certificate that has expired since the last run stops being trusted at the next
            // start.
            foreach (X509Certificate2 certificate in GetStoreContent(StoreType.Trusted))
            {
                // The server's own certificate is never validated or moved here, even when it lies
                // in the trusted store.
                if (!IsOwnCertificate(certificate))
                {
                    if (!ValidateTrustedCertificate(certificate))
                    {
                        // Removal comes before adding to Rejected; if adding fails, the
                        // certificate is left in neither store.
                        RemoveCertificateFromStore(StoreType.Trusted, certificate);
                        AddCertificateToStore(StoreType.Rejected, certificate);
                    }
                }
            }
        }

        /// <summary>
        /// Validation for a certificate that has to be trusted by the server.
        /// </summary>
        private static bool ValidateTrustedCertificate(X509Certificate2 certificate)
        {
            // A new validator is used for each call, so any trust lists set up elsewhere do not
            // take part in this check.
            var validator = new CertificateValidator();
            try
            {
                validator.Validate(certificate);
            }
            catch (ServiceResultException sre)
            {
                switch (sre.StatusCode)
                {
                    // Expired or not-yet-valid certificates are rejected and logged with their end
                    // date.
                    case StatusCodes.BadCertificateTimeInvalid:
                        if (UnderlyingSystem.LogFile != null)
                            UnderlyingSystem.LogFile.WriteLogLineInternalInfo(LogMessageType.Message, string.Format(CultureSettings.RegionalSettings,
                                                                    "{0}: {1} ({2})",
                                                                    Resources.Texts.DriveServer_CertValidatorOnCertificateValidation_Certificate_has_expired_or_is_not_yet_valid,
                                                                    certificate.SubjectName.Name,
                                                                    certificate.NotAfter.ToShortDateString()));

                        return false;

                    // A revocation status that cannot be checked is accepted, so certificates
                    // without a reachable revocation list can still be trusted.
                    case StatusCodes.BadCertificateRevocationUnknown:
                        return true;

                    default:
                        if (UnderlyingSystem.LogFile != null)
                            UnderlyingSystem.LogFile.WriteLogLineInternalInfo(LogMessageType.Message, string.Format(CultureSettings.RegionalSettings,
                                                                    "Certificate rejected: {0} {1}",
                                                                    certificate.SubjectName.Name,
                                                                    sre.LocalizedText));

                        return false;
                }
            }
            catch (Exception)
            {
                // Any other failure during validation counts as invalid and is not logged.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false before the startup snapshot exists, so until
        /// SetStartUpImageOfRejectedCertificates runs, no certificate is treated as rejected at
        /// startup.
        /// </summary>
        public static bool ElementOfRejectedImage(X509Certificate2 certificate)
        {
            if (rejectedCertificatesImage != null
                && rejectedCertificatesImage.Count > 0
                && rejectedCertificatesImage.Contains(certificate))
                return true;

            return false;
        }

        /// <summary>
        /// Throws a NullReferenceException when OwnCertificate is null, for example when the
        /// configuration has no application certificate.
        /// </summary>
        public static bool IsOwnCertificate(X509Certificate2 certificate)
        {
            return OwnCertificate.Equals(certificate);
        }

        /// <summary>
        /// Own certificate.
        /// </summary>
        public static X509Certificate2 OwnCertificate
        {
            // Loads the application configuration again on every access, so each read pays that
            // cost and sees the current configuration.
            get
            {
                var appConfig = ApplicationConfiguration.Load("LanrovelOPCUAServer", ApplicationType.Server);
                if (appConfig != null && appConfig.SecurityConfiguration != null && appConfig.SecurityConfiguration.ApplicationCertificate != null)
                {
                    return appConfig.SecurityConfiguration.ApplicationCertificate.Certificate;
                }
                return null;
            }
        }

        /// <summary>
        /// The directory path for trusted certificates.
        /// </summary>
        public static string TrustedStorePath
        {
            get
            {
                // Returns an empty string when the store is not a directory store or its directory
                // does not exist.
                string val = string.Empty;
                var appConfig = ApplicationConfiguration.Load("LanrovelOPCUAServer", ApplicationType.Server);
                if (appConfig != null && appConfig.SecurityConfiguration != null && appConfig.SecurityConfiguration.TrustedPeerCertificates != null)
                {
                    ICertificateStore store = appConfig.SecurityConfiguration.TrustedPeerCertificates.OpenStore();
                    var store2 = store as DirectoryCertificateStore;
                    if (store2 != null && store2.Directory != null && store2.Directory.Exists)
                    {
                        val = store2.Directory.FullName;
                    }
                    store.Close();
                }
                return val;
            }
        }

        /// <summary>
        /// The directory path for rejected certificates.
        /// </summary>
        public static string RejectedStorePath
        {
            get
            {
                // Returns an empty string when the store is not a directory store or its directory
                // does not exist.
                string val = string.Empty;
                var appConfig = ApplicationConfiguration.Load("LanrovelOPCUAServer", ApplicationType.Server);
                if (appConfig != null && appConfig.SecurityConfiguration != null && appConfig.SecurityConfiguration.RejectedCertificateStore != null)
                {
                    ICertificateStore store = appConfig.SecurityConfiguration.RejectedCertificateStore.OpenStore();
                    var store2 = store as DirectoryCertificateStore;
                    if (store2 != null && store2.Directory != null && store2.Directory.Exists)
                    {
                        val = store2.Directory.FullName;
                    }
                    store.Close();
                }
                return val;
            }
        }

        /// <summary>
        /// File in the application certificate store whose thumbprint matches the own certificate,
        /// or null when none matches or the store is not a directory.
        /// </summary>
        public static FileInfo OwnCertificateFile
        {
            get
            {
                var appConfig = ApplicationConfiguration.Load("LanrovelOPCUAServer", ApplicationType.Server);
                if (appConfig != null && appConfig.SecurityConfiguration != null && appConfig.SecurityConfiguration.ApplicationCertificate != null)
                {
                    ICertificateStore store = appConfig.SecurityConfiguration.ApplicationCertificate.OpenStore();
                    var store2 = store as DirectoryCertificateStore;
                    if (store2 != null)
                    {
                        DirectoryInfo directory = store2.Directory;
                        // Returns here without closing the opened store.
                        if (!directory.Exists) return null;

                        // Subdirectories are searched too, so certificate files in nested folders
                        // are found as well.
                        foreach (FileInfo file in directory.GetFiles("*.*", SearchOption.AllDirectories))
                        {
                            X509Certificate2 certTest;
                            try
                            {
                                certTest = new X509Certificate2(file.FullName);
                            }
                            catch (System.Security.Cryptography.CryptographicException)
                            { continue; }

                            if (certTest.Thumbprint != null && certTest.Thumbprint.Equals(appConfig.SecurityConfiguration.ApplicationCertificate.Certificate.Thumbprint))
                            {
                                store.Close();
                                return file;
                            }
                        }
                    }

                    store.Close();
                }
                return null;
            }
        }

        /// <summary>
        /// Method to get the content of a certificate store.
        /// </summary>
        /// <param name="store">The store to get content for.</param>
        /// <returns>The collection of X.509 certificates contained in the given store.</returns>
        public static Lanrovel.Engineering.IReadOnlyCollection<X509Certificate2> GetStoreContent(StoreType store)
        {
            // Trusted and Rejected are read from disk on every call; an empty or unset store path
            // yields an empty collection.
            List<X509Certificate2> resultList = new List<X509Certificate2>();

            var appConfig = ApplicationConfiguration.Load("LanrovelOPCUAServer", ApplicationType.Server);
            switch (store)
            {
                case StoreType.Trusted:
                    if (appConfig != null && appConfig.SecurityConfiguration != null && appConfig.SecurityConfiguration.TrustedPeerCertificates != null)
                    {
                        var trustedStorePath = appConfig.SecurityConfiguration.TrustedPeerCertificates.StorePath;

                        if (!string.IsNullOrEmpty(trustedStorePath))
                        {
                            var certStore = new DirectoryCertificateStore();
                            certStore.Open(trustedStorePath);
                            var collection = certStore.Enumerate();
                            foreach (X509Certificate2 certificate in collection)
                            {
                                resultList.Add(certificate);
                            }
                            certStore.Close();
                        }
                    }
                    break;

                case StoreType.Rejected:
                    if (appConfig != null && appConfig.SecurityConfiguration != null && appConfig.SecurityConfiguration.RejectedCertificateStore != null)
                    {
                        var rejectedStorePath = appConfig.SecurityConfiguration.RejectedCertificateStore.StorePath;
                        if (!string.IsNullOrEmpty(rejectedStorePath))
                        {
                            var certStore = new DirectoryCertificateStore();
                            certStore.Open(rejectedStorePath);
                            var collection = certStore.Enumerate();
                            foreach (X509Certificate2 certificate in collection)
                            {
                                resultList.Add(certificate);
                            }
                            certStore.Close();
                        }
                    }
                    break;

                case StoreType.RejectedImage:
                    // Returns the startup snapshot, which is null until
                    // SetStartUpImageOfRejectedCertificates has run.
                    return rejectedCertificatesImage;

                default:
                    // Callers that go on to call Contains on the result will throw for store types
                    // handled here.
                    return null;
            }
            return new ReadOnlyCollection<X509Certificate2>(resultList);
        }

        /// <summary>
        /// Method to add a certificate to a certificate store.
        /// If a trusted store is addressed, it is checked, if the certificate is valid at first.
        /// </summary>
        /// <param name="store">The store to add a certificate to.</param>
        /// <param name="certificate">The certificate to add.</param>
        public static bool AddCertificateToStore(StoreType store, X509Certificate2 certificate)
        {
            var success = false;
            var appConfig = ApplicationConfiguration.Load("LanrovelOPCUAServer", ApplicationType.Server);

            switch (store)
            {
                case StoreType.Trusted:
                    // Only certificates that pass validation can be trusted; an invalid one is not
                    // stored and false is returned.
                    if (!ValidateTrustedCertificate(certificate))
                    {
                        return false;
                    }

                    if (appConfig != null && appConfig.SecurityConfiguration != null && appConfig.SecurityConfiguration.TrustedPeerCertificates != null)
                    {
                        var trustedStorePath = appConfig.SecurityConfiguration.TrustedPeerCertificates.StorePath;
                        if (!string.IsNullOrEmpty(trustedStorePath))
                        {
                            var certStore = new DirectoryCertificateStore();
                            certStore.Open(trustedStorePath);
                            // Thumbprint lookup prevents duplicate entries; an existing entry
                            // still counts as success.
                            if (certStore.FindByThumbprint(certificate.Thumbprint) == null)
                                certStore.Add(certificate);
                            certStore.Close();

                            success = true;
                        }
                    }
                    break;

                case StoreType.Rejected:
                    if (appConfig != null && appConfig.SecurityConfiguration != null && appConfig.SecurityConfiguration.RejectedCertificateStore != null)
                    {
                        var rejectedStorePath = appConfig.SecurityConfiguration.RejectedCertificateStore.StorePath;
                        if (!string.IsNullOrEmpty(rejectedStorePath))
                        {
                            var certStore = new DirectoryCertificateStore();
                            certStore.Open(rejectedStorePath);
                            if (certStore.FindByThumbprint(certificate.Thumbprint) == null)
                                certStore.Add(certificate);
                            certStore.Close();
                            success = true;
                        }
                    }
                    break;
            }

            return success;
        }

        /// <summary>
        /// Method to remove a certificate from a specific certificate store.
        /// </summary>
        /// <param name="store">The store to remove the certificate from.</param>
        /// <param name="certificate">The certificate to remove.</param>
        public static bool RemoveCertificateFromStore(StoreType store, X509Certificate2 certificate)
        {
            var success = false;
            var appConfig = ApplicationConfiguration.Load("LanrovelOPCUAServer", ApplicationType.Server);

            switch (store)
            {
                case StoreType.Trusted:
                    if (appConfig != null && appConfig.SecurityConfiguration != null && appConfig.SecurityConfiguration.TrustedPeerCertificates != null)
                    {
                        var trustedStorePath = appConfig.SecurityConfiguration.TrustedPeerCertificates.StorePath;

                        if (!string.IsNullOrEmpty(trustedStorePath))
                        {
                            var certStore = new DirectoryCertificateStore();
                            certStore.Open(trustedStorePath);
                            // Success depends on the store's delete result, so a certificate not
                            // present yields false.
                            success = certStore.Delete(certificate.Thumbprint);
                            certStore.Close();
                        }
                    }
                    break;

                case StoreType.Rejected:
                    if (appConfig != null && appConfig.SecurityConfiguration != null && appConfig.SecurityConfiguration.RejectedCertificateStore != null)
                    {
                        var rejectedStorePath = appConfig.SecurityConfiguration.RejectedCertificateStore.StorePath;

                        if (!string.IsNullOrEmpty(rejectedStorePath))
                        {
                            var certStore = new DirectoryCertificateStore();
                            certStore.Open(rejectedStorePath);
                            success = certStore.Delete(certificate.Thumbprint);
                            certStore.Close();
                        }
                    }
                    break;
            }

            return success;
        }

        /// <summary>
        /// Helper method to parse the certificate subject name into a dictionary.
        /// </summary>
        /// <param name="cert">The certificate to get name from.</param>
        /// <returns>A dictionary containing all entries of the certificate subject name, where the key is
        /// the key used in the subject name and the value is the corresponding value of the subject name.
        /// E.g. <<i>C</i>, <i>Germany</i>>.</returns>
        private static Dictionary<string, string> FillInfoDictionary(X509Certificate2 cert)
        {
            Dictionary<string, string> infoDictionary = new Dictionary<string, string>();
            // Semicolon-separated decoding gives entries like "CN=Server; O=Org" that are split
            // into key and value below.
            string subjectName = cert.SubjectName.Decode(X500DistinguishedNameFlags.UseSemicolons);
            if (string.IsNullOrEmpty(subjectName))
            {
                return null;
            }

            string[] infos = subjectName.Split(';');
            foreach (string info in infos)
            {
                string[] parts = info.Split(new char[] { '=' });
                // Entries whose value contains '=' split into more than two parts and are dropped.
                if (parts.Length == 2)
                {
                    // If a key appears twice in the subject, for example two OU entries, the
                    // first entry is kept.
                    if (!infoDictionary.ContainsKey(parts[0].Trim()))
                        infoDictionary.Add(parts[0].Trim(), parts[1].Trim());
                }
            }
            return infoDictionary;
        }

        /// <summary>
        /// Helper method to read specific information out of a certificate.
        /// </summary>
        /// <param name="type">The <see cref="CertificateInfoType"/> describing what certificate information should be returned</param>
        /// <param name="cert">The certificate the information are read from.</param>
        /// <returns>The information of the <paramref name="type"/> or an empty string, if there is no corresponding information.</returns>
        public static string GetCertificateInfo(CertificateInfoType type, X509Certificate2 cert)
        {
            if (cert == null)
                return string.Empty;

            // A null dictionary means the subject is empty, so every info type, including dates
            // and thumbprint, returns an empty string.
            Dictionary<string, string> infoDictionary = FillInfoDictionary(cert);

            if (infoDictionary == null)
                return string.Empty;

            switch (type)
            {
                case CertificateInfoType.Name:
                    if (infoDictionary.ContainsKey("CN"))
                        return infoDictionary["CN"];
                    break;

                case CertificateInfoType.Organization:
                    if (infoDictionary.ContainsKey("O"))
                        return infoDictionary["O"];
                    break;

                case CertificateInfoType.OrganizationUnit:
                    if (infoDictionary.ContainsKey("OU"))
                        return infoDictionary["OU"];
                    break;

                case CertificateInfoType.Locality:
                    if (infoDictionary.ContainsKey("L"))
                        return infoDictionary["L"];
                    break;

                case CertificateInfoType.State:
                    // Only the "S" key is looked up here; a subject that writes the state under
                    // another key returns an empty string.
                    if (infoDictionary.ContainsKey("S"))
                        return infoDictionary["S"];
                    break;

                case CertificateInfoType.Country:
                    if (infoDictionary.ContainsKey("C"))
                        return infoDictionary["C"];
                    break;

                case CertificateInfoType.NotBefore:
                    return cert.NotBefore.ToShortDateString();

                case CertificateInfoType.NotAfter:
                    return cert.NotAfter.ToShortDateString();

                case CertificateInfoType.SerialNumber:
                    return cert.SerialNumber;

                case CertificateInfoType.Thumbprint:
                    return cert.Thumbprint;

                case CertificateInfoType.SubjectName:
                    return cert.SubjectName.Format(false);

                case CertificateInfoType.IssuerName:
                    return cert.IssuerName.Format(false);

                default:
                    return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Add the certificate to the "have to be decided" list, so the administrator can decide if the
        /// client should be trusted or rejected. If the certificate is own, already trusted or a rejected image
        /// certificate, it is not added to the list.
        /// </summary>
        /// <param name="certificate">Certificate to be added</param>
        /// <returns>True, if it was not already known.</returns>
        public static bool AddCertificate(X509Certificate2 certificate)
        {
            if (certificate == null)
                return false;

            // The checks run in order: own certificate, already trusted, present in the rejected
            // snapshot; any match keeps the certificate out of the list.
            if (IsOwnCertificate(certificate))
                return false;

            if (IsKnownInStore(certificate, StoreType.Trusted))
                return false;

            if (IsKnownInStore(certificate, StoreType.RejectedImage))
                return false;

            // The lock guards the check and the add together, so concurrent connects cannot add
            // the same certificate twice.
            lock (CertificatesToDecide)
            {
                if (CertificatesToDecideExists(certificate))
                    return false;

                var element = new NotDecidedElement(certificate)
                { Message = Properties.Resources.StoreManagement_AddCertificate_Not_yet_decided__If_you_trust_this_client_please_choose__Trust___afterwards_the_client_can_connect_ };
                CertificatesToDecide.Add(certificate,  element);
                return true;
            }
        }

        /// <summary>
        /// Add the certificate to the "have to be decided" list, so the administrator can decide if the
        /// client should be trusted or rejected. If the certificate is a rejected image certificate, it is not added
        /// to the list.
        /// </summary>
        /// <param name="certificate">Certificate to be added</param>
        /// <param name="error">Detailed error message from the certificate validation.</param>
        /// <returns>True, if it was not already known.</returns>
        public static bool AddCertificate(X509Certificate2 certificate, string error)
        {
            if (certificate == null)
                return false;

            // This overload does not check the trusted store, and it checks the rejected snapshot
            // only after taking the lock.
            if (IsOwnCertificate(certificate))
                return false;

            lock (CertificatesToDecide)
            {
                if (CertificatesToDecideExists(certificate))
                    return false;

                if (!ElementOfRejectedImage(certificate))
                {
                    CertificatesToDecide.Add(certificate, new NotDecidedElement(certificate, error));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks whether the certificate is contained in the "to be decided" list.
        /// </summary>
        /// <param name="certificate">The certificate to look for.</param>
        /// <returns>True, if the client certificate exists.</returns>
        public static bool CertificatesToDecideExists(X509Certificate2 certificate)
        {
            // Key lookup uses X509Certificate2 equality, and the entry also needs a non-null value
            // to count as present.
            return CertificatesToDecide.ContainsKey(certificate) && CertificatesToDecide[certificate] != null;
        }

        /// <summary>
        /// Get certificate add status (if client should be trusted or rejected).
        /// </summary>
        /// <param name="certificate">The certificate to look for.</param>
        /// <returns>True, if the certificate is in the "to be decided" list and can be managed.</returns>
        public static bool CertificatesToDecideIsManageable(X509Certificate2 certificate)
        {
            return CertificatesToDecide.ContainsKey(certificate) &&
                   CertificatesToDecide[certificate] != null &&
                   CertificatesToDecide[certificate].CanBeManaged;
        }

        /// <summary>
        /// Remove the element from the "to be decided" list, because there is no need for an admin to react on
        /// this element.
        /// </summary>
        /// <param name="certificate">The certificate to remove.</param>
        public static void RemoveCertificatesToDecide(X509Certificate2 certificate)
        {
            // Runs without taking the CertificatesToDecide lock that the add methods use.
            if (CertificatesToDecide.ContainsKey(certificate))
                CertificatesToDecide.Remove(certificate);
        }

        /// <summary>
        /// Checks in the order Trusted, Rejected, startup snapshot, and returns the first match, so
        /// a certificate in several stores is reported as Trusted.
        /// </summary>
        public static StoreType IsKnownInStore(X509Certificate2 certificate)
        {
            // Each call reads both stores from disk again.
            if (GetStoreContent(StoreType.Trusted).Contains(certificate))
            {
                return StoreType.Trusted;
            }
            if (GetStoreContent(StoreType.Rejected).Contains(certificate))
            {
                return StoreType.Rejected;
            }
            if (ElementOfRejectedImage(certificate))
            {
                return StoreType.RejectedImage;
            }
            return StoreType.None;
        }

        private static bool IsKnownInStore(X509Certificate2 certificate, StoreType store)
        {
            switch (store)
            {
                case StoreType.Trusted:
                case StoreType.Rejected:
                    return GetStoreContent(store).Contains(certificate);

                case StoreType.RejectedImage:
                    return ElementOfRejectedImage(certificate);

                default:
                    return false;
            }
        }
    }
}
