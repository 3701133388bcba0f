using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace subiekt2sklep.Helpers
{
    /// <summary>
    /// Generuje/walidacje certyfikat serwera HTTPS dla endpointa BL oraz root CA
    /// (self-signed) służący jako punkt zaufania.
    /// </summary>
    public static class CertificateProvisioning
    {
        /// <summary>
        /// Public-only CER bytes roota CA.
        /// </summary>
        public static byte[] GetRootCaPublicCerBytes()
        {
            var ca = EnsureTrustedRootCa();
            // Export as Cert writes only the public certificate in DER form, so the private key
            // held in LocalMachine\My is never part of these bytes.
            return ca.Export(X509ContentType.Cert); // public only (DER CER)
        }

        /// <summary>
        /// Base64 form of the same public CER bytes, matching what InstallRootCaFromBase64 takes
        /// back.
        /// </summary>
        public static string GetRootCaPublicCerBase64()
            => Convert.ToBase64String(GetRootCaPublicCerBytes());

        /// <summary>
        /// Update root CA w LocalMachine\Root z publicznego CER. Idempotentne.
        /// Wymaga admin rights.
        /// </summary>
        public static void InstallRootCaFromBytes(byte[] cerBytes)
        {
            // Null and zero-length input are rejected before parsing, so an empty payload never
            // reaches the Root store.
            if (cerBytes == null || cerBytes.Length == 0)
                throw new ArgumentException("cerBytes empty");

            var cert = new X509Certificate2(cerBytes);
            using (var store = new X509Store(StoreName.Root, StoreLocation.LocalMachine))
            {
                store.Open(OpenFlags.ReadWrite);
                // Thumbprints from different sources can differ in spaces or case, so both sides
                // are normalized before comparing.
                var tp = NormalizeThumbprint(cert.Thumbprint);
                // Adding only when no match exists keeps repeated installs from stacking duplicate
                // Root entries.
                if (!store.Certificates.OfType<X509Certificate2>().Any(c => NormalizeThumbprint(c.Thumbprint) == tp))
                    store.Add(cert);
            }
        }

        public static void InstallRootCaFromBase64(string base64)
        {
            if (string.IsNullOrWhiteSpace(base64))
                throw new ArgumentException("base64 empty");
            // Input that is not valid Base64 throws a FormatException here, before any store is
            // opened.
            InstallRootCaFromBytes(Convert.FromBase64String(base64));
        }

        /// <summary>
        /// Gwarantuje istnienie root CA w LocalMachine\Root oraz w LocalMachine\My.
        /// Idempotentny - tworzy tylko raz.
        /// </summary>
        public static X509Certificate2 EnsureTrustedRootCa()
        {
            // 1. Szukaj istniejącego CA w MY
            var existing = FindBySubject(StoreName.My, StoreLocation.LocalMachine,
                                         "lanreFenV2Sp Root CA")
                          .FirstOrDefault(c => c.HasPrivateKey && IsCaCertificate(c));
            // Reuse needs both the private key and the CA flag, so a matching subject without a
            // key, or without CA=true, still leads to a new root.
            if (existing != null)
            {
                // The CA may be in My but missing from Root, so trust placement is checked again
                // on every call.
                EnsureInTrustedRoot(existing);
                return existing;
            }

            // 2. Generuj nowa root CA: RSA-4096, ważność 10 lat, BasicConstraints CA=true, KeyUsage KeyCertSign|CrlSign
            X509Certificate2 rootCa;
            // The key lives only inside this using block, and the PFX re-import below is what
            // keeps it in the machine key set afterwards.
            using (var rsa = RSA.Create(4096))
            {
                var req = new CertificateRequest(
                    new X500DistinguishedName("CN=lanreFenV2Sp Root CA, O=lanrefen, OU=lanreFenV2Sp"),
                    rsa,
                    HashAlgorithmName.SHA256,
                    RSASignaturePadding.Pkcs1);
                // Cert-030: pathLen=1 - pod rootem moze byc co najwyzej jeden poziom intermediate.
                req.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, true, 1, true));
                // KeyUsage is critical and limited to signing certificates and CRLs, so this root
                // cannot act as a TLS endpoint itself.
                req.CertificateExtensions.Add(new X509KeyUsageExtension(
                    X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
                // The Subject Key Identifier lets certificates issued by this root be matched to
                // it during chain building.
                req.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(req.PublicKey, false));

                // X509-1: backdate 5 min zeby uniknac TRUST_E_TIME_VALID na maszynach z odbiegajacym zegarem
                var notBefore = DateTimeOffset.UtcNow.AddMinutes(-5);
                // The ten years count from the backdated start, so expiry also falls five minutes
                // earlier than now plus ten years.
                var notAfter = notBefore.AddYears(10);
                using (var ephemeralCa = req.CreateSelfSigned(notBefore, notAfter))
                {
                    // Re-import jako PFX z poprawnymi flagami (MachineKeySet, Exportable, PersistKeySet)
                    rootCa = new X509Certificate2(
                        ephemeralCa.Export(X509ContentType.Pfx),
                        (string)null,
                        X509KeyStorageFlags.MachineKeySet |
                        X509KeyStorageFlags.Exportable |
                        X509KeyStorageFlags.PersistKeySet);
                }
            }
            // The friendly name is only a label; lookup goes by subject text, not by this name.
            rootCa.FriendlyName = "lanreFenV2Sp Root CA";
            // The copy with the private key goes to My, and it is the source used later to sign
            // server certificates.
            AddToStore(StoreName.My, StoreLocation.LocalMachine, rootCa);

            // 3. Trust placement: dodaj też do Root (Trusted Root Certification Authorities)
            EnsureInTrustedRoot(rootCa);

            // The returned instance carries the persisted machine private key and is not disposed
            // here.
            return rootCa;
        }

        /// <summary>
        /// Gwarantuje istnienie certyfikatu serwera HTTPS dla podanego hostname/SAN, podpisanego przez root CA.
        /// Returns (certWithPrivateKey, thumbprintHex).
        /// Idempotentny - szuka cert z matching subject; jeżeli brak, tworzy nowy.
        /// </summary>
        public static (X509Certificate2 cert, string thumbprint) EnsureServerCertificate(string dnsName)
        {
            // An empty or whitespace name would give a subject of just "CN=", which every
            // certificate would match in FindBySubject.
            if (string.IsNullOrWhiteSpace(dnsName))
                throw new ArgumentException("dnsName is required", nameof(dnsName));

            var rootCa = EnsureTrustedRootCa();

            // 1. Reuse istniejącego certyfikatu dla tego host (z matching CN = "CN=dnsName")
            var existing = FindBySubject(StoreName.My, StoreLocation.LocalMachine, "CN=" + dnsName)
                           .FirstOrDefault(c => c.HasPrivateKey && IsServerAuthCertificate(c) && ChainsToRoot(c, rootCa));
            // Matching is by substring, so a name contained in a longer subject can return that
            // other certificate.
            if (existing != null)
                return (existing, NormalizeThumbprint(existing.Thumbprint));

            // 2. Generuj nowy server cert podpisany przez root CA

            X509Certificate2 serverCert;
            // This key pair belongs to the server certificate only; the signature comes from the
            // root CA key.
            using (var rsa = RSA.Create(2048))
            {
                var req = new CertificateRequest(
                    new X500DistinguishedName("CN=" + dnsName),
                    rsa,
                    HashAlgorithmName.SHA256,
                    RSASignaturePadding.Pkcs1);

                // BasicConstraints: not a CA
                req.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, true));

                // KeyUsage: digitalSignature + keyEncipherment (RSA WCF handshake)
                req.CertificateExtensions.Add(new X509KeyUsageExtension(
                    X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, true));

                // EnhancedKeyUsage: serverAuth (1.3.6.1.5.5.7.3.1)
                var ekuOids = new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }; // serverAuth
                // EKU is non-critical, but IsServerAuthCertificate depends on this OID being
                // present to reuse the certificate.
                req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(ekuOids, false));

                // SubjectAlternativeName = DNS:dnsName
                var sanBuilder = new SubjectAlternativeNameBuilder();
                // Clients check the host name against the SAN rather than the CN, so the same
                // dnsName goes in both.
                sanBuilder.AddDnsName(dnsName);
                req.CertificateExtensions.Add(sanBuilder.Build());

                // Subject key identifier (helps chain building; non-critical)
                req.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(req.PublicKey, false));

                var notBefore = DateTimeOffset.UtcNow.AddMinutes(-5);
                // Cert-034: ważność 2 lata
                var notAfter = notBefore.AddYears(2);
                // A 16-byte random serial makes clashes under the same issuer practically
                // impossible.
                var serial = new byte[16];
                using (var rng = RandomNumberGenerator.Create())
                    rng.GetBytes(serial);
                // Ensure serial is not all zeros
                if (serial.All(b => b == 0)) serial[0] = 0x01;

                // Create signs with the root's private key, so rootCa must have HasPrivateKey or
                // this throws.
                using (var ephemeralSrv = req.Create(rootCa, notBefore, notAfter, serial))
                {
                    // Promote ephemeral cert to one with private key
                    using (var certWithKey = ephemeralSrv.CopyWithPrivateKey(rsa))
                    {
                        // Re-export & re-import as PFX blob to clear X509_DONT_PERMIT_DECRYPT / EphemeralKeySet
                        serverCert = new X509Certificate2(
                            certWithKey.Export(X509ContentType.Pfx),
                            (string)null,
                            X509KeyStorageFlags.MachineKeySet |
                            X509KeyStorageFlags.Exportable |
                            X509KeyStorageFlags.PersistKeySet);
                    }
                }
            }

            // The host name is part of the label so several server certificates in My can be told
            // apart.
            serverCert.FriendlyName = "lanreFenV2Sp HTTPS Server (" + dnsName + ")";
            AddToStore(StoreName.My, StoreLocation.LocalMachine, serverCert);

            // The thumbprint is returned normalized, in the same form the install methods compare.
            return (serverCert, NormalizeThumbprint(serverCert.Thumbprint));
        }

        /// <summary>
        /// The match is a case-insensitive substring of the full subject, not an exact DN match.
        /// </summary>
        private static X509Certificate2[] FindBySubject(StoreName storeName, StoreLocation location, string subjectContains)
        {
            using (var store = new X509Store(storeName, location))
            {
                // Read-only access is enough for lookup; ReadWrite is opened only where an Add
                // follows.
                store.Open(OpenFlags.ReadOnly);
                return store.Certificates.OfType<X509Certificate2>()
                    .Where(c => c.Subject.IndexOf(subjectContains, StringComparison.OrdinalIgnoreCase) >= 0)
                    .ToArray();
            }
        }

        private static bool ChainsToRoot(X509Certificate2 cert, X509Certificate2 rootCa)
        {
            var now = DateTime.Now;
            if (now < cert.NotBefore || now >= cert.NotAfter) return false;
            using (var chain = new X509Chain())
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                if (!chain.Build(cert)) return false;
                var root = chain.ChainElements[chain.ChainElements.Count - 1].Certificate;
                return NormalizeThumbprint(root.Thumbprint) == NormalizeThumbprint(rootCa.Thumbprint);
            }
        }

        private static void AddToStore(StoreName storeName, StoreLocation location, X509Certificate2 cert)
        {
            using (var store = new X509Store(storeName, location))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(cert);
            }
        }

        /// <summary>
        /// Opens the store read-only first, so write access is needed only when the certificate is
        /// really missing.
        /// </summary>
        private static void EnsureInTrustedRoot(X509Certificate2 rootCa)
        {
            using (var store = new X509Store(StoreName.Root, StoreLocation.LocalMachine))
            {
                store.Open(OpenFlags.ReadOnly);
                var tp = NormalizeThumbprint(rootCa.Thumbprint);
                if (store.Certificates.OfType<X509Certificate2>().Any(c => NormalizeThumbprint(c.Thumbprint) == tp))
                    return;
            }
            AddToStore(StoreName.Root, StoreLocation.LocalMachine, rootCa);
        }

        /// <summary>
        /// True if any BasicConstraints extension has CA=true.
        /// </summary>
        private static bool IsCaCertificate(X509Certificate2 cert)
        {
            return cert.Extensions.OfType<X509BasicConstraintsExtension>()
                                  .Any(e => e.CertificateAuthority);
        }

        /// <summary>
        /// A certificate with no EKU extension returns false here, even though such a certificate
        /// is valid for any purpose.
        /// </summary>
        private static bool IsServerAuthCertificate(X509Certificate2 cert)
        {
            foreach (var ext in cert.Extensions.OfType<X509EnhancedKeyUsageExtension>())
            {
                foreach (var oid in ext.EnhancedKeyUsages)
                {
                    if (oid.Value == "1.3.6.1.5.5.7.3.1") return true; // serverAuth
                }
            }
            return false;
        }

        /// <summary>
        /// Cert-027: Normalizacja thumbprint - zostawia tylko litery i cyfry, wielkimi literami.
        /// </summary>
        public static string NormalizeThumbprint(string tp)
        {
            // For example "ab cd:12" becomes "ABCD12"; null gives an empty string.
            return new string((tp ?? "").Where(Char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
        }
    }
}
