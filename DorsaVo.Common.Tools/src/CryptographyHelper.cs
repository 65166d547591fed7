/*
 * Wraps platform cryptography in static helpers: TripleDES in ECB mode, ProtectedData at
 * local-machine scope, MD5 hex digests, RSA key pairs and enveloped XML signatures. GetMd5Hash is
 * the shared piece: it turns interop key strings into TripleDES keys, turns dataName into
 * ProtectedData entropy, and hashes passwords and files. Each encrypt method has a decrypt partner
 * that only works with the same key, useHashing flag, dataName or encoding that was used to
 * encrypt. SecureString input is read through a BSTR that is zeroed and freed in a finally block.
 */
using System;
using System.Data;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security;
using System.Text;
using System.Xml;

using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Tools
{
	public static class CryptographyHelper
	{
		/// <summary>
		/// Reverses EncryptTripleDES. toDecrypt must be Base64, or a FormatException is thrown.
		/// With useHashing the key becomes the 16-byte MD5 of its UTF-8 bytes. Without it, the
		/// UTF-8 bytes of the key are used as is and must already be 16 or 24 bytes long, or
		/// setting Key throws.
		/// </summary>
		public static SecureString DecryptTripleDES(string toDecrypt, string key, bool useHashing)
		{
			// convert the encrypted text and the key to byte arrays
			byte[] dataArray  = Convert.FromBase64String(toDecrypt);
			byte[] keyArray;

			if (useHashing) {
				using (MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider()) {
					// Hash the key given to a 128 bit key using MD5; Compute the MD5 hash and copy to the keyArray byte array
					keyArray = hashMD5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
				}
			} else {
				keyArray = UTF8Encoding.UTF8.GetBytes(key);
			}

			using (TripleDES tDesAlgorithm = new TripleDESCryptoServiceProvider()) {
				// Set the key, secret key for the triple DES encryption, decryption
				tDesAlgorithm.Key = keyArray;

				// Mode of operation
				tDesAlgorithm.Mode = CipherMode.ECB;

				// PKCS7 padding of the data
				tDesAlgorithm.Padding = PaddingMode.PKCS7;

				ICryptoTransform cTransform = tDesAlgorithm.CreateDecryptor ();
				// A wrong key usually leaves invalid PKCS7 padding, and the resulting
				// CryptographicException is not caught here.
				byte[] resultArray = cTransform.TransformFinalBlock (dataArray, 0, dataArray.Length);

				SecureString unencryptedResult = new SecureString ();

				try {
					string unencryptedResultString = UTF8Encoding.UTF8.GetString(resultArray);

					for (int i = 0; i < unencryptedResultString.Length; i++)
					{
						unencryptedResult.AppendChar (unencryptedResultString[i]);
					}
				} finally {
					// Runs in finally so the decrypted bytes are wiped even if building the
					// SecureString fails.
					Array.Clear (resultArray, 0, resultArray.Length);

					// Callers get a read-only SecureString, so any later AppendChar on it throws.
					unencryptedResult.MakeReadOnly();
				}

				return unencryptedResult;
			}
		}

		public static SecureString DecryptTripleDES(string toDecrypt, string key)
		{
			return DecryptTripleDES(toDecrypt, key, false);
		}

		/// <summary>
		/// dataName is hashed to a 32-character uppercase hex string and UTF-16 encoded to form the
		/// entropy, so it must match the dataName given to EncryptViaMachineCredentials. Base64 or
		/// hex decoding errors are thrown before the try block. Failures inside Unprotect are
		/// logged and return string.Empty.
		/// </summary>
		public static string DecryptViaMachineCredentials (string dataName, string encryptedData, CryptographyStringEncode encoding, bool currentUser)
		{
			GuardAgainst.ArgumentIsNullOrEmpty (dataName, "dataName");

			GuardAgainst.ArgumentIsNullOrEmpty (encryptedData, "encryptedData");

			byte[] dataNameBytes = Encoding.Unicode.GetBytes (GetMd5Hash (dataName));

			byte[] encryptedDataHexToByteArray;

			// Any encoding other than Base64 is treated as a hex string.
			if (encoding == CryptographyStringEncode.Base64)	{
				encryptedDataHexToByteArray  = Convert.FromBase64String (encryptedData);
			} else {
				encryptedDataHexToByteArray = StringHelper.HexStringToByteArray (encryptedData);
			}

			try {
				byte[] decryptedBytes = ProtectedData.Unprotect (encryptedDataHexToByteArray,
				                                                dataNameBytes,
				                                                DataProtectionScope.LocalMachine);
				return Encoding.Unicode.GetString(decryptedBytes);
			} catch (System.Exception ex) {
				EventBroker.LogException ("CryptographyHelper.DecryptViaMachineCredentials", ex);
			}

			return string.Empty ;
		}

		public static string DecryptViaMachineCredentials(string dataName, string encryptedData, CryptographyStringEncode encoding)
		{
			return DecryptViaMachineCredentials(dataName, encryptedData, encoding, false);
		}

		/// <summary>
		/// Inverse of DelphiInteropEncrypt. The ID selects a key string, which is then hashed and
		/// truncated to 16 bytes by DelphiInteropGetKeyArray. Zeros padding strips nothing on
		/// decrypt, so trailing NUL bytes survive until the Trim below.
		/// </summary>
		public static string DelphiInteropDecrypt(int encryptionID, string encryptedString)
		{
			string encryptionKey = GetDelphiInteropKeyFromEncryptionID(encryptionID);

			// For ID 0 the key string is empty, but hashing still yields a 32-character digest, so
			// a key array is built anyway.
			byte[] keyArray = DelphiInteropGetKeyArray(encryptionKey, true);

			byte[] dataArray  = Convert.FromBase64String(encryptedString);

			using (TripleDES tDesAlgorithm = new TripleDESCryptoServiceProvider()) {
				// Set the key, secret key for the triple DES encryption, decryption
				tDesAlgorithm.Key = keyArray;

				// Mode of operation
				tDesAlgorithm.Mode = CipherMode.ECB;

				// The data is padded with zeros out to the block length
				tDesAlgorithm.Padding = PaddingMode.Zeros;

				ICryptoTransform cTransform = tDesAlgorithm.CreateDecryptor ();
				byte[] resultArray = cTransform.TransformFinalBlock (dataArray, 0, dataArray.Length);

				string unencryptedResult;

				try {
					unencryptedResult = UTF8Encoding.UTF8.GetString (resultArray);
				} finally {
					Array.Clear (resultArray, 0, resultArray.Length);
				}
				// Trimming removes the zero padding and the spaces DelphiInteropEncrypt added to
				// reach 168 characters. It also strips leading and trailing whitespace or NULs
				// from the real text.
				return unencryptedResult.Trim("\r\n\t \0".ToCharArray());
			}
		}

		public static string DelphiInteropEncrypt(int encryptionID, string clearString)
		{
			// A null clearString throws NullReferenceException on .Length before the guard can
			// run. The guard checks the untrimmed length against the range 8 to int.MaxValue.
			GuardAgainst.ValueIsInRange (clearString.Length, "clearString", 8, int.MaxValue);

			string encryptionKey = GetDelphiInteropKeyFromEncryptionID(encryptionID);

			byte[] keyArray = DelphiInteropGetKeyArray(encryptionKey, true);

			byte[] resultArray;

			// The test uses the untrimmed length, but the padding uses the trimmed text. For
			// example, "password1" (9 characters) is padded with 159 spaces to 168 characters, or
			// 21 blocks of 8 bytes for ASCII text, so Zeros padding adds nothing.
			if (clearString.Length < 168) {
				resultArray = UTF8Encoding.UTF8.GetBytes (String.Format ("{0,-168}", clearString.Trim()));
			} else {
				resultArray = UTF8Encoding.UTF8.GetBytes (clearString.Trim());
			}

			using (TripleDES tDesAlgorithm = new TripleDESCryptoServiceProvider ()) {
				// Set the key, secret key for the triple DES encryption, decryption
				tDesAlgorithm.Key = keyArray;

				// Mode of operation
				tDesAlgorithm.Mode = CipherMode.ECB;

				// Pad the data with zeros out to the block length
				tDesAlgorithm.Padding = PaddingMode.Zeros;

				ICryptoTransform cTransform = tDesAlgorithm.CreateEncryptor ();
				// Zeros padding rounds the input up to a multiple of 8 bytes. For example, 170
				// bytes of input become 176 bytes of ciphertext, with the six extra bytes all
				// zero.
				byte[] encryptedBytes = cTransform.TransformFinalBlock (resultArray, 0, resultArray.Length);

				string encryptedResult;

				try {
					encryptedResult = Convert.ToBase64String (encryptedBytes, 0, encryptedBytes.Length);
				} finally {
					Array.Clear (encryptedBytes, 0, encryptedBytes.Length);
				}

				return encryptedResult;
			}
		}

		/// <summary>
		/// Reads the SecureString through a BSTR and hashes its ASCII bytes. Each non-ASCII
		/// character becomes '?', the same mapping as the string overload. Returns 32 uppercase hex
		/// characters, or string.Empty if hashing fails.
		/// </summary>
		public static string EncryptPasswordMd5Hash(SecureString password)
		{
			string passwordHash ;

			IntPtr securestrPointer = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(password);

			try {

				using (MemoryStream passwordStream = new MemoryStream(Encoding.ASCII.GetBytes(System.Runtime.InteropServices.Marshal.PtrToStringUni(securestrPointer)))) {
					passwordHash = GetMd5Hash(passwordStream);
				}

			} finally {
				if (securestrPointer != IntPtr.Zero)
				{
					System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(securestrPointer);
				}
			}

			return passwordHash;
		}

		public static string EncryptPasswordMd5Hash(string password)
		{
			using (MemoryStream passwordStream = new MemoryStream(Encoding.ASCII.GetBytes(password)))
				return GetMd5Hash(passwordStream);
		}

		/// <summary>
		/// Inverse of DecryptTripleDES, with the same rules for key and useHashing, and a Base64
		/// result. PKCS7 always adds 1 to 8 bytes: a 5-byte text gives 8 bytes of ciphertext, and
		/// an 8-byte text gives 16.
		/// </summary>
		public static string EncryptTripleDES(SecureString toEncrypt, string key, bool useHashing)
		{
			// convert the text to be encrypted and key to byte arrays by encoding using UTF-8
			byte[] unencryptedData;

			IntPtr securestrPointer = System.Runtime.InteropServices.Marshal.SecureStringToBSTR (toEncrypt);

			try {
					// The plaintext is copied into a managed string and then to UTF-8 bytes before
					// the BSTR is zeroed.
					unencryptedData = UTF8Encoding.UTF8.GetBytes (System.Runtime.InteropServices.Marshal.PtrToStringUni (securestrPointer));
			} finally {
				if (securestrPointer != IntPtr.Zero)
				{
					System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(securestrPointer);
				}
			}

			byte[] keyArray;

			if (useHashing) {
				using (MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider()) {
					// Hash the key given to a 128 bit key using MD5; Compute the MD5 hash and copy to the keyArray byte array
					keyArray = hashMD5.ComputeHash (UTF8Encoding.UTF8.GetBytes (key));
				}
			} else {
				keyArray = UTF8Encoding.UTF8.GetBytes(key);
			}

			using (TripleDES tDesAlgorithm = new TripleDESCryptoServiceProvider()) {
				// Set the key, secret key for the triple DES encryption, decryption
				tDesAlgorithm.Key = keyArray;

				// Mode of operation
				tDesAlgorithm.Mode = CipherMode.ECB;

				// PKCS7 padding of the data
				tDesAlgorithm.Padding = PaddingMode.PKCS7;

				ICryptoTransform cTransform = tDesAlgorithm.CreateEncryptor ();
				byte[] encryptedBytes = cTransform.TransformFinalBlock (unencryptedData, 0, unencryptedData.Length);

				string encryptedResult;

				try {
					encryptedResult = Convert.ToBase64String (encryptedBytes, 0, encryptedBytes.Length);
				} finally {
					Array.Clear (encryptedBytes, 0, encryptedBytes.Length);
				}
				return encryptedResult;
			}
		}

		public static string EncryptTripleDES(SecureString toEncrypt, string key)
		{
			return EncryptTripleDES(toEncrypt, key, false);
		}

		public static string EncryptViaMachineCredentials (string dataName, string dataToEncrypt, CryptographyStringEncode encoding)
		{
			return EncryptViaMachineCredentials (dataName, dataToEncrypt, encoding, false);
		}

		/// <summary>
		/// The MD5 of dataName, UTF-16 encoded, serves as entropy, so decryption needs the same
		/// dataName. LocalMachine scope ties the result to this machine. Both strings must be
		/// non-empty according to the guards.
		/// </summary>
		public static string EncryptViaMachineCredentials (string dataName, string dataToEncrypt, CryptographyStringEncode encoding, bool currentUser)
		{
			GuardAgainst.ArgumentIsNullOrEmpty (dataName, "dataName");

			GuardAgainst.ArgumentIsNullOrEmpty (dataToEncrypt, "dataToEncrypt");

			byte[] dataNameBytes = Encoding.Unicode.GetBytes (GetMd5Hash (dataName));

			// the data to encrypt bytes - native char is UTF16
			byte[] dataToEncryptBytes = Encoding.Unicode.GetBytes (dataToEncrypt);

			// UTF-16 plaintext matches the Encoding.Unicode decoding in
			// DecryptViaMachineCredentials.
			byte[] ecryptedDataToByteArray = ProtectedData.Protect (dataToEncryptBytes,
			                                                          dataNameBytes,
			                                                          DataProtectionScope.LocalMachine);

			return encoding == CryptographyStringEncode.Base64 ? Convert.ToBase64String (ecryptedDataToByteArray) : StringHelper.ByteArrayToHexString (ecryptedDataToByteArray) ;
		}

		/// <summary>
		/// ID 0 means not encrypted and returns string.Empty. IDs 2 and 3, and every ID outside 0
		/// to 5 including negative ones, return the same key string, so their ciphertexts are
		/// interchangeable.
		/// </summary>
		public static string GetDelphiInteropKeyFromEncryptionID(int encryptionID)
		{
			switch (encryptionID)
			{
			case 0 :
				// not encrypted
			{
				return string.Empty;
			}

			case 1 :
			{
					return "ENCRYPTION_KEY_1" ;
			}

			case 2 :
			{
					return "ENCRYPTION_KEY_3" ;
			}

			case 3 :
			{
					return "ENCRYPTION_KEY_3" ;
			}

			case 4 :
			{
					return "ENCRYPTION_KEY_5" ;
			}

			case 5:
			{
					return "ENCRYPTION_KEY_6" ;
			}

			default:
			{
					return "ENCRYPTION_KEY_3";
			}
			}
		}

		/// <summary>
		/// A missing file returns string.Empty. Errors while opening the file are thrown to the
		/// caller, because only the hashing step catches exceptions.
		/// </summary>
		public static string GetFileMd5Hash(string fileName, bool includeDashes)
		{
			if (File.Exists (fileName)) {
				using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read)) {
					string md5HashString = GetMd5Hash (fileStream, includeDashes);
					fileStream.Close();
					return md5HashString ;
				}
			} else {
				return string.Empty;
			}
		}

		public static string GetFileMd5Hash(string fileName)
		{
			return GetFileMd5Hash(fileName, false);
		}

		/// <summary>
		/// Rewinds to position 0, so the whole stream is hashed no matter what was read before. A
		/// non-seekable stream throws at that point, and the exception is logged and turned into
		/// string.Empty. With dashes the result looks like "AB-CD-…" (47 characters); without them
		/// it is 32 uppercase hex characters.
		/// </summary>
		public static string GetMd5Hash(Stream stream, bool includeDashes)
		{
			// Sanity...
			string hash = string.Empty;

			try	{
				byte[] hashBytes;
				using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
				{
					stream.Position = 0;

					hashBytes = md5.ComputeHash(stream);

					if (!includeDashes)
					{
						hash = BitConverter.ToString(hashBytes).Replace ("-", string.Empty);
					}
					else
					{
						hash = BitConverter.ToString(hashBytes) ;
					}
				}
			}	catch (Exception ex)	{
				EventBroker.LogException("CryptographyHelper.GetMd5Hash(Stream)",ex,LoggerLevel.Error);

				// Get out of here
				return string.Empty;
			}

			return hash ;
		}

		public static string GetMd5Hash(Stream stream)
		{
			return GetMd5Hash(stream, false);
		}

		/// <summary>
		/// Returns an ordinary managed string copy of the secret. Only the BSTR used to read it is
		/// zeroed and freed.
		/// </summary>
		public static string SecureStringToString (SecureString encryptedString)
		{
			string decrytpedString;

			IntPtr securestrPointer = System.Runtime.InteropServices.Marshal.SecureStringToBSTR (encryptedString);

			try {

					decrytpedString = System.Runtime.InteropServices.Marshal.PtrToStringUni (securestrPointer);

			} finally {
				if (securestrPointer != IntPtr.Zero)
				{
					System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(securestrPointer);
				}
			}

			return decrytpedString;
		}

		/// <summary>
		/// keySize is in bits. Both XML strings come from the same instance, so they describe one
		/// matching pair; the public form holds only the modulus and exponent.
		/// </summary>
		public static void CreateNewRSAPublicPrivateKeys(int keySize, out string publicKeyInXml, out string privateKeyInXml)
		{
			using (RSA rsaAlgorithm = new RSACryptoServiceProvider(keySize)) {
				publicKeyInXml = rsaAlgorithm.ToXmlString(false);
				privateKeyInXml = rsaAlgorithm.ToXmlString(true);
			}
		}

		public static void SignXml(XmlDocument xmlDocument, string privateKeyInXml)
		{
			SignXml(xmlDocument, privateKeyInXml, true);
		}

		/// <summary>
		/// Pretty-printing has to happen before ComputeSignature, because any whitespace change
		/// after signing would make the signature invalid. Uri "" signs the whole document. The
		/// enveloped transform leaves out the Signature element itself, so appending it to the root
		/// afterwards keeps the signature valid.
		/// </summary>
		public static void SignXml(XmlDocument xmlDocument, string privateKeyInXml, bool indentXmlDocument)
		{
			GuardAgainst.ArgumentIsNull (xmlDocument, "xmlDocument");

			GuardAgainst.ArgumentIsNullOrEmpty (privateKeyInXml, "privateKeyInXml");

			if (indentXmlDocument) {
				XmlHelper.PrettyPrintXml (xmlDocument);
			}

			using (RSA rsaAlgorithm = new RSACryptoServiceProvider()) {
				rsaAlgorithm.FromXmlString (privateKeyInXml);

				SignedXml signedXml = new SignedXml (xmlDocument) { SigningKey = rsaAlgorithm };

				// sign the whole document
				Reference reference = new Reference () { Uri = string.Empty };

				XmlDsigEnvelopedSignatureTransform envelopedTransform = new XmlDsigEnvelopedSignatureTransform ();
				reference.AddTransform (envelopedTransform);

				signedXml.AddReference (reference);

				signedXml.ComputeSignature ();

				// append the signature element to the document
				XmlElement signatureElement = signedXml.GetXml ();
				xmlDocument.DocumentElement.AppendChild (xmlDocument.ImportNode (signatureElement, true));
			}
		}

		/// <summary>
		/// Guards throw on a null document or an empty key. A missing or duplicated signature, or a
		/// failed check, returns false and sets errorMessage. GetElementsByTagName matches the
		/// qualified name, so a prefixed signature element such as ds:Signature is not found.
		/// </summary>
		public static bool VerifyXml(XmlDocument xmlDocument, string publicKeyInXml, out string errorMessage)
		{
			errorMessage = string.Empty;

			GuardAgainst.ArgumentIsNull (xmlDocument, "xmlDocument");

			GuardAgainst.ArgumentIsNullOrEmpty (publicKeyInXml, "publicKeyInXml");

			using (RSA rsaAlgorithm = new RSACryptoServiceProvider()) {
				rsaAlgorithm.FromXmlString (publicKeyInXml);

				SignedXml signedXml = new SignedXml (xmlDocument);

				XmlNodeList signatureNodes = xmlDocument.GetElementsByTagName ("Signature");

				if (!ValidXmlSignatureFormat (signatureNodes, out errorMessage)) {
					return false;
				}

				// Safe to index 0, because ValidXmlSignatureFormat has confirmed there is exactly
				// one match.
				signedXml.LoadXml ((XmlElement)signatureNodes[0]);

				// CheckSignature validates both the reference digest and the RSA signature, using
				// the given public key.
				bool isValid = signedXml.CheckSignature (rsaAlgorithm);

				if (!isValid) {
					errorMessage = "The XML signature is not valid.";
					EventBroker.Log (errorMessage, LoggerLevel.Error);
				}

				return isValid;
			}
		}

		/// <summary>
		/// With hashKey the 32 hex digits are cut to the first 16, giving a 16-byte two-key
		/// TripleDES key. Without hashing, keys longer than 16 characters are truncated, and
		/// shorter keys are used unchanged.
		/// </summary>
		private static byte[] DelphiInteropGetKeyArray(string key, bool hashKey)
		{
			string keyString;

			if (hashKey) {
				keyString = GetMd5Hash (key.Trim(), false);
			} else {
				keyString = key;
			}

			if (keyString.Length > 16) {
				keyString = keyString.Substring (0, 16);
			}

			return UTF8Encoding.UTF8.GetBytes (keyString);
		}

		public static string GetMd5Hash(string value)
		{
			return GetMd5Hash(value, false);
		}

		/// <summary>
		/// Hashes the ASCII bytes of value. This is the path used both for the ProtectedData
		/// entropy and for the interop key derivation.
		/// </summary>
		private static string GetMd5Hash(string value, bool includeDashes)
		{
			string hash;

			using (MemoryStream valueStream = new MemoryStream(Encoding.ASCII.GetBytes(value))) {
				hash = GetMd5Hash(valueStream, includeDashes);
			}

			return hash;
		}

		/// <summary>
		/// Accepts a list only when it has exactly one node. Both failure cases are logged at Error
		/// level and reported through errorMessage.
		/// </summary>
		private static bool ValidXmlSignatureFormat(XmlNodeList nodeList, out string errorMessage)
		{
			errorMessage = string.Empty;

			if (nodeList.Count <= 0) {
				errorMessage = "The XML document does not contain a signature.";
				EventBroker.Log (errorMessage, LoggerLevel.Error);
				return false;
			}

			if (nodeList.Count > 1) {
				errorMessage = "The XML document contains more than one signature.";
				EventBroker.Log (errorMessage, LoggerLevel.Error);
				return false;
			}

			return true;
		}
	}
}
