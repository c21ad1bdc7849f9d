/*
 * Declares P/Invoke entry points into the native data library. Connecting fills a handle by
 * reference, and the disconnect, test and login calls take that handle; all four return an int
 * status code.
 */
using System;
using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter
{
    /// <summary>
    /// The native data connection: connect returns a handle that the other calls take.
    /// </summary>
    public class ConnectionAdapter
    {
        /// <summary>
        /// The handle comes back as a ref long while the other calls take an IntPtr, so callers
        /// convert between the two.
        /// </summary>
        [DllImport("hdDataAPI.dll", EntryPoint = "nt_connect")]
        public static extern int nt_connect(string serverIP, ushort port, ref long handle, Int32 timeOut);

        [DllImport("hdDataAPI.dll", EntryPoint = "nt_disconnect")]
        public static extern int nt_disconnect(IntPtr handle);

        [DllImport("hdDataAPI.dll", EntryPoint = "nt_test_connection")]
        public static extern int nt_test_connection(IntPtr handle, ref int connStatus, Int32 timeOut);

        [DllImport("hdDataAPI.dll", EntryPoint = "sc_login")]
        public static extern int sc_login(IntPtr handle, string userName, string userPwd);
    }
}
