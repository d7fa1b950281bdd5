/*
 * Hashes a string's UTF-8 bytes with MD5 and returns the digest as lowercase hex.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class MD5Utils : MonoBehaviour
{
	public MD5Utils()
		{
		}

	#region Public Methods

	public static string EncryptString(string strToEncrypt)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		byte[] bytes = encoding.GetBytes(strToEncrypt);
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] hash = md5.ComputeHash(bytes);
		string encryptedMd5 = string.Empty;
		for (int i = 0; i < hash.Length; i++)
		{
			// Each byte becomes two hex digits, e.g. 10 becomes 0a, so 16 bytes give 32 chars.
			encryptedMd5 += Convert.ToString(hash[i], 16).PadLeft(2, '0');
		}
		return encryptedMd5.PadLeft(32, '0');
	}

	#endregion
}
