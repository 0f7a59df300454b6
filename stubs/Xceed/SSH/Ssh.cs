// Stand-in for Xceed.SSH (Xceed.SSH, .Core, .Protocols, .Client; not served by any registry): an
// SSH client with an SFTP session whose remote files and folders work like the others of
// Xceed.FileSystem, handing on to SSH.NET (Renci.SshNet).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Renci.SshNet;
using Renci.SshNet.Common;
using Xceed.FileSystem;
using Xceed.SSH.Core;
using Xceed.SSH.Protocols;

namespace Xceed.SSH
{
    public class SSHException : Exception
    {
        public SSHException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

namespace Xceed.SSH.Core
{
    public class SSHIncorrectPasswordException : SSHException
    {
        public SSHIncorrectPasswordException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class SSHTimeoutException : SSHException
    {
        public SSHTimeoutException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class SSHDisconnectedException : SSHException
    {
        public SSHDisconnectedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

namespace Xceed.SSH.Protocols
{
    /// <summary>A private key in PuTTY's (or OpenSSH's) format, with its passphrase.</summary>
    public class PuTTYPrivateKeyFile
    {
        internal PrivateKeyFile Key { get; private set; }

        public void Read(AbstractFile file, string passphrase)
        {
            using (var stream = file.OpenRead())
            {
                Key = new PrivateKeyFile(stream, passphrase);
            }
        }
    }
}

namespace Xceed.SSH.Client
{
    /// <summary>Connects to a host, then authenticates; the SSH connection itself is opened by
    /// SSH.NET when authenticating.</summary>
    public class SSHClient
    {
        private string host;
        private int port;

        /// <summary>Seconds the connection and each operation may take.</summary>
        public int TimeoutSeconds { get; set; } = 30;

        public int Timeout
        {
            get => TimeoutSeconds;
            set => TimeoutSeconds = value;
        }

        public bool Connected { get; private set; }

        public bool Authenticated => Sftp != null && Sftp.IsConnected;

        internal SftpClient Sftp { get; private set; }

        /// <summary>Checks that the host takes connections on the port; Connected tells whether it does.</summary>
        public void Connect(string hostName, int portNumber)
        {
            if (string.IsNullOrEmpty(hostName))
            {
                throw new InvalidOperationException("No host name given.");
            }
            host = hostName;
            port = portNumber;
            // Unlike Xceed's Connect, which opens the SSH connection itself, this stub only tries
            // a plain TCP connection to the host and closes it again. A refused or timed-out
            // attempt leaves Connected false. The SSH handshake and login happen later, in one
            // step, in Authenticate.
            using (var client = new TcpClient())
            {
                try
                {
                    Connected = client.ConnectAsync(hostName, portNumber).Wait(TimeSpan.FromSeconds(Math.Max(1, TimeoutSeconds)));
                }
                catch (AggregateException)
                {
                    Connected = false;
                }
            }
        }

        public void Authenticate(string userName, string password) =>
            Open(new PasswordAuthenticationMethod(userName, password));

        public void Authenticate(string userName, PuTTYPrivateKeyFile privateKey) =>
            Open(new PrivateKeyAuthenticationMethod(userName, privateKey.Key));

        public void Disconnect()
        {
            Sftp?.Dispose();
            Sftp = null;
            Connected = false;
        }

        private void Open(AuthenticationMethod method)
        {
            if (!Connected)
            {
                throw new SSHDisconnectedException("Not connected.", null);
            }
            var info = new ConnectionInfo(host, port, method.Username, method) { Timeout = TimeSpan.FromSeconds(Math.Max(1, TimeoutSeconds)) };
            var sftp = new SftpClient(info) { OperationTimeout = info.Timeout };
            try
            {
                sftp.Connect();
            }
            catch (SshAuthenticationException exception)
            {
                sftp.Dispose();
                throw new SSHIncorrectPasswordException(exception.Message, exception);
            }
            catch (SshOperationTimeoutException exception)
            {
                sftp.Dispose();
                throw new SSHTimeoutException(exception.Message, exception);
            }
            Sftp?.Dispose();
            Sftp = sftp;
        }
    }

    /// <summary>The SFTP channel of an authenticated client.</summary>
    public class SFtpSession
    {
        private bool open;

        public SFtpSession(SSHClient sshClient)
        {
            SshClient = sshClient;
        }

        public SSHClient SshClient { get; }

        public bool Connected => open && SshClient.Authenticated;

        /// <summary>Seconds each operation may take.</summary>
        public int Timeout
        {
            get => (int)Client.OperationTimeout.TotalSeconds;
            set => Client.OperationTimeout = TimeSpan.FromSeconds(Math.Max(1, value));
        }

        internal SftpClient Client => SshClient.Sftp ?? throw new SSHDisconnectedException("The SSH client is not authenticated.", null);

        public void Connect()
        {
            if (!SshClient.Authenticated)
            {
                throw new SSHDisconnectedException("The SSH client is not authenticated.", null);
            }
            open = true;
        }

        public void Disconnect() => open = false;
    }

    public class SFtpFolder : AbstractFolder
    {
        /// <summary>The folder the server starts the session in.</summary>
        public SFtpFolder(SFtpSession session) : this(session, session.Client.WorkingDirectory)
        {
        }

        public SFtpFolder(SFtpSession session, string fullName) : this(new SftpStore(session), fullName, session)
        {
        }

        internal SFtpFolder(Store store, string path) : base(store, path)
        {
        }

        private SFtpFolder(SftpStore store, string fullName, SFtpSession session) : base(store, store.Combine(session.Client.WorkingDirectory, fullName))
        {
        }
    }

    public class SFtpFile : AbstractFile
    {
        public SFtpFile(SFtpSession session, string fullName) : this(new SftpStore(session), fullName, session)
        {
        }

        internal SFtpFile(Store store, string path) : base(store, path)
        {
        }

        private SFtpFile(SftpStore store, string fullName, SFtpSession session) : base(store, store.Combine(session.Client.WorkingDirectory, fullName))
        {
        }
    }

    /// <summary>The server's files; paths are absolute, "/a/b".</summary>
    internal class SftpStore : Store
    {
        private readonly SFtpSession session;

        internal SftpStore(SFtpSession session)
        {
            this.session = session;
        }

        internal override string Combine(string folderPath, string relativeName)
        {
            var rooted = relativeName != null && (relativeName.StartsWith("/") || relativeName.StartsWith("\\"));
            var parts = new List<string>(rooted ? new string[0] : Segments(folderPath));
            foreach (var segment in Segments(relativeName))
            {
                if (segment != "..")
                {
                    parts.Add(segment);
                }
                else if (parts.Count > 0)
                {
                    parts.RemoveAt(parts.Count - 1);
                }
            }
            return "/" + string.Join("/", parts);
        }

        internal override string ParentOf(string path) => path == "/" ? null : Combine(path, "..");

        internal override string NameOf(string path) => path.Substring(path.LastIndexOf('/') + 1);

        internal override string FullNameOf(string path) => path;

        internal override AbstractFile File(string path) => new SFtpFile(this, path);

        internal override AbstractFolder Folder(string path) => new SFtpFolder(this, path);

        internal override bool FileExists(string path) => Call(() => session.Client.Exists(path) && session.Client.GetAttributes(path).IsRegularFile);

        internal override bool FolderExists(string path) => Call(() => session.Client.Exists(path) && session.Client.GetAttributes(path).IsDirectory);

        internal override long SizeOf(string path) => Call(() => session.Client.GetAttributes(path).Size);

        internal override Stream OpenRead(string path, FileShare share) => Call<Stream>(() => session.Client.OpenRead(path));

        internal override Stream OpenWrite(string path, bool append)
        {
            CreateFolder(ParentOf(path));
            return Call<Stream>(() => session.Client.Open(path, append ? FileMode.Append : FileMode.Create, FileAccess.Write));
        }

        internal override void CreateFolder(string path)
        {
            if (path != null && path != "/" && !FolderExists(path))
            {
                CreateFolder(ParentOf(path));
                Call(() => { session.Client.CreateDirectory(path); return true; });
            }
        }

        internal override void DeleteFile(string path) => Call(() => { session.Client.DeleteFile(path); return true; });

        internal override void DeleteFolder(string path)
        {
            foreach (var name in FileNames(path).ToList())
            {
                DeleteFile(Combine(path, name));
            }
            foreach (var name in FolderNames(path).ToList())
            {
                DeleteFolder(Combine(path, name));
            }
            Call(() => { session.Client.DeleteDirectory(path); return true; });
        }

        internal override IEnumerable<string> FileNames(string folderPath) =>
            Call(() => session.Client.ListDirectory(folderPath).Where(f => f.IsRegularFile).Select(f => f.Name).ToList());

        internal override IEnumerable<string> FolderNames(string folderPath) =>
            Call(() => session.Client.ListDirectory(folderPath).Where(f => f.IsDirectory && f.Name != "." && f.Name != "..").Select(f => f.Name).ToList());

        private static T Call<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (SshConnectionException exception)
            {
                throw new SSHDisconnectedException(exception.Message, exception);
            }
            catch (SshOperationTimeoutException exception)
            {
                throw new SSHTimeoutException(exception.Message, exception);
            }
        }
    }
}
