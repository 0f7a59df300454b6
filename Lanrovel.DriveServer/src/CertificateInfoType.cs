namespace Lanrovel.DriveServer
{
    /// <summary>
    /// Kinds of information that can be displayed for a certificate.
    /// </summary>
    internal enum CertificateInfoType
    {
        /// <summary>
        /// Values are explicit and consecutive from zero; SubjectName has no matching CertInfo text
        /// in Texts, unlike the other categories.
        /// </summary>
        Name = 0,
        Organization = 1,
        OrganizationUnit = 2,
        Locality = 3,
        State = 4,
        Country = 5,
        NotBefore = 6,
        NotAfter = 7,
        SerialNumber = 8,
        Thumbprint = 9,
        SubjectName = 10,
        IssuerName = 11,
    }
}
