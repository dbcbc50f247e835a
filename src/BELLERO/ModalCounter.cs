/*
 * Exposes one shared Counter instance, created when the type is initialized, through Get.
 */
namespace BELLERO
{
	public class ModalCounter : Counter
	{
		static ModalCounter singleton = new ModalCounter();
		public static ModalCounter Get { get { return singleton; } }
	}
}
