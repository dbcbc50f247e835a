/*
 * Wraps a native library handle. The constructor loads the file, GetDelegate turns exported
 * functions into callable delegates, and Dispose or Free releases the handle. Win32 failures
 * become exceptions built from the last error code.
 */
using System;
using System.Runtime.InteropServices;

namespace BELLERO
{
    public class DllLoader : IDisposable
    {
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// GetProcAddress exists only in an ANSI form, so export names are marshalled as ANSI
        /// unlike the other two imports.
        /// </summary>
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

        IntPtr hModule = IntPtr.Zero;

        #region IDisposable

        public void Dispose()
        {
            Free();
        } 
        #endregion

        #region Load/Free

        public DllLoader(string fname)
        {
            Load(fname);
        }

        public void Load(string fname)
        {
            // A module loaded before is released first, so its handle is not lost.
            Free();
            hModule = LoadLibrary(fname);
            if (hModule == IntPtr.Zero)
            {
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
        }

        public void Free()
        {
            // Calling Free again after a success does nothing because the handle is cleared; if
            // FreeLibrary fails, the exception leaves the handle unchanged.
            if (hModule == IntPtr.Zero) { return; }
            if (!FreeLibrary(hModule))
            {
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
            hModule = IntPtr.Zero;
        }

        #endregion

        #region proc

        public Delegate GetDelegate(string procName, Type delegateType)
        {
            // Requires a loaded module; after Free the handle is zero and this throws.
            if (hModule == IntPtr.Zero)
            {
                throw new Exception(Properties.Resources.StringModuleHandleIsNull);
            }
            IntPtr procAddr = GetProcAddress(hModule, procName);
            if (procAddr == IntPtr.Zero)
            {
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
            // delegateType must match the native function's signature, since the marshaller takes
            // it as given.
            return Marshal.GetDelegateForFunctionPointer(procAddr, delegateType);
        }

        #endregion
    }
}
