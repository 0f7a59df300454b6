/*
 * Static helpers that check, create, test for emptiness and clear a folder on an already connected
 * SFTP session, plus a helper that disconnects the session. Every folder method follows the same
 * steps. It rejects a null or unconnected session, or an empty path, with false. It then applies
 * the caller's timeout to the session, climbs from the session's current folder to the root, and
 * resolves storePath relative to that root. The session's Timeout is overwritten on each call, so
 * the value from the last call stays on the session. None of these methods opens the session.
 */
using System.IO;
using System.Linq;
using Lanrovel.Model.ApplicationData;
using Xceed.FileSystem;
using Xceed.SSH;
using Xceed.SSH.Client;

namespace Lanrovel.Engineering.StrategyLibrary.Common
{
    public class SftpHandler
    {
        public static int LastError { get; internal set; }

        /// <summary>
        /// Does nothing when the session, its SSH client or the connection is missing, so it can be
        /// called on a partly set up or already disconnected session.
        /// </summary>
        public static void CloseSession(SFtpSession sftpSession)
        {
            if (sftpSession == null)
            {
                return;
            }

            if (sftpSession.SshClient == null)
            {
                return;
            }

            if (!sftpSession.SshClient.Connected)
            {
                return;
            }

            sftpSession.SshClient.Disconnect();
        }

        public static bool FolderExists(SFtpSession sftpSession, string storePath, int timeout)
        {
            if ((sftpSession == null) || !sftpSession.Connected)
            {
                return false;
            }

            if (string.IsNullOrEmpty(storePath))
            {
                return false;
            }

            sftpSession.Timeout = timeout;

            // Get the root known folder & go to root Folder
            var currentFolder = new SFtpFolder(sftpSession);
            // ParentFolder is followed until IsRoot, so storePath is resolved from the root rather
            // than from the session's current directory.
            while (!currentFolder.IsRoot)
            {
                currentFolder = (SFtpFolder)currentFolder.ParentFolder;
            }

            // at this point 'currentFolder' is pointing to the root folder
            var destinationFolder = new SFtpFolder(sftpSession, Path.Combine(currentFolder.FullName, storePath));
            // False is returned both for a missing folder and for the early rejections above, so a
            // false result alone does not say which case occurred.
            if (!destinationFolder.Exists)
            {
                return false;
            }

            return true;
        }

        public static bool FolderIsEmpty(SFtpSession sftpSession, string storePath, int timeout)
        {
            if ((sftpSession == null) || !sftpSession.Connected)
            {
                return false;
            }

            if (string.IsNullOrEmpty(storePath))
            {
                return false;
            }

            sftpSession.Timeout = timeout;

            // Get the root known folder & go to root Folder
            var currentFolder = new SFtpFolder(sftpSession);
            while (!currentFolder.IsRoot)
            {
                currentFolder = (SFtpFolder)currentFolder.ParentFolder;
            }

            // at this point 'currentFolder' is pointing to the root folder
            var destinationFolder = new SFtpFolder(sftpSession, Path.Combine(currentFolder.FullName, storePath));
            if (!destinationFolder.Exists)
            {
                return false;
            }

            // GetFiles(true) lists recursively, so a file in any subfolder makes the folder count
            // as non-empty. A missing folder also gives false, the same as a non-empty one.
            if (destinationFolder.GetFiles(true).Any())
            {
                return false;
            }

            return true;
        }

        public static bool CreateFolder(SFtpSession sftpSession, string storePath, int timeout)
        {
            if ((sftpSession == null) || !sftpSession.Connected)
            {
                return false;
            }

            if (string.IsNullOrEmpty(storePath))
            {
                return false;
            }

            sftpSession.Timeout = timeout;

            // Get the root known folder & go to root Folder
            var currentFolder = new SFtpFolder(sftpSession);
            while (!currentFolder.IsRoot)
            {
                currentFolder = (SFtpFolder)currentFolder.ParentFolder;
            }

            // at this point 'currentFolder' is pointing to the root folder
            var destinationFolder = new SFtpFolder(sftpSession, Path.Combine(currentFolder.FullName, storePath));
            // The new folder is created from the root using the relative storePath. True means a
            // folder was created here; an existing folder gives false.
            if (!destinationFolder.Exists)
            {
                // if folder does not exist create it
                currentFolder.CreateFolder(storePath);
                return true;
            }

            return false;
        }

        public static bool EraseFolder(SFtpSession sftpSession, string storePath, int timeout)
        {
            if ((sftpSession == null) || !sftpSession.Connected)
            {
                return false;
            }

            if (string.IsNullOrEmpty(storePath))
            {
                return false;
            }

            sftpSession.Timeout = timeout;

            // Get the root known folder & go to root Folder
            var currentFolder = new SFtpFolder(sftpSession);
            while (!currentFolder.IsRoot)
            {
                currentFolder = (SFtpFolder)currentFolder.ParentFolder;
            }

            // at this point 'currentFolder' is pointing to the root folder
            var destinationFolder = new SFtpFolder(sftpSession, Path.Combine(currentFolder.FullName, storePath));
            if (!destinationFolder.Exists)
            {
                // A missing folder counts as already erased.
                return true;
            }

            const bool recursive = true;
            // Only the files from the recursive listing are deleted; no Delete call is made on
            // destinationFolder itself. There is no catch, so an exception from Delete reaches the
            // caller after some files may already be gone.
            AbstractFile[] listOfFiles = destinationFolder.GetFiles(recursive);
            foreach (AbstractFile eachFile in listOfFiles)
            {
                eachFile.Delete();
            }

            return true;
        }
    }
}
