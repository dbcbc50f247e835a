/*
 * Returns the native module handle of the entry assembly's first module, for Win32 calls that need
 * an HINSTANCE.
 */
using System;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BELLERO
{
    public static class ApiUtil
    {
        public static IntPtr GetInstanceHandle()
        {
            return Marshal.GetHINSTANCE(System.Reflection.Assembly.GetEntryAssembly().GetModules()[0]);
        }
    }
}
