/*
 * Resource-server endpoint whose equality and hash come from HDServer: same port and trimmed IP.
 */
using System;
using com.pribeto.hdsdk.core;
namespace com.pribeto.hdsdk.domain.res {
    public class HDResourceServer : HDServer {

		public HDResourceServer(String serverIP,int port):base(serverIP,port)
		{
		}

		public override bool Equals(object obj) {
			return base.Equals(obj);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

	}
}
