/*
 * Manages the resource-manager link through the native calls, which take no handle, so IsConnected
 * is the only state kept here. The constructor connects at once. testConnection reports
 * reachability without changing IsConnected, and dispose disconnects only while that flag is set.
 */
using com.pribeto.hdsdk.core;
using com.pribeto.hdsdk.common;
using com.pribeto.hdsdk.exception;
using com.pribeto.hdsdk.adapter;
using log4net;
namespace com.pribeto.hdsdk.domain.res {
    public class HDResourceConnection : HDConnection {
		private static readonly ILog logger = LogManager.GetLogger(typeof(HDResourceConnection));
		HDResourceConnection() {}
		public HDResourceConnection(HDResourceServer resServer):base(resServer) {
			buildConnection(resServer);
		}
		
		 public override void buildConnection(HDServer server) {
			logger.Debug("建立连接 server " + server);
			// The port is cast to uint, so -1 becomes 4294967295 rather than failing here.
			int retCode = ResConnectionAdapter.resmgr_connect(server.ServerIP, (uint)server.ServerPort, HDSdkConstants.TEST_CONNECTION_TIMEOUT);
			if (retCode != HDSdkConstants.SUCCESS) {
                HDSdkException hdEx = new HDSdkException("建立连接失败！Server="+server.ToString(), retCode);
				logger.Error("创建连接失败！错误码 = " + retCode);
				 throw hdEx;
			}
			IsConnected = true;
			logger.Debug("创建连接完成！");
		}
		
		public bool testConnection() {
			logger.Debug("测试连接"+ ToString());
			bool connected = false;
			int connStatus = 0;
			int retCode = ResConnectionAdapter.resmgr_test_connection(ref connStatus, HDSdkConstants.TEST_CONNECTION_TIMEOUT);

			if (retCode != HDSdkConstants.SUCCESS) {
				logger.Error("测试连接失败！错误码 = " + retCode);
				return connected;
			}
			// Any status other than 0 leaves the result false, including 1.
			if (connStatus == 0) {
				connected = true;
			} else if(connStatus == 1) {
				connected = false;
			}
			logger.Debug("测试连接"+ ToString()+"完成！");
			 return connected;
		}
		
		 public override void dispose() {
			logger.Debug("释放连接 "+ToString());
			// A second dispose returns early here; a disconnect error throws and leaves the flag
			// set.
			if (!IsConnected) {
				logger.Warn("连接已经断开！");
				return;
			}
			int retCode = ResConnectionAdapter.resmgr_disconnect();
			if (retCode != HDSdkConstants.SUCCESS) {
				HDSdkException hdEx =new HDSdkException("释放连接出错!Server="+HdServer.ToString(), retCode);
				logger.Error("释放连接失败！错误码 = " + retCode);
				throw hdEx;
			}
			IsConnected = false;
			logger.Debug("释放连接 "+ToString()+"完成！");
		}

	}
}
