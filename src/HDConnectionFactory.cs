/*
 * Hands out one cached data connection per server endpoint, matching servers through HDServer
 * equality on port and trimmed IP. A cached entry is reused only while IsConnected is set and a
 * live testConnection passes. Otherwise it is replaced by a fresh connection, which connects
 * inside its constructor. The credential overload also logs the fresh connection in before caching
 * it.
 */
using com.pribeto.hdsdk.core;
using com.pribeto.hdsdk.common;
using com.pribeto.hdsdk.exception;
using com.pribeto.hdsdk.domain.data;
using com.pribeto.hdsdk.domain.res;
using System.Collections.Generic;
using log4net;
using System.Reflection;
using System;
namespace com.pribeto.hdsdk {
	public class HDConnectionFactory {
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
		/// <summary>
		/// Two server objects with the same port and IPs that differ only by surrounding spaces
		/// share one entry.
		/// </summary>
		private static Dictionary<HDDataServer, HDDataConnection> dataConnMap = new Dictionary<HDDataServer, HDDataConnection>();
		
		private static Dictionary<HDResourceServer, HDResourceConnection> resConnMap = new Dictionary<HDResourceServer, HDResourceConnection>();

		public static HDDataConnection getHDDataConnection(HDDataServer dataServer) {
			logger.Debug("获取到服务器 "+dataServer+" 的数据连接");
			if (dataServer == null) {
				logger.Warn("参数为空！");
				throw new HDSdkException("入口参数为空！",HDSdkConstants.GENERAL_ERROR);
			}
			
			HDDataConnection conn=null;
			if(dataConnMap.ContainsKey(dataServer))
			{
				conn=dataConnMap[dataServer];
				if(conn.IsConnected){
					if(!conn.testConnection())
					{
					    // dispose runs before Remove, so if dispose throws, the stale entry stays
					    // cached.
					    conn.dispose();
					    dataConnMap.Remove(dataServer);
					    conn=new HDDataConnection(dataServer);
					    dataConnMap.Add(dataServer,conn);
					}
				}
				else{
					dataConnMap.Remove(dataServer);
					conn=new HDDataConnection(dataServer);
					dataConnMap.Add(dataServer,conn);
				}
			}
			else
			{
				// Add runs only after construction succeeds, so a failed connect throws without
				// leaving an entry behind.
				conn=new HDDataConnection(dataServer);
				dataConnMap.Add(dataServer,conn);
			}
			logger.Debug("获取到服务器的数据连接完成");
			return conn;
		}

		/// <summary>
		/// The credentials are used only when a connection is built; a healthy cached connection is
		/// returned as it is, with no new login.
		/// </summary>
		public static HDDataConnection getHDDataConnection(HDDataServer dataServer, String userName, String userPwd) {
			logger.Debug("获取到服务器 "+dataServer+" 的数据连接");
			if (dataServer == null || userName == null || userPwd == null || userName.Equals("") || userPwd.Equals("")) {
				logger.Warn("参数为空！");
				throw new HDSdkException("入口参数为空！",HDSdkConstants.GENERAL_ERROR);
			}
			
			HDDataConnection conn=null;
			if(dataConnMap.ContainsKey(dataServer))
			{
				conn=dataConnMap[dataServer];
				if(conn.IsConnected){
					if(!conn.testConnection())
					{
					    conn.dispose();
					    dataConnMap.Remove(dataServer);
					    conn=new HDDataConnection(dataServer);
					    conn.loginToServer(userName, userPwd);
					    dataConnMap.Add(dataServer,conn);
					}
				}
				else{
					dataConnMap.Remove(dataServer);
					conn=new HDDataConnection(dataServer);
					conn.loginToServer(userName, userPwd);
					dataConnMap.Add(dataServer,conn);
				}
			}
			else
			{
				conn=new HDDataConnection(dataServer);
				// If login throws, the connected but unused object is never added to the map.
				conn.loginToServer(userName, userPwd);
				dataConnMap.Add(dataServer,conn);
			}
			logger.Debug("获取到服务器的数据连接完成");

			return conn;
		}
	}
}
