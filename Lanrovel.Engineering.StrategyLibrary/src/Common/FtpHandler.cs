using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Lanrovel.Model.ApplicationData;

namespace Lanrovel.Engineering.StrategyLibrary.Common
{

    /// <summary>
    /// Thin wrapper over FtpWebRequest; each method makes one passive-mode request and reports
    /// failure as false or null instead of throwing.
    /// </summary>
    [System.CLSCompliant(false)]
    public class FtpHandler
    {
        enum FileListStyle
        {
            UnixStyle,
            WindowsStyle,
            Unknown
        };

        private readonly string user;
        private readonly string password;

        public FtpHandler(string user, string password)
        {
            this.user = user;
            this.password = password;
        }

        public bool DeleteFileOnServer(Uri serverUri)
        {
            // The serverUri parameter should start with the ftp:// scheme.
            if (serverUri.Scheme != Uri.UriSchemeFtp)
            {
                return false;
            }

            try
            {
                // Each request goes through a proxy that uses the default Windows credentials.
                var proxy = new WebProxy { UseDefaultCredentials = true };

                // Get the object used to communicate with the server.
                var request = (FtpWebRequest)WebRequest.Create(serverUri);

                // activate Passive mode:
                request.UsePassive = true;

                // Operation is Delete File
                request.Method = WebRequestMethods.Ftp.DeleteFile;

                // Set Timeout
                request.Timeout = 5000;
                request.Proxy = proxy;

                request.Credentials = new NetworkCredential(user, password);

                FtpWebResponse response;
                try
                {
                    // A failed delete, such as a missing file, surfaces as a WebException and maps
                    // to false.
                    response = (FtpWebResponse)request.GetResponse();
                }
                catch (WebException)
                {
                    request.Abort();
                    return false;
                }

                request.Abort();
                response.Close();
            }
            catch (WebException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true when listing the folder fails, so any error, not only a missing folder,
        /// counts as missing; a non-FTP URI returns false.
        /// </summary>
        public bool CheckIfFtpFolderIsMissing(Uri serverUri)
        {
            // The serverUri parameter should start with the ftp:// scheme.
            if (serverUri.Scheme != Uri.UriSchemeFtp)
            {
                return false;
            }

            try
            {
                var proxy = new WebProxy { UseDefaultCredentials = true };

                // Get the object used to communicate with the server.
                var request = (FtpWebRequest)WebRequest.Create(serverUri);

                // activate Passive mode:
                request.UsePassive = true;

                // Do not keep connection
                request.KeepAlive = false;

                // Operation is Name List
                request.Method = WebRequestMethods.Ftp.ListDirectory;   // Name List contains the list of directories

                // Set Timeout
                request.Timeout = 5000;
                request.Proxy = proxy;

                request.Credentials = new NetworkCredential(user, password);

                try
                {
                    // if folder does not exist, exception is thrown
                    var response = (FtpWebResponse)request.GetResponse();
                    response.Close();

                    request.Abort();
                    return false;
                }
                catch (WebException)
                {
                    request.Abort();
                    return true;
                }
            }
            catch (WebException)
            {
                return true;
            }
        }

        /// <summary>
        /// Returns true only when the server accepted MKD; an existing folder usually makes the
        /// request fail and gives false.
        /// </summary>
        public bool CreateDirectory(Uri serverUri)
        {
            // The serverUri parameter should start with the ftp:// scheme.
            if (serverUri.Scheme != Uri.UriSchemeFtp)
            {
                return false;
            }

            try
            {
                var proxy = new WebProxy { UseDefaultCredentials = true };

                // Get the object used to communicate with the server.
                var request = (FtpWebRequest)WebRequest.Create(serverUri);

                // activate Passive mode:
                request.UsePassive = true;

                // Do not keep connection
                request.KeepAlive = false;

                // Operation is 'Make Directory'
                request.Method = WebRequestMethods.Ftp.MakeDirectory;

                // Set Timeout
                request.Timeout = 5000;
                request.Proxy = proxy;

                request.Credentials = new NetworkCredential(user, password);

                try
                {
                    // if folder cannot be created, exception is thrown
                    var response = (FtpWebResponse)request.GetResponse();
                    response.Close();

                    request.Abort();
                    return true;
                }
                catch (WebException)
                {
                    request.Abort();
                    return false;
                }
            }
            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>
        /// serverUri is the folder to list; the file counts as present only when a name line
        /// matches fileName exactly, ignoring case.
        /// </summary>
        public bool CheckIfFtpFileIsMissing(Uri serverUri, string fileName)
        {
            // The serverUri parameter should start with the ftp:// scheme.
            if (serverUri.Scheme != Uri.UriSchemeFtp)
            {
                return false;
            }

            try
            {
                var proxy = new WebProxy { UseDefaultCredentials = true };

                // Get the object used to communicate with the server.
                var request = (FtpWebRequest)WebRequest.Create(serverUri);

                // activate Passive mode:
                request.UsePassive = true;

                // Do not keep connection
                request.KeepAlive = false;

                // Operation is Name List
                request.Method = WebRequestMethods.Ftp.ListDirectory;   // Name List contains the list of directories

                // Set Timeout
                request.Timeout = 5000;
                request.Proxy = proxy;

                request.Credentials = new NetworkCredential(user, password);

                FtpWebResponse response;
                try
                {
                    response = (FtpWebResponse)request.GetResponse();
                }
                catch (WebException)
                {
                    // A listing failure is treated as "file missing".
                    return true;
                }

                // evaluate the list, if fileName is in that list 
                var readStream = new StreamReader(response.GetResponseStream());
                var readLine = readStream.ReadLine();
                while (readLine != null)
                {
                    if (String.Compare(readLine, fileName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        readStream.Close();
                        response.Close();
                        request.Abort();
                        return false;
                    }
                    readLine = readStream.ReadLine();
                }

                readStream.Close();
                response.Close();

                request.Abort();
            }
            catch (WebException)
            {
                return true;
            }

            return true;
        }

        /// <summary>
        /// Returns null on a non-FTP URI or on any request failure; lines that cannot be parsed are
        /// skipped.
        /// </summary>
        public ReadOnlyCollection<FileStruct> ListContent(Uri serverUri)
        {
            // The serverUri parameter should start with the ftp:// scheme.
            if (serverUri.Scheme != Uri.UriSchemeFtp)
            {
                return null;
            }
            var fileStructureList = new List<FileStruct>();
            try
            {
                var proxy = new WebProxy { UseDefaultCredentials = true };

                // Get the object used to communicate with the server.
                var request = (FtpWebRequest)WebRequest.Create(serverUri);

                // activate Passive mode:
                request.UsePassive = true;

                // Do not keep connection
                request.KeepAlive = false;

                // Operation is List
                request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;

                // Set Timeout
                request.Timeout = 5000;
                request.Proxy = proxy;

                request.Credentials = new NetworkCredential(user, password);

                FtpWebResponse response;
                try
                {
                    response = (FtpWebResponse)request.GetResponse();
                }
                catch (WebException)
                {
                    return null;
                }

                var readStream = new StreamReader(response.GetResponseStream());
                var readLine = readStream.ReadLine();
                while (readLine != null)
                {
                    FileStruct fileStruct;
                    // The listing format is detected per line, so mixed or unknown lines do not
                    // stop the parse.
                    FileListStyle fileListStyle = GuessFileListStyle(readLine);
                    switch (fileListStyle)
                    {
                        case FileListStyle.UnixStyle:
                            fileStruct = ParseFileStructFromUnixStyleRecord(readLine);
                            break;
                        case FileListStyle.WindowsStyle:
                            fileStruct = ParseFileStructFromWindowsStyleRecord(readLine);
                            break;
                        default:
                            fileStruct = new FileStruct();
                            break;
                    }

                    // Parsers leave Name null on failure, which filters out both unknown formats
                    // and malformed lines.
                    if (!String.IsNullOrEmpty(fileStruct.Name))
                    {
                        fileStructureList.Add(fileStruct);
                    }

                    readLine = readStream.ReadLine();
                }

                readStream.Close();
                response.Close();

                request.Abort();
            }
            catch (WebException)
            {
                return null;
            }

            return new ReadOnlyCollection<FileStruct>(fileStructureList);
        }

        /// <summary>
        /// Refuses to upload when the bytes read differ from the file length, for example when the
        /// file changed while it was being read.
        /// </summary>
        public bool WriteFileToFtpServer(Uri serverUri, string filePath)
        {
            var fileInfo = new FileInfo(filePath);
            if (!fileInfo.Exists)
            {
                return false;
            }

            byte[] content = File.ReadAllBytes(filePath);

            if (fileInfo.Length != content.Length)
            {
                return false;
            }

            return WriteDataToFtpServer(serverUri, content);
        }

        /// <summary>
        /// Upload timeout is 50 s, compared with 5 s for the other requests.
        /// </summary>
        public bool WriteDataToFtpServer(Uri serverUri, byte[] content)
        {
            // The serverUri parameter should start with the ftp:// scheme.
            if (serverUri.Scheme != Uri.UriSchemeFtp)
            {
                return false;
            }

            try
            {
                var proxy = new WebProxy { UseDefaultCredentials = true };

                // Get the object used to communicate with the server.
                var request = (FtpWebRequest)WebRequest.Create(serverUri);

                // activate Passive mode:
                request.UsePassive = true;

                // enable just Write operation:
                request.Method = WebRequestMethods.Ftp.UploadFile;

                request.Proxy = proxy;

                request.Credentials = new NetworkCredential(user, password);

                // Set Timeout (10x longer than for reading, only upload to controller needs serious timeout)
                request.Timeout = 50000;

                // Copy the contents of the file to the request stream.
                request.ContentLength = content.Length;

                Stream requestStream = request.GetRequestStream();
                requestStream.Write(content, 0, content.Length);
                requestStream.Close();

                FtpWebResponse response;
                try
                {
                    response = (FtpWebResponse)request.GetResponse();
                }
                catch (WebException)
                {
                    request.Abort();
                    return false;
                }

                request.Abort();
                response.Close();
            }
            catch (WebException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the download through a StreamReader and StreamWriter, so the content is decoded
        /// as text; use the byte overload for binary files.
        /// </summary>
        public bool ReadFileOnServer(Uri serverUri, string resultFile)
        {
            // The serverUri parameter should start with the ftp:// scheme.
            if (serverUri.Scheme != Uri.UriSchemeFtp)
            {
                return false;
            }

            try
            {
                var proxy = new WebProxy { UseDefaultCredentials = true };

                // Get the object used to communicate with the server.
                var request = (FtpWebRequest)WebRequest.Create(serverUri);

                // activate Passive mode:
                request.UsePassive = true;

                // enable just Read operation:
                request.Method = WebRequestMethods.Ftp.DownloadFile;

                // Set Timeout
                request.Timeout = 5000;
                request.Proxy = proxy;

                request.Credentials = new NetworkCredential(user, password);

                FtpWebResponse response;
                try
                {
                    response = (FtpWebResponse)request.GetResponse();
                }
                catch (WebException)
                {
                    request.Abort();
                    return false;
                }

                Stream stream = response.GetResponseStream();
                if (stream == null)
                {
                    response.Close();
                    request.Abort();
                    return false;
                }

                // save result in file "resultFile"
                var readStream = new StreamReader(stream);
                StreamWriter writeStream;
                try
                {
                    writeStream = new StreamWriter(resultFile);
                }
                catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException || exception is ArgumentException || exception is NotSupportedException)
                {
                    // The result file's path is invalid, or the file is locked or not writable.
                    readStream.Close();
                    response.Close();
                    request.Abort();
                    return false;
                }

                writeStream.Write(readStream.ReadToEnd());

                writeStream.Close();
                readStream.Close();

                response.Close();

                request.Abort();
            }
            catch (WebException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the raw bytes, or null on any failure.
        /// </summary>
        public ReadOnlyCollection<byte> ReadFileOnServer(Uri serverUri)
        {
            // The serverUri parameter should start with the ftp:// scheme.
            if (serverUri.Scheme != Uri.UriSchemeFtp)
            {
                return null;
            }

            byte[] result;
            try
            {
                var proxy = new WebProxy { UseDefaultCredentials = true };

                // Get the object used to communicate with the server.
                var request = (FtpWebRequest)WebRequest.Create(serverUri);

                // activate Passive mode:
                request.UsePassive = true;

                // enable just Read operation:
                request.Method = WebRequestMethods.Ftp.DownloadFile;

                // Set Timeout
                request.Timeout = 5000;
                request.Proxy = proxy;

                request.Credentials = new NetworkCredential(user, password);

                FtpWebResponse response;
                try
                {
                    response = (FtpWebResponse)request.GetResponse();
                }
                catch (WebException)
                {
                    request.Abort();
                    return null;
                }

                Stream stream = response.GetResponseStream();
                if (stream == null)
                {
                    response.Close();
                    request.Abort();
                    return null;
                }

                // save result in MemoryStream
                var ms = new MemoryStream();
                int read;
                do
                {
                    var buffer = new byte[1024];
                    // A read of 0 ends the loop; Write with a count of 0 appends nothing.
                    read = stream.Read(buffer, 0, 1024);
                    ms.Write(buffer, 0, read);
                }
                while (stream.CanRead && read > 0);

                result = ms.ToArray();

                response.Close();

                request.Abort();
            }
            catch (WebException)
            {
                return null;
            }

            return new ReadOnlyCollection<byte>(result);
        }

        /// <summary>
        /// Unix lines start with a 10-character mode such as "drwxr-xr-x"; Windows lines start with
        /// an "MM-dd-yy" date.
        /// </summary>
        private static FileListStyle GuessFileListStyle(string record)
        {
            // The line must be longer than 10 characters, so that Substring never throws here.
            if (record.Length > 10 && Regex.IsMatch(record.Substring(0, 10), "(-|d)(-|r)(-|w)(-|x)(-|r)(-|w)(-|x)(-|r)(-|w)(-|x)"))
            {
                return FileListStyle.UnixStyle;
            }
            if (record.Length > 8 && Regex.IsMatch(record.Substring(0, 8), "[0-9][0-9]-[0-9][0-9]-[0-9][0-9]"))
            {
                return FileListStyle.WindowsStyle;
            }
            return FileListStyle.Unknown;
        }

        /// <summary>
        /// Any parse error returns the partly filled struct with Name null, which the caller then
        /// discards.
        /// </summary>
        private static FileStruct ParseFileStructFromWindowsStyleRecord(string record)
        {
            var fileStruct = new FileStruct();
            try
            {
                // e.g.
                // 06-15-15  02:20PM       <DIR>          Ext-8082

                // trim spaces
                string recordCopy = record.Trim();

                // capture day part
                string day = recordCopy.Substring(0, 8);
                // Fixed widths: 8 characters for the date and 7 for the time, such as "02:20PM".
                recordCopy = recordCopy.Substring(8, recordCopy.Length - 8).Trim();

                // capture hour part
                string hour = recordCopy.Substring(0, 7);
                recordCopy = recordCopy.Substring(7, recordCopy.Length - 7).Trim();

                fileStruct.CreateTime = DateTime.Parse(day + " " + hour, CultureInfo.InvariantCulture);

                // check if it's a directory by keyword
                if (recordCopy.Substring(0, 5) == "<DIR>")
                {
                    fileStruct.IsDirectory = true;
                    recordCopy = recordCopy.Substring(5, recordCopy.Length - 5).Trim();
                }
                else
                {
                    // For files, the text left after the time is "size name"; taking index 1 keeps
                    // only the first word, so names with spaces are cut short.
                    recordCopy = recordCopy.Split(' ')[1].Trim();
                    fileStruct.IsDirectory = false;
                }

                // capture file name
                fileStruct.Name = recordCopy;
                return fileStruct;
            }
            catch (Exception)
            {
                return fileStruct;
            }
        }

        /// <summary>
        /// Follows the token layout of the example line; any deviation throws and the caller drops
        /// the line.
        /// </summary>
        private static FileStruct ParseFileStructFromUnixStyleRecord(string record)
        {
            var fileStruct = new FileStruct();
            try
            {
                // e.g.
                // -rwxr-xr-x    1 user     group          228096 Jun  1 07:57 System

                // trim spaces
                string recordCopy = record.Trim();

                // capture flags
                fileStruct.Flg = recordCopy.Substring(0, 9);

                // check if it's a directory by the first letter of the flags
                fileStruct.IsDirectory = fileStruct.Flg[0] == 'd';

                // capture permission-set array and unknown value. We don't use these two values so just discard them.
                recordCopy = recordCopy.Substring(11).Trim();
                CutSubstringFromStringWithTrim(ref recordCopy, ' ', 0);

                // capture owner name
                fileStruct.Owner = CutSubstringFromStringWithTrim(ref recordCopy, ' ', 0);

                // capture group name
                fileStruct.Group = CutSubstringFromStringWithTrim(ref recordCopy, ' ', 0);

                // capture file size, but we don't use this value.
                CutSubstringFromStringWithTrim(ref recordCopy, ' ', 0);

                // capture create time.
                fileStruct.CreateTime = DateTime.Parse(CutSubstringFromStringWithTrim(ref recordCopy, ' ', 8), CultureInfo.InvariantCulture); ;

                // capture filename.
                fileStruct.Name = recordCopy;
                return fileStruct;
            }
            catch (Exception)
            {
                return fileStruct;
            }
        }

        /// <summary>
        /// Returns the text before the first c at or after startIndex and leaves the trimmed rest
        /// in s; it throws when c is absent.
        /// </summary>
        private static string CutSubstringFromStringWithTrim(ref string s, char c, int startIndex)
        {
            int pos1 = s.IndexOf(c, startIndex);
            string retString = s.Substring(0, pos1);
            s = s.Substring(pos1).Trim();
            return retString;
        }
    }

    public class FileStruct
    {
        public string Flg { get; set; }
        public string Owner { get; set; }
        public string Group { get; set; }
        public bool IsDirectory { get; set; }
        public DateTime CreateTime { get; set; }
        public string Name { get; set; }
    }
}
