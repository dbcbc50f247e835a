/*
 * Owns at most one block of unmanaged memory from Marshal.AllocHGlobal and frees it on Dispose.
 * Each Alloc overload frees the current block before allocating, optionally copying bytes in. Free
 * zeroes the pointer, so repeated frees do nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace BELLERO
{
	public class HGlobal : IDisposable
	{
		private IntPtr ptr = IntPtr.Zero;

		public HGlobal(int cb) {
			Alloc(cb);
		}
		public HGlobal(byte[] bytes) {
			Alloc(bytes);
		}
		public HGlobal(byte[] bytes, int startIndex, int length) {
			Alloc(bytes, startIndex, length);
		} 
		
		public void Dispose() {
			Free();
		}
		
		public void Alloc(int cb) {
			Free();
			ptr = Marshal.AllocHGlobal(cb);
		}

		public void Alloc(byte[] bytes) {
			Free();
			ptr = Marshal.AllocHGlobal(bytes.Length);
			Marshal.Copy(bytes, 0, ptr, bytes.Length);
		}

		public void Alloc(byte[] bytes, int startIndex, int length) {
			Free();
			ptr = Marshal.AllocHGlobal(length);
			Marshal.Copy(bytes, startIndex, ptr, length);
		}
		
		public void Free() {
			if (ptr == IntPtr.Zero) return;
			Marshal.FreeHGlobal(ptr);
			ptr = IntPtr.Zero;
		}

		public IntPtr Ptr {get {return ptr;}}

		public static HGlobal FromStructure (object structure) {
			HGlobal h = new HGlobal(Marshal.SizeOf(structure));
			// fDeleteOld is false because the block was just allocated and holds no earlier
			// structure to release.
			Marshal.StructureToPtr(structure, h.ptr, false);
			return h;
		}
	}
}
