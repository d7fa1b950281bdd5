/*
 * Encrypts a string with the RSA public key of a certificate loaded from the public_key resource.
 * The text is split into chunks whose UTF-8 size fits one RSA operation, and the ciphertext blocks
 * are joined and base64-encoded; a missing resource or key gives null.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using UnityEngine;

namespace Belsavel.Core {
	internal class EncryptRSA
	{
		private const int chunkSize = 500;
		private const int blockSize = 512;
		public EncryptRSA ()
		{

		}
		public static string Encrypt(string plainText)
		{
			// Parse the certificate

			TextAsset textAsset = Resources.Load<TextAsset> ("public_key");

			if ( textAsset == null ) {
				return null;
			}

			var cert = new X509Certificate2(textAsset.bytes);

			if ( cert == null ) {
				return null;
			}

			var publicKey = (RSACryptoServiceProvider) cert.PublicKey.Key;


			if ( publicKey == null ) {
				return null;
			}

			// Initial buffer estimate, e.g. 1200 chars gives ceil(2.4) = 3 blocks, 1536 bytes.
			int blocks = (int)Math.Ceiling(plainText.Length / (double)chunkSize);
			int encryptSize = blocks * blockSize;
			byte[] encrypted = new byte[encryptSize];


			int pos = 0;

			// Encrypt plaintext.
			for(int chunkStart = 0; chunkStart < plainText.Length; ) {
				int chunkLength = Math.Min(chunkSize, plainText.Length - chunkStart);
				// Multibyte characters can push a 500-char chunk past 500 bytes, so the chunk
				// shrinks one char at a time until it fits.
				while (Encoding.UTF8.GetByteCount(plainText.Substring(chunkStart, chunkLength)) > chunkSize)
					chunkLength--;

				byte[] bytesToEncrypt = Encoding.UTF8.GetBytes(
					plainText.Substring(chunkStart, chunkLength));

				// False selects PKCS#1 v1.5 padding rather than OAEP.
				byte[] encryptedChunk = publicKey.Encrypt(bytesToEncrypt,false);
				if(encryptedChunk == null)
					return null;
				// Extra chunks from multibyte shrinking can outrun the estimate, so the buffer
				// grows one block at a time.
				if (pos + blockSize > encrypted.Length)
					Array.Resize(ref encrypted, pos + blockSize);
				Array.Copy(encryptedChunk, 0, encrypted, pos, blockSize);
				pos += blockSize;
				chunkStart += chunkLength;
			}

			return Convert.ToBase64String(encrypted);
		}
	}
}
