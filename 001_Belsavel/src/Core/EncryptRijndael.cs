/*
 * Symmetric string encryption with RijndaelManaged under fixed key and IV strings. Text is turned
 * into UTF-16 bytes, encrypted and base64-encoded; decryption reverses this order. Each call
 * builds a new RijndaelManaged, so no cipher state is shared, and both directions return null for
 * null or empty input or when a CryptographicException is caught and logged.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

namespace Belsavel.Core
{
	public static class EncryptRijndael
	{
		/// <summary>
		/// These strings become the key and IV through UTF-16 encoding, two bytes per char, so
		/// their lengths fix the key and IV sizes Rijndael must accept.
		/// </summary>
		private static string _secretKey = "KEY_HERE";
		private static string _secretIv = "IV__HERE";

		public static string EncryptString(string textToEncrypt)
		{
			if (!string.IsNullOrEmpty(textToEncrypt))
			{
				RijndaelManaged rijndaelManaged = GetRijndaelManaged();
				try
				{
					// TransformFinalBlock pads and encrypts the whole input at once, using the
					// default CBC mode and PKCS7 padding.
					ICryptoTransform cryptoTransform = rijndaelManaged.CreateEncryptor(rijndaelManaged.Key, rijndaelManaged.IV);
					byte[] bytesToEncrypt = GetBytesFromUnicodeString(textToEncrypt);
					byte[] transformedBytes = cryptoTransform.TransformFinalBlock(bytesToEncrypt, 0, bytesToEncrypt.Length);
					if (transformedBytes != null)
						return Convert.ToBase64String(transformedBytes);
				}
				catch (CryptographicException e)
				{
					Debug.LogError("Exception while encrypting: " + e.Message);
				}
			}
			
			return null;
		}
		
		public static string DecryptString(string encryptedText)
		{
			if (!string.IsNullOrEmpty(encryptedText))
			{
				RijndaelManaged rijndaelManaged = GetRijndaelManaged();
				try
				{
					ICryptoTransform cryptoTransform = rijndaelManaged.CreateDecryptor(rijndaelManaged.Key, rijndaelManaged.IV);
					// Input must be base64 output of EncryptString, since decryption expects the
					// same UTF-16 plaintext and the same key and IV.
					byte[] bytesToDecrypt = Convert.FromBase64String(encryptedText);
					byte[] transformedBytes = cryptoTransform.TransformFinalBlock(bytesToDecrypt, 0, bytesToDecrypt.Length);
					if (transformedBytes != null)
						return GetUnicodeStringFromBytes(transformedBytes);
				}
				catch (CryptographicException e)
				{
					Debug.LogError("Exception while decrypting: " + e.Message);
				}				
			}
			
			return null;	
		}
		
		private static RijndaelManaged GetRijndaelManaged()
		{
			RijndaelManaged rijndaelManaged = new RijndaelManaged();
			rijndaelManaged.Key = GetBytesFromUnicodeString(_secretKey);
			rijndaelManaged.IV = GetBytesFromUnicodeString(_secretIv);
			return rijndaelManaged;
		}

		/// <summary>
		/// Empty or null input yields null rather than an empty array.
		/// </summary>
		private static byte[] GetBytesFromUnicodeString(string s)
		{
			if (!string.IsNullOrEmpty(s))
				return Encoding.Unicode.GetBytes(s);
			return null;
		}
		
		private static string GetUnicodeStringFromBytes(byte[] bytes)
		{
			if (bytes != null)
				return Encoding.Unicode.GetString(bytes);
			return null;
		}	
	}
}
