// Stand-in for the OPC UA SDK (namespace Opc.Ua): the built-in value types the drive server
// (part 194) uses - node ids, names, texts, status codes, results, values and service
// structures. Written from the part's calls; no network stack.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;

namespace Opc.Ua
{
    public enum IdType { Numeric = 0, String = 1, Guid = 2, Opaque = 3 }

    /// <summary>Identifies a node: an identifier in a namespace.</summary>
    public class NodeId : IEquatable<NodeId>
    {
        public NodeId(uint value) : this(value, 0) { }
        public NodeId(uint value, ushort namespaceIndex) { Identifier = value; NamespaceIndex = namespaceIndex; IdType = IdType.Numeric; }
        public NodeId(string value, ushort namespaceIndex) { Identifier = value; NamespaceIndex = namespaceIndex; IdType = IdType.String; }
        public NodeId(Guid value, ushort namespaceIndex) { Identifier = value; NamespaceIndex = namespaceIndex; IdType = IdType.Guid; }

        public object Identifier { get; }
        public ushort NamespaceIndex { get; }
        public IdType IdType { get; }

        public static implicit operator NodeId(uint value) { return new NodeId(value); }

        public bool Equals(NodeId other)
        {
            return !ReferenceEquals(other, null) && NamespaceIndex == other.NamespaceIndex && Equals(Identifier, other.Identifier);
        }
        public override bool Equals(object obj) { return Equals(obj as NodeId); }
        public override int GetHashCode() { return NamespaceIndex.GetHashCode() ^ (Identifier?.GetHashCode() ?? 0); }
        public static bool operator ==(NodeId a, NodeId b) { return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b); }
        public static bool operator !=(NodeId a, NodeId b) { return !(a == b); }

        public override string ToString()
        {
            string prefix = NamespaceIndex == 0 ? string.Empty : string.Format(CultureInfo.InvariantCulture, "ns={0};", NamespaceIndex);
            string kind = IdType == IdType.Numeric ? "i" : IdType == IdType.String ? "s" : IdType == IdType.Guid ? "g" : "b";
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}={2}", prefix, kind, Identifier);
        }
    }

    /// <summary>A name qualified by a namespace index.</summary>
    public class QualifiedName : IEquatable<QualifiedName>
    {
        public QualifiedName(string name) : this(name, 0) { }
        public QualifiedName(string name, ushort namespaceIndex) { Name = name; NamespaceIndex = namespaceIndex; }

        public string Name { get; }
        public ushort NamespaceIndex { get; }

        public static implicit operator QualifiedName(string name) { return new QualifiedName(name); }

        public bool Equals(QualifiedName other) { return !ReferenceEquals(other, null) && NamespaceIndex == other.NamespaceIndex && Name == other.Name; }
        public override bool Equals(object obj) { return Equals(obj as QualifiedName); }
        public override int GetHashCode() { return (Name?.GetHashCode() ?? 0) ^ NamespaceIndex; }
        public override string ToString() { return NamespaceIndex == 0 ? Name : string.Format(CultureInfo.InvariantCulture, "{0}:{1}", NamespaceIndex, Name); }
    }

    /// <summary>A text to be translated: key, locale, format and its arguments.</summary>
    public class TranslationInfo
    {
        public TranslationInfo(string key, string locale, string format, params object[] args)
        {
            // The stub formats the text at once and keeps no arguments. The SDK's TranslationInfo
            // stores the format as its text and keeps the arguments separately, so a translation
            // can be formatted later.
            Key = key; Locale = locale; Text = string.Format(CultureInfo.InvariantCulture, format, args);
        }
        public string Key { get; }
        public string Locale { get; }
        public string Text { get; }
    }

    /// <summary>A text with its locale.</summary>
    public class LocalizedText
    {
        public LocalizedText(string text) : this(null, text) { }
        public LocalizedText(string locale, string text) { Locale = locale; Text = text; }
        public LocalizedText(TranslationInfo translation) : this(translation.Locale, translation.Text) { TranslationInfo = translation; }

        public string Locale { get; }
        public string Text { get; }
        public TranslationInfo TranslationInfo { get; }

        public static implicit operator LocalizedText(string text) { return new LocalizedText(text); }
        public override string ToString() { return Text; }
    }

    /// <summary>A 32 bit status code: the top two bits tell good, uncertain or bad.</summary>
    public struct StatusCode
    {
        public StatusCode(uint code) { Code = code; }
        public uint Code { get; }
        public static implicit operator StatusCode(uint code) { return new StatusCode(code); }
        public static implicit operator uint(StatusCode code) { return code.Code; }
        public static bool IsGood(StatusCode code) { return (code.Code & 0xC0000000) == 0; }
        public static bool IsBad(StatusCode code) { return (code.Code & 0x80000000) != 0; }
        public override string ToString() { return StatusCodes.GetName(Code); }
    }

    /// <summary>The status codes the parts name, with the values the OPC UA specification gives them.</summary>
    public static class StatusCodes
    {
        public const uint Good = 0x00000000;
        public const uint Bad = 0x80000000;
        public const uint BadUnexpectedError = 0x80010000;
        public const uint BadInternalError = 0x80020000;
        public const uint BadCommunicationError = 0x80050000;
        public const uint BadTimeout = 0x800A0000;
        public const uint BadSecurityChecksFailed = 0x80130000;
        public const uint BadCertificateTimeInvalid = 0x80140000;
        public const uint BadCertificateUntrusted = 0x801A0000;
        public const uint BadCertificateRevocationUnknown = 0x801B0000;
        public const uint BadUserAccessDenied = 0x801F0000;
        public const uint BadIdentityTokenInvalid = 0x80200000;
        public const uint BadIdentityTokenRejected = 0x80210000;
        public const uint BadSessionIdInvalid = 0x80250000;
        public const uint BadNodeIdUnknown = 0x80340000;
        public const uint BadNotReadable = 0x803A0000;
        public const uint BadNotWritable = 0x803B0000;
        public const uint BadOutOfRange = 0x803C0000;
        public const uint BadNotSupported = 0x803D0000;
        public const uint BadNotFound = 0x803E0000;
        public const uint BadTypeMismatch = 0x80740000;
        public const uint BadMethodInvalid = 0x80750000;
        public const uint BadNotImplemented = 0x80400000;
        public const uint BadConfigurationError = 0x80890000;
        public const uint BadInvalidArgument = 0x80AB0000;

        /// <summary>The constant's name for a code, or its hex value.</summary>
        public static string GetName(uint code)
        {
            foreach (var field in typeof(StatusCodes).GetFields())
            {
                if ((uint)field.GetValue(null) == code) return field.Name;
            }
            return string.Format(CultureInfo.InvariantCulture, "0x{0:X8}", code);
        }
    }

    /// <summary>The result of an operation: a status code with its text and an inner result.</summary>
    public class ServiceResult
    {
        public static readonly ServiceResult Good = new ServiceResult(StatusCodes.Good);

        public ServiceResult(StatusCode code) : this(code, (LocalizedText)null) { }
        public ServiceResult(StatusCode code, LocalizedText localizedText) { StatusCode = code; LocalizedText = localizedText; }
        public ServiceResult(Exception exception, uint defaultCode, string symbolicId, string namespaceUri, LocalizedText localizedText)
        {
            var sre = exception as ServiceResultException;
            StatusCode = sre != null ? sre.StatusCode : defaultCode;
            SymbolicId = symbolicId;
            NamespaceUri = namespaceUri;
            LocalizedText = localizedText ?? exception?.Message;
            if (exception != null) InnerResult = sre != null ? sre.Result : new ServiceResult(defaultCode, exception.Message);
        }

        public StatusCode StatusCode { get; }
        public LocalizedText LocalizedText { get; }
        public string SymbolicId { get; }
        public string NamespaceUri { get; }
        public ServiceResult InnerResult { get; }

        public static implicit operator ServiceResult(uint code) { return new ServiceResult(code); }
        public static implicit operator ServiceResult(StatusCode code) { return new ServiceResult(code); }
        public static bool IsGood(ServiceResult result) { return result == null || StatusCode.IsGood(result.StatusCode); }
        public static bool IsBad(ServiceResult result) { return result != null && StatusCode.IsBad(result.StatusCode); }
        public override string ToString() { return LocalizedText?.Text ?? StatusCode.ToString(); }
    }

    /// <summary>An exception carrying a service result.</summary>
    public class ServiceResultException : Exception
    {
        public ServiceResultException(uint statusCode, string message) : this(new ServiceResult(statusCode, message)) { }
        public ServiceResultException(ServiceResult result) : base(result.LocalizedText?.Text ?? result.StatusCode.ToString()) { Result = result; }

        public static ServiceResultException Create(uint code, string format, params object[] args)
        {
            return new ServiceResultException(code, args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args));
        }

        public ServiceResult Result { get; }
        public uint StatusCode { get { return Result.StatusCode.Code; } }
        public LocalizedText LocalizedText { get { return Result.LocalizedText; } }
        public ServiceResult InnerResult { get { return Result.InnerResult ?? Result; } }
    }

    /// <summary>A value of any built-in type.</summary>
    public struct Variant
    {
        /// <summary>
        /// Any object is accepted as it is, with no type information. The SDK's Variant works out
        /// the built-in type of the value and rejects types it cannot encode.
        /// </summary>
        public Variant(object value) { Value = value is Variant v ? v.Value : value; }
        public object Value { get; }
        public override string ToString() { return Convert.ToString(Value, CultureInfo.InvariantCulture); }
    }

    /// <summary>A value with its status and time stamps.</summary>
    public class DataValue
    {
        public DataValue() { }
        public DataValue(Variant value, StatusCode statusCode, DateTime sourceTimestamp, DateTime serverTimestamp)
        {
            WrappedValue = value; StatusCode = statusCode; SourceTimestamp = sourceTimestamp; ServerTimestamp = serverTimestamp;
        }
        public Variant WrappedValue { get; set; }
        public object Value { get { return WrappedValue.Value; } set { WrappedValue = new Variant(value); } }
        public StatusCode StatusCode { get; set; }
        public DateTime SourceTimestamp { get; set; }
        public DateTime ServerTimestamp { get; set; }
    }

    /// <summary>An index range into an array value; Empty means the whole value.</summary>
    public struct NumericRange
    {
        public static readonly NumericRange Empty = new NumericRange(-1, -1);
        public NumericRange(int begin, int end) { Begin = begin; End = end; }
        public int Begin { get; }
        public int End { get; }
    }

    public enum BuiltInType
    {
        Null = 0, Boolean = 1, SByte = 2, Byte = 3, Int16 = 4, UInt16 = 5, Int32 = 6, UInt32 = 7, Int64 = 8, UInt64 = 9,
        Float = 10, Double = 11, String = 12, DateTime = 13, Guid = 14, ByteString = 15, XmlElement = 16, NodeId = 17,
        ExpandedNodeId = 18, StatusCode = 19, QualifiedName = 20, LocalizedText = 21, ExtensionObject = 22, DataValue = 23,
        Variant = 24, DiagnosticInfo = 25, Number = 26, Integer = 27, UInteger = 28, Enumeration = 29
    }

    /// <summary>Low and high limit of a value.</summary>
    public class Range
    {
        public Range() { }
        public Range(double high, double low) { High = high; Low = low; }
        public double Low { get; set; }
        public double High { get; set; }
    }

    /// <summary>Describes a method argument.</summary>
    public class Argument
    {
        public string Name { get; set; }
        public NodeId DataType { get; set; }
        public int ValueRank { get; set; }
        public LocalizedText Description { get; set; }
    }

    /// <summary>One value of an enumeration with its name.</summary>
    public class EnumValueType
    {
        public long Value { get; set; }
        public LocalizedText DisplayName { get; set; }
        public LocalizedText Description { get; set; }
    }

    public class EnumValueTypeCollection : List<EnumValueType>
    {
        public EnumValueTypeCollection() { }
        public EnumValueTypeCollection(int capacity) : base(capacity) { }
    }
    public class StringCollection : List<string> { }
    public class StatusCodeCollection : List<StatusCode> { }
    public class DiagnosticInfo { }
    public class DiagnosticInfoCollection : List<DiagnosticInfo> { }
    public class SignatureData { public string Algorithm { get; set; } public byte[] Signature { get; set; } }
    public class SignedSoftwareCertificate { public byte[] CertificateData { get; set; } }
    public class SignedSoftwareCertificateCollection : List<SignedSoftwareCertificate> { }

    /// <summary>An encoded structure; here it carries its decoded body.</summary>
    public class ExtensionObject
    {
        public ExtensionObject() { }
        public ExtensionObject(object body) { Body = body; }
        public object Body { get; set; }
    }

    public enum ApplicationType { Server = 0, Client = 1, ClientAndServer = 2, DiscoveryServer = 3 }

    public class ApplicationDescription
    {
        public string ApplicationUri { get; set; }
        public string ProductUri { get; set; }
        public LocalizedText ApplicationName { get; set; }
        public ApplicationType ApplicationType { get; set; }
    }

    public enum MessageSecurityMode { Invalid = 0, None = 1, Sign = 2, SignAndEncrypt = 3 }
    public enum BinaryEncodingSupport { Optional = 0, Required = 1, None = 2 }
    public enum UserTokenType { Anonymous = 0, UserName = 1, Certificate = 2, IssuedToken = 3 }

    public class UserTokenPolicy
    {
        public UserTokenPolicy() { }
        public UserTokenPolicy(UserTokenType tokenType) { TokenType = tokenType; }
        public string PolicyId { get; set; }
        public UserTokenType TokenType { get; set; }
        public string SecurityPolicyUri { get; set; }
    }
    public class UserTokenPolicyCollection : List<UserTokenPolicy> { }

    /// <summary>An endpoint the server offers: address, security and encoding.</summary>
    public class EndpointDescription
    {
        public string EndpointUrl { get; set; }
        public ApplicationDescription Server { get; set; }
        public MessageSecurityMode SecurityMode { get; set; }
        public string SecurityPolicyUri { get; set; }
        public byte SecurityLevel { get; set; }
        public BinaryEncodingSupport EncodingSupport { get; set; }
        public string TransportProfileUri { get; set; }
        public UserTokenPolicyCollection UserIdentityTokens { get; set; }
        public byte[] ServerCertificate { get; set; }
    }
    public class EndpointDescriptionCollection : List<EndpointDescription> { }

    public class RequestHeader
    {
        public NodeId AuthenticationToken { get; set; }
        public DateTime Timestamp { get; set; }
        public uint RequestHandle { get; set; }
    }

    public class ResponseHeader
    {
        public DateTime Timestamp { get; set; }
        public uint RequestHandle { get; set; }
        public StatusCode ServiceResult { get; set; }
    }

    /// <summary>A user's identity token as the client sends it.</summary>
    public abstract class UserIdentityToken { public string PolicyId { get; set; } }
    public class AnonymousIdentityToken : UserIdentityToken { }
    public class UserNameIdentityToken : UserIdentityToken
    {
        public string UserName { get; set; }
        public string DecryptedPassword { get; set; }
    }
    public class X509IdentityToken : UserIdentityToken
    {
        public X509Certificate2 Certificate { get; set; }
    }

    public interface IUserIdentity
    {
        string DisplayName { get; }
        UserTokenType TokenType { get; }
    }

    /// <summary>The identity a session runs under, made from its token.</summary>
    public class UserIdentity : IUserIdentity
    {
        public UserIdentity(AnonymousIdentityToken token) { DisplayName = "Anonymous"; TokenType = UserTokenType.Anonymous; }
        public UserIdentity(UserNameIdentityToken token) { DisplayName = token.UserName; TokenType = UserTokenType.UserName; }
        public UserIdentity(X509IdentityToken token) { DisplayName = token.Certificate?.Subject; TokenType = UserTokenType.Certificate; }
        public string DisplayName { get; }
        public UserTokenType TokenType { get; }
    }

    /// <summary>Helpers the parts call.</summary>
    public static class Utils
    {
        public static string GetAssemblySoftwareVersion()
        {
            return (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(Utils).Assembly).GetName().Version.ToString();
        }
        public static string GetAssemblyBuildNumber()
        {
            return (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(Utils).Assembly).GetName().Version.Build.ToString(CultureInfo.InvariantCulture);
        }
        public static DateTime GetAssemblyTimestamp()
        {
            var location = (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(Utils).Assembly).Location;
            return string.IsNullOrEmpty(location) ? DateTime.MinValue : System.IO.File.GetLastWriteTimeUtc(location);
        }
    }
}
