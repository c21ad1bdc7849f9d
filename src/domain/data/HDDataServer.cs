/*
 * Data-server endpoint whose equality and hash defer to HDServer, so a data server and a resource
 * server with the same IP and port compare equal.
 */
using System;
using com.pribeto.hdsdk.core;

namespace com.pribeto.hdsdk.domain.data
{
    public class HDDataServer : HDServer
    {
		public HDDataServer(String serverIP, int serverPort):base(serverIP,serverPort)
		{
		}

		/// <summary>
		/// 重来equals，对象domain中server的是否相同
		/// are comparing the dataServer and resServer
		/// </summary>
		public override bool Equals(System.Object obj) {
			return base.Equals(obj);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

	}
}
