// Stand-in for the outside licensing library's EncryptedLicenseProvider (not available here).
// Key format: the base64 text of a payload followed by its signature. The payload is the serial
// number (two bytes, little-endian) and then the product information (UTF-8); the signature is an
// RSA PKCS#1 v1.5 signature of the payload's SHA-256 hash, as long as the modulus, made with the
// private key whose public key is in the LicenseParameters XML. That private key is not part of
// this project, so no key made here validates.
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Licence provider that accepts a licence file only when its key is signed for the public key
    /// given to SetParameters.
    /// </summary>
    internal class EncryptedLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// The RSAKeyValue element of the last LicenseParameters XML given to SetParameters.
        /// </summary>
        private static string MyPublicKeyXml;

        /// <summary>
        /// Keeps the RSA public key of the LicenseParameters XML for the next validations.
        /// </summary>
        public static void SetParameters(string licenseParameters)
        {
            XmlDocument MyDocument = new XmlDocument();
            MyDocument.LoadXml(licenseParameters);
            MyPublicKeyXml = MyDocument.DocumentElement["RSAKeyValue"].OuterXml;
        }

        /// <summary>
        /// Returns the licence that a key carries when its signature verifies against the public
        /// key, and null for any other key, an empty one included.
        /// </summary>
        public EncryptedLicense ValidateLicenseKey(string key)
        {
            byte[] MyBytes;
            try
            {
                MyBytes = Convert.FromBase64String(key ?? string.Empty);
            }
            catch (FormatException)
            {
                return null;
            }
            using (RSACryptoServiceProvider MyRsa = new RSACryptoServiceProvider())
            {
                MyRsa.FromXmlString(MyPublicKeyXml);
                int MyPayloadLength = MyBytes.Length - MyRsa.KeySize / 8;
                if (MyPayloadLength < 2)
                {
                    return null;
                }
                byte[] MyPayload = new byte[MyPayloadLength];
                byte[] MySignature = new byte[MyBytes.Length - MyPayloadLength];
                Array.Copy(MyBytes, MyPayload, MyPayloadLength);
                Array.Copy(MyBytes, MyPayloadLength, MySignature, 0, MySignature.Length);
                if (!MyRsa.VerifyData(MyPayload, "SHA256", MySignature))
                {
                    return null;
                }
                return new EncryptedLicense(key, BitConverter.ToUInt16(MyPayload, 0),
                    Encoding.UTF8.GetString(MyPayload, 2, MyPayloadLength - 2));
            }
        }

        /// <summary>
        /// Validates the key written in the licence file; null when there is no file or no valid key.
        /// </summary>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            string MyPath = GetLicenseFilePath(context, type);
            if (!File.Exists(MyPath))
            {
                return null;
            }
            return ValidateLicenseKey(File.ReadAllText(MyPath).Trim());
        }

        /// <summary>
        /// Validates a key and, when it is valid, writes it to the licence file of the type.
        /// </summary>
        internal EncryptedLicense InstallLicenseKey(Type type, string key)
        {
            EncryptedLicense MyLicense = ValidateLicenseKey(key);
            if (MyLicense != null)
            {
                File.WriteAllText(GetLicenseFilePath(LicenseManager.CurrentContext, type), key);
            }
            return MyLicense;
        }

        protected virtual string GetLicenseFilePath(LicenseContext context, Type type)
        {
            return Path.Combine(GetLicenseDirectory(context, type), type.FullName + ".lic");
        }

        /// <summary>
        /// The folder of the type's assembly.
        /// </summary>
        protected string GetLicenseDirectory(LicenseContext context, Type type)
        {
            return Path.GetDirectoryName(type.Assembly.Location);
        }
    }
}
