/*
 * Binds three resource-manager functions of hdResMgrAPI.dll by entry name. None of them takes a
 * connection handle, and each returns a result code that callers compare with SUCCESS.
 */
using System;
using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter
{
    public class ResConnectionAdapter
    {
        [DllImport("hdResMgrAPI.dll", EntryPoint = "resmgr_connect")]
        public static extern int resmgr_connect (string serverIP, UInt32 port, Int32 timeOut);

        [DllImport("hdResMgrAPI.dll", EntryPoint = "resmgr_disconnect")]
        public static extern int resmgr_disconnect();

        [DllImport("hdResMgrAPI.dll", EntryPoint = "resmgr_test_connection")]
        public static extern int resmgr_test_connection(ref int connStatus, Int32 timeOut);
    }
}
