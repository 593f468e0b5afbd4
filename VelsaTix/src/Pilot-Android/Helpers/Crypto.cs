/*
 * Encrypts and decrypts strings with Rijndael and converts between bytes and hex text. Encrypt and
 * Decrypt each get a cipher from getAlgorithm, which derives the key and IV with PBKDF2 from a
 * password and salt. They then run the bytes through process and convert to or from Base64.
 * Decrypting works only with the same key and init strings used to encrypt, because both feed the
 * same derivation. Any failure returns an empty string instead of throwing.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace VelsaTix.Helpers
{
	internal static class Crypto
	{
		/// <summary>
		/// Default salt and password, used whenever callers pass an empty init or key.
		/// </summary>
		private static string INIT = "ENCRYPTION_SALT_PLACEHOLDER";
		private static string KEY = "ENCRYPTION_KEY_PLACEHOLDER";	

        public static string Encrypt(string text, string key = "", string init = "")
		{
			if (string.IsNullOrEmpty (text))
				return "";

			RijndaelManaged algorithm = getAlgorithm (key, init);
			if (algorithm != null)
			{
				try
				{
					byte[] data = null;
					using (ICryptoTransform encryptor = algorithm.CreateEncryptor (algorithm.Key, algorithm.IV))
						data = process (Encoding.UTF8.GetBytes (text), encryptor);
					return Convert.ToBase64String (data);
				}
				catch (Exception)
				{
				}
				// Exceptions are swallowed here, so an empty result cannot be told apart from
				// empty input.
				return "";
			}
			else
				return "";
		}

		public static string Decrypt(string text, string key = "", string init = "")
		{
			if (string.IsNullOrEmpty (text))
				return "";

			RijndaelManaged algorithm = getAlgorithm (key, init);
			if (algorithm != null)
			{
				try
				{
					byte[] data = null;
					using (ICryptoTransform decryptor = algorithm.CreateDecryptor (algorithm.Key, algorithm.IV))
						data = process (Convert.FromBase64String (text), decryptor);
					return Encoding.UTF8.GetString (data);
				}
				catch (Exception)
				{
				}
				return "";
			}
			else
				return "";
        }

        private static byte[] process(byte[] data, ICryptoTransform transform)
        {
			MemoryStream memStream = new MemoryStream ();
			// Disposing the CryptoStream flushes the final padded block into memStream, which is
			// why ToArray runs only after the using block ends.
			using (CryptoStream cryptoStream = new CryptoStream (memStream, transform, CryptoStreamMode.Write))
				cryptoStream.Write (data, 0, data.Length);
			return memStream.ToArray ();
		}

		private static RijndaelManaged getAlgorithm(string key = "", string init = "")
		{
			try
			{				
				// The salt is the UTF-8 bytes of init; Rfc2898DeriveBytes throws for salts shorter
				// than eight bytes, and that ends as a null return.
				byte[] iv = Encoding.UTF8.GetBytes (string.IsNullOrEmpty (init) ? INIT : init);				
				Rfc2898DeriveBytes keyDerivative = new Rfc2898DeriveBytes (string.IsNullOrEmpty (key) ? KEY : key, iv);
				RijndaelManaged algorithm = new RijndaelManaged ();
				// With the RijndaelManaged defaults of a 256-bit key and a 128-bit block, this
				// takes the first 32 derived bytes as the key and the next 16 as the IV.
				algorithm.Key = keyDerivative.GetBytes (algorithm.KeySize / 8);
                algorithm.IV = keyDerivative.GetBytes (algorithm.BlockSize / 8);
				return algorithm;
			}
			catch (Exception)
			{
			}
			return null;
		}

		public static byte[] HexStringToBytes(string hex)
		{
			try
			{
				if (hex != null && hex.Length > 0)
				{
					// Two characters make one byte, and an odd-length string ignores its last
					// character; for example, "3F" gives (3 << 4) + 15 = 63.
					byte[] bytes = new byte[hex.Length >> 1];
					for (int i = 0; i < hex.Length >> 1; ++i)
						bytes[i] = (byte)((getHexVal(hex[i << 1]) << 4) + (getHexVal(hex[(i << 1) + 1])));
					return bytes;
				}
				else
					return new byte[0];
			}
			catch(Exception)
			{
			}
			return new byte[0];
		}

		public static string BytesToHexString(byte[] bytes, bool upper = true)
		{
			try
			{
				if (bytes != null)
				{
					string format = upper ? "X2" : "x2";
					StringBuilder stringbuilder = new StringBuilder(bytes.Length * 2);
					foreach (byte b in bytes)
						stringbuilder.Append(b.ToString(format));
					return stringbuilder.ToString();
				}
			}
			catch(Exception)
			{
			}
			return "";
		}

		private static char[] HEX_CHARS = new char[] { 'A', 'B', 'C', 'D', 'E', 'F', '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

		private static int getHexVal(char hex)
		{
			// Digits, which sort below ':', have 48 subtracted, and 'A' to 'F' have 55 subtracted,
			// so '9' gives 9 and 'A' gives 10.
			return (int) hex - (hex < ':' ? 48 : 55);
		}
	}
}
