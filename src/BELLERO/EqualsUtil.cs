namespace BELLERO
{
	public static class EqualsUtil
	{
		public static bool Eq<T>(T x, T y) where T : struct
		{
			return x.Equals(y);
		}

		/// <summary>
		/// Two nulls are equal; a null and a non-null are not.
		/// </summary>
		public static bool ClsEq<T>(T x, T y) where T : class
		{
			if (x == null) { return y == null; }
			return x.Equals(y);
		}
	}
}
