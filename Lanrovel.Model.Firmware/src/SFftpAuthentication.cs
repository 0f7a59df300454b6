/*
 * Holds SFTP credentials in one of two forms: a port with a private key and passphrase, or a
 * password on its own. Type records which constructor was used, and AuthenticationPassword reads
 * it to decide whether the password is handed out.
 */
using System;

namespace Lanrovel.Model.Firmware
{
    public class SFftpAuthentication
    {
        public const String PrivateKeyValue = @"<SFTP-PRIVATE-KEY>";

        public const String PassphraseValue = "<SFTP-PASSPHRASE>";

        public SftpAuthenticationType Type { get; set; }
        public String PrivateKey { get; set; }
        public String Passphrase { get; set; }
        private String Password { get; set; }
        public int Port { get; set; }
        public SFftpAuthentication( int port, String privateKey, String passphrase)
        {
            Type = SftpAuthenticationType.PrivateKeyPassphrase;
            PrivateKey = privateKey;
            Passphrase = passphrase;
            Port = port;
        }
        public SFftpAuthentication(String password)
        {
            Type = SftpAuthenticationType.UserPassword;
            // This form leaves Port at 0 and PrivateKey and Passphrase at null.
            Password = password;
        }

        /// <summary>
        /// Returns the stored password only for UserPassword, and an empty string for the key-based
        /// form.
        /// </summary>
        public String AuthenticationPassword
        {
            get
            {
                if (Type == SftpAuthenticationType.UserPassword)
                    return Password;
                else
                    return String.Empty;
            }
        }
    }
}
