/*
 * Grants a Windows account read-and-execute rights on the file that holds a certificate's RSA
 * private key. GrantPrivateKeyRead builds the key file path from the key provider, using
 * Crypto\Keys under common application data for CNG keys and Crypto\RSA\MachineKeys for CryptoAPI
 * keys. It then passes that path to GrantFileRead, which adds an allow rule to the file's ACL.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace subiekt2sklep.Helpers
{
    /// <summary>
    /// Cert-025: Pozwala nadac kontu prawo odczytu pliku klucza prywatnego certyfikatu.
    /// </summary>
    public static class CertKeyAcl
    {
        /// <summary>
        /// Throws if cert is null, has no private key, or its key file is absent. A non-RSA key
        /// makes GetRSAPrivateKey return null, which fails both casts and ends at
        /// NotSupportedException.
        /// </summary>
        public static void GrantPrivateKeyRead(X509Certificate2 cert, string accountName)
        {
            if (cert == null)
                throw new ArgumentNullException("cert");
            if (!cert.HasPrivateKey)
                throw new InvalidOperationException("Certificate has no private key");

            var rsa = cert.GetRSAPrivateKey();

            var cng = rsa as RSACng;
            if (cng != null)
            {
                // The path always points into the machine-wide folder, so a key persisted anywhere
                // else fails the existence check below.
                var keyName = cng.Key.UniqueName;
                var keyPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "Microsoft\\Crypto\\Keys",
                    keyName);
                if (!File.Exists(keyPath))
                    throw new FileNotFoundException("Private key file not found", keyPath);
                GrantFileRead(keyPath, accountName);
                return;
            }

            var csp = rsa as RSACryptoServiceProvider;
            if (csp != null)
            {
                // UniqueKeyContainerName is the key's file name inside MachineKeys, and the same
                // machine-wide-only rule applies here.
                var containerName = csp.CspKeyContainerInfo.UniqueKeyContainerName;
                var keyPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "Microsoft\\Crypto\\RSA\\MachineKeys",
                    containerName);
                if (!File.Exists(keyPath))
                    throw new FileNotFoundException("Private key file not found", keyPath);
                GrantFileRead(keyPath, accountName);
                return;
            }

            throw new NotSupportedException("Unsupported private key type");
        }

        private static void GrantFileRead(string filePath, string accountName)
        {
            var file = new FileInfo(filePath);
            var security = file.GetAccessControl();
            // InheritanceFlags.None suits a single file, which has no children to inherit the
            // rule.
            var rule = new FileSystemAccessRule(
                accountName,
                FileSystemRights.ReadAndExecute,
                InheritanceFlags.None,
                PropagationFlags.None,
                AccessControlType.Allow);
            bool modified;
            // Add merges the rule into any existing allow entry for the account, and modified
            // reports whether the ACL changed, so it is written back only then.
            security.ModifyAccessRule(AccessControlModification.Add, rule, out modified);
            if (modified)
                file.SetAccessControl(security);
        }
    }
}
