/*
 * Holds the registration state. A password loaded from or saved to RegistSettings counts as
 * registered only if it verifies, under AppInfo.PublicKey, as an RSA SHA1 signature of the digest
 * stored in AppInfo.Hash. Registered starts false and means nothing until LoadSettings or
 * SetPassword has run. RegisteredMark turns that state and the member level into a badge image.
 * CreatePairAndPassword and CreatePassword produce a new key pair and signature and print the
 * values to embed.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using System.Security.Cryptography;
using BELLERO.Properties;

namespace BELLERO
{
	public class RegistManager
	{
		public static RegistManager singleton = new RegistManager();

		RegistSettings settings = new RegistSettings();
		bool registered = false;
		public static RegistManager Get { get { return RegistManager.singleton; } }
		public bool Registered { get { return registered; } }
		public System.Drawing.Image RegisteredMark
		{
			get
			{
				if ( Registered )
				{
					// 登録している
					return Resources.MarkRegistered;
				}
				// When not registered, no mark is shown once the activation level reaches
				// AppInfo.MemberLevel, and the free-trial mark is shown below it.
				int level = ActivateManager_Member.Get.Info.Level;
				int memberLevel = AppInfo.MemberLevel;
				if ( level >= memberLevel )
				{
					// メンバーレベルに達している
					return null;
				}
				else
				{
					// 体験版
					return Resources.MarkFreeTrial;
				}
			}
		}
		/// <summary>
		/// Returns false only when loading fails, and registered is then left as it was. On success
		/// registered is recomputed, so a missing or bad password clears it.
		/// </summary>
		public bool LoadSettings( IWin32Window owner )
		{
			if ( !settings.LoadSettings( owner ) )
			{
				return false;
			}
			registered = CheckPassword( settings.password );
			return true;
		}
		public string Password { get { return settings.password; } }
		/// <summary>
		/// Rejects an invalid password without changing any state. A valid one sets registered
		/// before saving; RegistSettings shows a save error itself, so true is returned either way.
		/// </summary>
		public bool SetPassword( string password, IWin32Window owner )
		{
			if ( CheckPassword( password ) == false )
			{
				// パスワードの形式にエラーがある
				return false;
			}
			registered = true;
			settings.password = password;
			settings.SaveSettings( owner );
			return true;
		}

		/// <summary>
		/// The password is the Base64 signature and AppInfo.Hash is the Base64 SHA1 digest it must
		/// sign. VerifyHash takes the digest first and the signature last. A null or non-Base64
		/// password returns false; only the password conversion is guarded.
		/// </summary>
		public static bool CheckPassword( string password )
		{
			RSACryptoServiceProvider csp = new RSACryptoServiceProvider();
			csp.FromXmlString( AppInfo.PublicKey );
			byte[] sigBytes = Convert.FromBase64String( AppInfo.Hash );
			byte[] hashBytes;
			try
			{
				hashBytes = Convert.FromBase64String( password );
			}
			catch
			{
				// Base64 ではない
				return false;
			}
			// A valid Base64 hash of the wrong length or value just fails verification.
			// The OID, which every runtime accepts; Mono refuses the name "SHA1" here.
			return csp.VerifyHash( sigBytes, CryptoConfig.MapNameToOID( "SHA1" ), hashBytes );
		}
		#region パスワード作成用のコマンドライン
		/// <summary>
		/// Makes a fresh RSA key pair, signs the SHA1 of msg, and logs the password, hash, both
		/// keys and the lines to paste into AppInfo. The private key is only printed, not stored.
		/// </summary>
		public static void CreatePairAndPassword( string msg )
		{
			RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();

			string publicKey = rsa.ToXmlString( false );
			string privateKey = rsa.ToXmlString( true );
			string hash;
			string pw = CreatePassword( msg, privateKey, out hash );

			Log.Puts( "// パスワード //" );
			Log.Puts( pw );
			Log.Puts( "" );
			Log.Puts( "// ハッシュ //" );
			Log.Puts( hash );
			Log.Puts( "" );
			Log.Puts( "// 公開鍵 //" );
			Log.Puts( publicKey );
			Log.Puts( "" );
			Log.Puts( "// 秘密鍵 //" );
			Log.Puts( privateKey );
			Log.Puts( "" );
			Log.Puts( "// ハッシュ元の文字列 //" );
			Log.Puts( msg );
			Log.Puts( "" );
			Log.Puts( "// プログラムに埋め込む //" );
			Log.Puts( "AppInfo.PublicKey = @\"" + publicKey + "\";" );
			Log.Puts( "AppInfo.Hash = @\"" + hash + "\";" );
		}
		/// <summary>
		/// The hash out value is the Base64 SHA1 of msg's UTF-8 bytes. The return value is the
		/// Base64 RSA signature over that digest, which CheckPassword accepts when given the
		/// matching public key.
		/// </summary>
		public static string CreatePassword( string msg, string privateKey, out string hash )
		{
			RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
			rsa.FromXmlString( privateKey );

			byte[] msgBytes = Encoding.UTF8.GetBytes( msg );
			SHA1Managed sha1 = new SHA1Managed();
			byte[] hashBytes = sha1.ComputeHash( msgBytes );

			hash = Convert.ToBase64String( hashBytes );
			return Convert.ToBase64String( rsa.SignHash( hashBytes, "SHA1" ) );

		}
		#endregion
	}
}
