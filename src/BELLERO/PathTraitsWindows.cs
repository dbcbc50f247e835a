/*
 * Windows path traits: PathTraits set up with a backslash separator and its second flag set true.
 */
namespace BELLERO
{
	public class PathTraitsWindows : PathTraits
	{
		public PathTraitsWindows()
			: base( '\\', true )
		{
		}
	}
}
