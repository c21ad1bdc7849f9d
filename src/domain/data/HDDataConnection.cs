/*
 * Wraps one native data-server handle. The constructor connects through nt_connect and stores the
 * returned handle. loginToServer and testConnection pass that handle to the native calls, and
 * dispose disconnects and zeroes it. IsConnected is set on connect and on each successful test,
 * and cleared on dispose. The getters hand out one helper object of each kind and rebuild it while
 * the connection is marked down.
 */
using com.pribeto.hdsdk.core;
using com.pribeto.hdsdk.common;
using com.pribeto.hdsdk.exception;
using com.pribeto.hdsdk.adapter;
using log4net;
using System;
namespace com.pribeto.hdsdk.domain.data {
    public class HDDataConnection : HDConnection {
		private static readonly ILog logger = LogManager.GetLogger(typeof(HDDataConnection));
		
		/// <summary>
		/// 0 means no open handle, and dispose relies on that to skip a second disconnect.
		/// </summary>
		private long _serverHandle;

		public long ServerHandle {
			get {
				return _serverHandle;
			}
			set {
				this._serverHandle = value;
			}
		}
		
		private HDDataProvider singleDataProvider;
		
		private HDTagManager singleTagManager;
		
		private HDUserManager singleUserManager;
		
		private HDDataWriter singleDataWriter;
		
		private HDDataAnalysis singleDataAna;
	
		private HDDataConnection() {}
		
		public HDDataConnection(HDDataServer server):base(server) {
			buildConnection(server);
		}
		
		public bool loginToServer(String userName, String userPwd) {
			logger.Debug("登录服务器 server" + HdServer);
			if (userName == null||userPwd == null||userName.Equals("") || userPwd.Equals("")) {
				logger.Error("用户名或密码为空！");
				throw new HDSdkException("用户名或密码为空！",HDSdkConstants.GENERAL_ERROR);
			}
			// A failed test or a dispose clears IsConnected, so login then needs a new connection.
			if (!IsConnected) {
				logger.Error("当前还未建立与服务器的连接！");
				throw new HDSdkException("当前还未建立与服务器的连接！",HDSdkConstants.GENERAL_ERROR);
			}

			int ret = ConnectionAdapter.sc_login((IntPtr)ServerHandle, userName, userPwd);
		
			if (ret != HDSdkConstants.SUCCESS) {
				HDSdkException hdEx = new HDSdkException("登录服务器失败！Server="+HdServer.ToString(), ret);
				logger.Error("登录服务器 "+HdServer+" 失败！错误码 = "+ret);
				throw hdEx;
			}
			logger.Debug("登录服务器完成！");
			return true;
		}

		//if the connection is avilable it will return true
		//otherwise it will return false
		public bool testConnection() {
			logger.Debug("测试连接" + ToString());
			int connStatus = -1;
			// connStatus starts at -1 and is read only when the call returns SUCCESS; 0 means
			// connected, and any other value marks the connection down.
			int resCode = ConnectionAdapter.nt_test_connection((IntPtr)ServerHandle, ref connStatus, HDSdkConstants.TEST_CONNECTION_TIMEOUT);
			
			if (resCode != HDSdkConstants.SUCCESS) {
				logger.Error("测试连接失败！错误码 = " + resCode);
				// A failed call returns false without touching IsConnected, so the flag can still
				// read true afterwards.
				return false;
			}
			if (connStatus == 0) {
				IsConnected = true;
			} else {
				IsConnected = false;
			}
			logger.Debug("测试连接结束");
			return IsConnected;
		}

		/// <summary>
		/// Does nothing when the handle is already released; on a disconnect error it throws before
		/// clearing the handle.
		/// </summary>
		public override void dispose() {
			logger.Debug("释放连接" + ToString());
			if (ServerHandle == 0) {
				logger.Warn("连接已经断开！");
				return;
			}

			int error = ConnectionAdapter.nt_disconnect((IntPtr)ServerHandle);
			if (error != HDSdkConstants.SUCCESS) {
				HDSdkException hdEx = new HDSdkException("释放连接出错!Server="+HdServer.ToString(),error);
				logger.Error("释放连接失败！错误码 = " + error);
				throw hdEx;
			}
			ServerHandle=0;
			IsConnected = false;
			logger.Debug("释放连接完成！");
		}
		
		public override void buildConnection(HDServer server) {
			logger.Debug("建立连接 server"+server);
			HdServer=server;
			long nHandle=0;
			// The port is narrowed to ushort, so 70000 wraps to 4464 in the default unchecked
			// context; nHandle is kept only on success.
			int resCode = ConnectionAdapter.nt_connect(server.ServerIP, (ushort)server.ServerPort,ref nHandle, HDSdkConstants.TEST_CONNECTION_TIMEOUT);
			if (resCode != HDSdkConstants.SUCCESS) {
				HDSdkException hdEx = new HDSdkException("建立连接失败！Server="+server,resCode);
				logger.Error("建立连接失败！错误码 = " + resCode);
				throw hdEx;
			}
			ServerHandle = nHandle;
			IsConnected = true;
			logger.Debug("建立连接完成！");
		}
		
		public HDTagManager getTagManager() {
			// A new manager is built on every call while IsConnected is false; once the connection
			// is up, the first one built is reused.
			if(!IsConnected||singleTagManager==null) {
				singleTagManager = new HDTagManager(this);
			}
			return singleTagManager;
		}
		
		public HDDataProvider getDataProvider() {
			if(!IsConnected||singleDataProvider == null) {
                singleDataProvider = new HDDataProvider(this);
			}
			return singleDataProvider;
		}
		
		public HDUserManager getUserManager() {
			if(!IsConnected||singleUserManager == null) {
				singleUserManager = new HDUserManager(this);
			}
			return singleUserManager;
		}
		
		public HDDataWriter getDataWriter() {
			if(!IsConnected||singleDataWriter == null) {
				singleDataWriter = new HDDataWriter(this);
			}
			return singleDataWriter;
		}
		
		public HDDataAnalysis getDataAna() {
			// Each getter follows the same reuse rule and caches its own helper.
			if(!IsConnected||singleDataAna == null) {
				singleDataAna = new HDDataAnalysis(this);
			}
			return singleDataAna;
		}
    }
}
