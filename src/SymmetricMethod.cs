/*
 * Encrypts a string with AES under a key and IV kept in static fields that every instance shares,
 * and returns the ciphertext as Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SOLROTIA
{
	/// <summary>
	/// 对称加密：用本类固定的密钥和初始向量加密文本，相同的输入总得到相同的密文。
	/// </summary>
	public class SymmetricMethod
	{
		/// <summary>
		/// These are 32 ASCII bytes, so Aes runs with a 256-bit key; the 16-byte IV fits the AES
		/// block.
		/// </summary>
		private static readonly byte[] Key = Encoding.ASCII.GetBytes("dps-SOLROTIA-customer/key#2008!!");
		private static readonly byte[] IV = Encoding.ASCII.GetBytes("dps-SOLROTIA-iv!");

		/// <summary>
		/// 加密
		/// </summary>
		/// <param name="source">明文</param>
		/// <returns>Base64 形式的密文</returns>
		public string Encrypto(string source)
		{
			using (Aes aes = Aes.Create())
			using (ICryptoTransform encryptor = aes.CreateEncryptor(Key, IV))
			{
				byte[] data = Encoding.UTF8.GetBytes(source);
				return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
			}
		}
	}
}
