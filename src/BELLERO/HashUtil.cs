/*
 * Verifies RSA signatures over SHA1 hashes and throws with a resource message on a mismatch. The
 * string overload first encodes the data as UTF-8 and decodes the signature from Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace BELLERO
{
	class HashUtil
	{
		public static void VerifyData(RSACryptoServiceProvider key, byte[] data, byte[] sign) {
			if (! key.VerifyData(data, "SHA1", sign)) 
				throw new Exception(BELLERO.Properties.Resources.StringErrVerifySign);
		}

		public static void VerifyData_Utf8_64(RSACryptoServiceProvider key, string data, string sign64) {
			byte[] bytes = Encoding.UTF8.GetBytes(data);
			byte[] sign = Convert.FromBase64String(sign64);
			VerifyData(key, bytes, sign);
		}
	}
}
