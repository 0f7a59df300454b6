/*
 * Holds a 32-byte SHA-256 digest and the time it was last saved, and moves it between files,
 * strings and a small XML element. Compute fills the digest from a stream, file or ASCII string;
 * Parse and ToString convert it to and from Base64; Read and Write go through ReadFromXml and
 * WriteToXml to keep a PackageContentHash element with Hash and DateTime attributes. Add combines
 * two digests byte by byte into a new instance. Most members lock one static object shared by
 * every instance, so hashing and file access are serialized process-wide.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;

using Lanrovel.Model.Packages;

namespace Lanrovel.Implementations.Packages.Model
{
  internal class HashValue : IHashValue
  {
    public HashValue()
    {
      this.hash = null;
    }

    /// <summary>
    /// The array is cloned so that Add can change the copy without touching the source; the source
    /// must have a non-null hash.
    /// </summary>
    protected HashValue(HashValue hashValue)
    {
      this.hash = (byte[])hashValue.hash.Clone();
      this.SaveTime = hashValue.SaveTime;
    }

    /// <summary>
    /// Computes the hash value of a file stream.
    /// </summary>
    public void Compute(Stream stream)
    {
      // Monitor locks are reentrant, so Compute(FileInfo) can call this overload while already
      // holding the lock.
      lock (lockObject)
      {
        SHA256 hasher = SHA256.Create();
        this.hash = hasher.ComputeHash(stream);
      }
    }

    /// <summary>
    /// Computes the hash value of a file.
    /// </summary>
    public void Compute(FileInfo file)
    {
      lock (lockObject)
      {
        Stream stream = file.OpenRead();
        this.Compute(stream);
        stream.Close();
      }
    }

    /// <summary>
    /// Calculates a hash from a string.
    /// </summary>
    public void Compute(string value)
    {
      lock (lockObject)
      {
        // ASCIIEncoding turns each non-ASCII character into '?', so strings that differ only in
        // such characters give the same digest.
        byte[] data = new ASCIIEncoding().GetBytes(value);
        SHA256 theHasher = SHA256.Create();
        this.hash = theHasher.ComputeHash(data);
      }
    }

    /// <summary>
    /// Parses the hash value of a string.
    /// </summary>
    /// <param name="value">The hash value as a string.</param>
    public void Parse(string value)
    {
      lock (lockObject)
      {
        try
        {
          // Both an empty string and invalid Base64 leave the value empty (null); the decoded
          // length is not checked against HashLength.
          this.hash = (string.IsNullOrEmpty(value)) ? null : Convert.FromBase64String(value);
        }
        catch (FormatException)
        {
          this.hash = null;
        }
      }
    }

    /// <summary>
    /// States if the hash value is empty.
    /// </summary>
    public bool IsEmpty
    {
      // After Reset the array is 32 zero bytes rather than null, so a failed Read still reports
      // not empty.
      get { return this.hash == null; }
    }

    public void Read(Stream stream)
    {
      // Allays create a new hash array
      this.hash = new byte[HashLength];
      // Load the XML document
      XmlDocument doc = new XmlDocument();
      try
      {
        doc.Load(stream);
        this.ReadFromXml( doc.DocumentElement);
      }
      catch
      {
        // Any failure, in loading the XML or in ReadFromXml, falls back to a zeroed digest and
        // SaveTime of DateTime.MinValue.
        this.Reset();
      }
    }


    public void Read(FileInfo hashFile)
    {
      Stream stream;
      lock (HashValue.lockObject)
      {
        try
        {
          stream = hashFile.Open(FileMode.Open, FileAccess.Read, FileShare.Read);
        }
        catch (IOException)
        {
          // A file still held open by a writer gets one retry after a second; if that also fails
          // the value becomes empty.
          Thread.Sleep(1000);
          try
          {
            stream = hashFile.Open(FileMode.Open, FileAccess.Read, FileShare.Read);
          }
          catch (Exception)
          {
            this.hash = null;
            return;
          }
        }

        try
        {
          this.Read(stream);
        }
        catch (Exception)
        {
          this.hash = null;
        }
        finally
        {
          stream.Close();
        }
      }
    }

    /// <summary>
    /// Writes the hash value into a file.
    /// </summary>
    /// <param name="hashFile">The file to write the hash value into.</param>
    public void Write(FileInfo hashFile)
    {
      lock (lockObject)
      {
        Stream stream = null;
        try
        {
          // FileMode.Create truncates an existing file; errors while opening or saving are
          // swallowed and only close the stream.
          stream = hashFile.Open(FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
          XmlDocument doc = new XmlDocument();
          // A null parent makes the hash element the document root; this call also sets SaveTime
          // to the current time.
          this.WriteToXml(null, doc);
          doc.Save(stream);
        }
        catch (Exception)
        {
          if (stream != null)
          {
            stream.Close();
            stream = null;
          }
        }
        finally
        {
          if (stream != null)
          {
            stream.Close();
          }
        }
      }
    }

    /// <summary>
    /// Gets the time when the file was saved.
    /// </summary>
    public DateTime SaveTime { get; private set; }

    /// <summary>
    /// Adds the specified hash value.
    /// </summary>
    /// <param name="hashValue">The hash value to add.</param>
    public IHashValue Add(IHashValue hashValue)
    {
      // An empty left side returns the argument itself, which may be null.
      if (this.IsEmpty) { return hashValue; }
      if (hashValue == null || hashValue.IsEmpty) { return this; }

      // The argument must be a HashValue, otherwise the cast throws; both arrays must hold at
      // least HashLength bytes.
      HashValue _hashValue = (HashValue)hashValue;

      // Add hashs together
      HashValue hashNew = new HashValue(this);
      for (int i = 0; i < HashValue.HashLength; i++)
      {
        // Byte addition wraps modulo 256, so 200 + 100 stores 44.
        hashNew.hash[i] += _hashValue.hash[i];
      }

      return hashNew;
    }

    /// <summary>
    /// A string that represents the hash value.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      lock (lockObject)
      {
        return (this.hash == null) ? string.Empty : Convert.ToBase64String(this.hash);
      }
    }

    /// <summary>
    /// Compares this hash value with an other one.
    /// </summary>
    /// <param name="obj">The hash value to compare with.</param>
    /// <returns>True if the hash values are equal. Otherwise False.</returns>
    public override bool Equals(object obj)
    {
      lock (lockObject)
      {
        HashValue hash = obj as HashValue;
        if (hash == null)
        {
          return false;
        }

        // Two empty values count as equal.
        if (this.hash == null && hash.hash == null)
        {
          return true;
        }

        if (this.hash == null || hash.hash == null)
        {
          return false;
        }

        if (this.hash.Length != hash.hash.Length)
        {
          return false;
        }

        for (int i = 0; i < this.hash.Length; i++)
        {
          if (this.hash[i] != hash.hash[i])
          {
            return false;
          }
        }

        return true;
      }
    }

    public override int GetHashCode()
    {
      lock (lockObject)
      {
        if (this.hash == null)
        {
          return 0;
        }
        // For a digest {1, 2}: 17*31+1 = 528, then 528*31+2 = 16370; unchecked lets longer digests
        // wrap instead of throwing.
        int result = 17;
        foreach (byte value in this.hash)
        {
          result = unchecked(result * 31 + value);
        }
        return result;
      }
    }

    internal bool ReadFromXml(XmlElement hashElement)
    {
      this.hash = new byte[HashValue.HashLength];
      // A missing element or one with another name yields a zeroed digest, SaveTime of MinValue
      // and false.
      if (hashElement == null || hashElement.Name != HashValue.PackageContentHashElement)
      {
        this.hash.Initialize();
        this.SaveTime = DateTime.MinValue;
        return false;
      }

      try
      {
        string hashString = PackageHelper.GetAttributeValue(hashElement, HashValue.HashAttribute);
        this.Parse(hashString);
        DateTime saveTime;
        // If the DateTime attribute is missing or unparsable, SaveTime keeps its previous value
        // and true is still returned.
        if (DateTime.TryParse(PackageHelper.GetAttributeValue(hashElement, HashValue.DateTimeAttribute),
          CultureInfo.InvariantCulture, DateTimeStyles.None, out saveTime))
        {
          this.SaveTime = saveTime;
        }
      }
      catch
      {
        this.Reset();
        return false;
      }

      return true;
    }

    internal void WriteToXml(XmlNode parentNode, XmlDocument doc)
    {
      if (doc != null)
      {
        XmlElement hashElement = doc.CreateElement(HashValue.PackageContentHashElement);
        if (parentNode != null)
        {
          parentNode.AppendChild(hashElement);
        }
        else
        {
          doc.AppendChild(hashElement);
        }
        this.SaveTime = DateTime.Now;
        // The invariant culture makes the saved text readable by the invariant-culture TryParse in
        // ReadFromXml.
        PackageHelper.SetAttributeValue(hashElement, HashValue.DateTimeAttribute, this.SaveTime.ToString(CultureInfo.InvariantCulture));
        PackageHelper.SetAttributeValue(hashElement, HashValue.HashAttribute, this.ToString());
      }
    }

    private void Reset()
    {
      this.hash = new byte[HashValue.HashLength];
      this.SaveTime = DateTime.MinValue;
    }

    /// <summary>
    /// Static, so the lock covers all instances, not just this one.
    /// </summary>
    private static readonly object lockObject = new object();

    private byte[] hash;

    private const int HashLength = 32;
    private const string PackageContentHashElement = "PackageContentHash";
    private const string DateTimeAttribute = "DateTime";
    private const string HashAttribute = "Hash";
  }
}
