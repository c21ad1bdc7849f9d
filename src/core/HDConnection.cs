/*
 * Abstract base that keeps a connection's server and its connected flag. Subclasses open a
 * connection in buildConnection and close it in dispose, and they update both fields through the
 * public setters.
 */
namespace com.pribeto.hdsdk.core {
	public abstract class HDConnection {
		private HDServer hdServer;

		private bool isConnected;

		public HDConnection() {}

		public HDConnection(HDServer server) {
			this.hdServer = server;
		}

		public HDServer HdServer {
			get {
				return hdServer;
			}
			set {
				this.hdServer = value;
			}
		}

		public bool IsConnected {
			get {
				return isConnected;
			}
			set {
				this.isConnected = value;
			}
		}

		public abstract void buildConnection(HDServer server);

		public abstract void dispose();
	}
}
