using System.IO;

namespace BELLERO
{
	public static class FileUtil
	{
		/// <summary>
		/// Copies src over dst only when dst is missing or its bytes differ, so an unchanged file
		/// keeps its time stamp. Returns whether it copied.
		/// </summary>
		public static bool CopyIfNotEq(string src, string dst)
		{
			if (File.Exists(dst) && SameBytes(src, dst))
			{
				return false;
			}
			File.Copy(src, dst, true);
			return true;
		}

		static bool SameBytes(string x, string y)
		{
			using (FileStream xs = new FileStream(x, FileMode.Open, FileAccess.Read))
			using (FileStream ys = new FileStream(y, FileMode.Open, FileAccess.Read))
			{
				if (xs.Length != ys.Length) { return false; }
				byte[] xb = new byte[4096];
				byte[] yb = new byte[4096];
				int xn;
				while ((xn = xs.Read(xb, 0, xb.Length)) > 0)
				{
					int yn = ys.Read(yb, 0, xn);
					if (yn != xn) { return false; }
					for (int i = 0; i < xn; ++i)
					{
						if (xb[i] != yb[i]) { return false; }
					}
				}
				return true;
			}
		}
	}
}
