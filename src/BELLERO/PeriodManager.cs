/*
 * Tracks a trial period by settling on the earliest of several recorded start times and comparing
 * the minutes elapsed since then with AppInfo.TestDays. Init must run first. It stamps initTime,
 * reads the data folder's creation time, a temp file and two encoded time pairs from the settings,
 * and sets crack on tampered or future-dated values. It then writes fresh pairs back and refreshes
 * the temp file. IsElapsed, ElapsedMinutes and CalcRemainText read only fields that Init sets, so
 * before Init they report zero elapsed time. Each stored time is a DateTime.ToBinary value; the
 * settings copies are XOR-masked and paired with an MD5 hash.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BELLERO
{
	class PeriodManager
	{
		#region field
		/// <summary>
		/// Process-wide instance, returned by Get.
		/// </summary>
		public static PeriodManager singleton = new PeriodManager();

		protected bool init = false;
		protected bool crack = false;
		/// <summary>
		/// Both fields default to MinValue. ElapsedMinutes treats startTime &gt;= initTime as no
		/// time spent, so it reads zero until Init has run.
		/// </summary>
		protected DateTime startTime = DateTime.MinValue;
		protected DateTime initTime = DateTime.MinValue;
		#endregion
		#region property
		public static PeriodManager Get { get { return PeriodManager.singleton; } }
		public bool IsCrack { get { return crack; } }
		/// <summary>
		/// Returns true at once when crack is set. Otherwise it compares elapsed minutes with
		/// TestDays converted to minutes; for example, 30 days give 43200.
		/// </summary>
		public bool IsElapsed
		{
			get
			{
				if ( crack )
				{
					return true;
				}
				double timeLimit = ( AppInfo.TestDays * 24.0 * 60.0 );
				return ( ElapsedMinutes > timeLimit );
			}
		}
		/// <summary>
		/// Measured up to initTime, the moment Init ran, not up to the current time, so the value
		/// stays fixed for the rest of the process.
		/// </summary>
		public double ElapsedMinutes
		{
			get
			{
				if ( startTime >= initTime )
				{
					return 0;
				}
				return ( initTime - startTime ).TotalMinutes;
			}
		}
		#endregion
		#region method
		/// <summary>
		/// Returns null once the limit is passed. Otherwise it splits the whole remaining minutes
		/// into days, hours and minutes; for example, 1500 minutes give 1 day, 1 hour and 0
		/// minutes. Days and hours are left out when zero, but minutes always appear.
		/// </summary>
		public string CalcRemainText()
		{
			// 残り時間の表示
			double timeLimit = ( AppInfo.TestDays * 24.0 * 60.0 );
			double timeElapsed = ElapsedMinutes;
			if ( timeElapsed > timeLimit )
			{
				return null;
			}
			// The cast truncates, so any fraction of a minute is dropped.
			int timeRemain = (int)( timeLimit - timeElapsed );
			int remainDays = timeRemain / ( 60 * 24 );
			int remainHours = timeRemain % ( 60 * 24 );
			int remainMinutes = remainHours % 60;
			remainHours /= 60;

			StringBuilder sb = new StringBuilder();
			if ( 0 < remainDays )
			{
				sb.Append( remainDays );
				sb.Append( Properties.Resources.StringRemainDays );
			}
			if ( 0 < remainHours )
			{
				sb.Append( remainHours );
				sb.Append( Properties.Resources.StringRemainHours );
			}
			sb.Append( remainMinutes );
			sb.Append( Properties.Resources.StringRemainMinutes );
			return sb.ToString();
		}
		public void Init( IPeriodSetting setting )
		{
			#region 初期化
			init = true;
			initTime = DateTime.UtcNow;
			#endregion
			#region メモリから取得
			// Each reader returns MinValue when its source is unavailable, and MinValue means
			// 'missing' for every source in the merge below.
			DateTime directoryTime = FromDirectory( AppInfo.DataPath );
			DateTime tempTime = LoadFromTemp();
			#endregion
			#region エンコードされた時間から取得
			// Both pairs share the crack flag by ref. A missing pair yields MinValue without
			// setting the flag, while a malformed or mismatched pair sets it.
			DateTime setting0 = FromSetting( ref crack, setting.M0, setting.M1 );
			DateTime setting2 = FromSetting( ref crack, setting.M2, setting.M3 );
			// setting2 is the time SetSettingEnd last wrote. A stored time ahead of now by under
			// an hour is tolerated (for example, 59 minutes); 60 minutes or more sets crack.
			if ( initTime < setting2 )
			{
				// おそらく、PCの時計をいじった
				if ( 60 <= ( setting2 - initTime ).TotalMinutes ) // 1時間以上前に保存されているのが不自然
				{
					crack = true;
				}
			}
			#endregion
			#region min(directoryTime,setting0,tempTime)
			// Starts at MaxValue so the first valid source wins the Min. If no source is valid it
			// stays MaxValue, and the current time becomes the start of a new period.
			startTime = DateTime.MaxValue;
			if ( directoryTime != DateTime.MinValue )
			{
				startTime = DateTimeUtil.Min( startTime, directoryTime );
			}
			if ( setting0 != DateTime.MinValue )
			{
				startTime = DateTimeUtil.Min( startTime, setting0 );
			}
			if ( tempTime != DateTime.MinValue )
			{
				startTime = DateTimeUtil.Min( startTime, tempTime );
			}
			if ( startTime == DateTime.MaxValue )
			{
				startTime = DateTime.UtcNow;
			}

			// Called after startTime is settled, so the start pair records the earliest known time
			// and the end pair records now. These calls only assign fields on setting; nothing
			// here persists them.
			SetSettingStart( setting );
			SetSettingEnd( setting );
			#endregion
			#region メモリ更新
			// Rewrites the temp file only when it did not already hold the chosen start, for
			// example when the file was missing or another source was earlier.
			if ( startTime != tempTime )
			{
				SaveToTemp( startTime );
			}
			#endregion
		}
		/// <summary>
		/// The Conditional attribute drops every call to this method unless PERIOD_LOG is defined
		/// when the calling code is compiled.
		/// </summary>
		[Conditional( "PERIOD_LOG" )]
		protected void PeriodPuts( string str )
		{
			Log.Puts( str );
		}
		public void SetSettingStart( IPeriodSetting setting )
		{
			string dateHash;
			string dateEnc = EncodeSetting( out dateHash, startTime );
			setting.M0 = dateEnc;
			setting.M1 = dateHash;
		}
		public void SetSettingEnd( IPeriodSetting setting )
		{
			string dateHash;
			string dateEnc = EncodeSetting( out dateHash, DateTime.UtcNow );
			setting.M2 = dateEnc;
			setting.M3 = dateHash;
		}
		#endregion
		#region encode
		/// <summary>
		/// XOR at fixed positions is its own inverse, so the same call masks the bytes in
		/// EncodeSetting and unmasks them in FromSetting. The array must hold at least 8 bytes.
		/// </summary>
		static void EncodeDecode( byte[] bytes )
		{
			bytes[0] ^= 0x38; // バイト反転
			bytes[1] ^= 0x49; // バイト反転
			bytes[3] ^= 0xf2; // バイト反転
			bytes[7] ^= 0x11; // バイト反転
		}
		/// <summary>
		/// Hashes the raw ToBinary bytes before masking, then masks them and returns them as
		/// BitConverter.ToString hex with dashes. FromSetting must therefore unmask before it
		/// rehashes.
		/// </summary>
		static string EncodeSetting( out string hash, DateTime dt )
		{
			// 文字列化
			byte[] dtBytes = BitConverter.GetBytes( dt.ToBinary() );

			// 改ざんチェック用のハッシュ
			MD5 cp5 = MD5.Create();
			byte[] cp5Hash = cp5.ComputeHash( dtBytes );
			hash = Convert.ToBase64String( cp5Hash );
			// 暗号化
			EncodeDecode( dtBytes );
			return BitConverter.ToString( dtBytes, 0 );
		}
		/// <summary>
		/// Returns MinValue for a missing value without touching crack. A parse failure, a length
		/// other than 8 or a hash mismatch sets crack and also returns MinValue, so a rejected
		/// value never counts toward the start time.
		/// </summary>
		static DateTime FromSetting( ref bool crack, string dateEnc, string hash )
		{
			if ( string.IsNullOrEmpty( dateEnc ) )
			{
				return DateTime.MinValue;
			}
			// 不明なエラー対策
			byte[] bytes;
			try
			{
				bytes = BitUtil.FromString( dateEnc );
				if ( bytes.Length != 8 )
				{
					crack = true;
					return DateTime.MinValue;
				}
			}
			catch
			{
				crack = true;
				return DateTime.MinValue;
			}
			// 戻す
			EncodeDecode( bytes );
			// ハッシュ
			MD5 cp5 = MD5.Create();
			byte[] cp5Hash = cp5.ComputeHash( bytes );
			string dateHash = Convert.ToBase64String( cp5Hash );
			// チェック
			if ( hash != dateHash )
			{
				crack = true;
				return DateTime.MinValue;
			}
			// 返す
			return DateTime.FromBinary( BitConverter.ToInt64( bytes, 0 ) );
		}
		/// <summary>
		/// Any exception yields MinValue, which Init treats as no data from this source.
		/// </summary>
		DateTime FromDirectory( string path )
		{
			try
			{
				DirectoryInfo di = new DirectoryInfo( path );
				return di.CreationTimeUtc;
			}
			catch
			{
				return DateTime.MinValue;
			}
		}
		/// <summary>
		/// Builds the temp file path from the system temp folder and AppInfo.UniqueText. Returns
		/// null when no temp folder is reported.
		/// </summary>
		static string CalcTempPath()
		{
			string tempDir = Path.GetTempPath();
			if ( string.IsNullOrEmpty( tempDir ) )
			{
				return null;
			}
			string tempName = "_tmp_" + AppInfo.UniqueText;
			return PathUtil.Append( tempDir, tempName );
		}
		/// <summary>
		/// Stores the raw 8 ToBinary bytes, without masking or a hash. Write errors are swallowed,
		/// so Init never fails here.
		/// </summary>
		static void SaveToTemp( DateTime dt )
		{
			try
			{
				string tempPath = CalcTempPath();
				if ( tempPath == null )
				{
					return;
				}
				byte[] tempBuffer = BitConverter.GetBytes( dt.ToBinary() );
				File.WriteAllBytes( tempPath, tempBuffer );
			}
			catch
			{
			}
		}
		/// <summary>
		/// Accepts only a file of exactly 8 bytes. A missing file, a wrong size or any read error
		/// yields MinValue.
		/// </summary>
		static DateTime LoadFromTemp()
		{
			try
			{
				string tempPath = CalcTempPath();
				if ( tempPath == null )
				{
					return DateTime.MinValue;
				}
				if ( !File.Exists( tempPath ) )
				{
					return DateTime.MinValue;
				}
				// Binary
				FileInfo fi = new FileInfo( tempPath );
				if ( fi.Length != sizeof( long ) )
				{
					return DateTime.MinValue;
				}
				return DateTime.FromBinary( BitConverter.ToInt64( File.ReadAllBytes( tempPath ), 0 ) );
			}
			catch
			{
				return DateTime.MinValue;
			}
		}
		#endregion
	}
}
