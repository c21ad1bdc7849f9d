namespace com.pribeto.hdsdk.core {
    public abstract class HDServer {
		private string serverIp;
		private int serverPort;
		public HDServer(string serverIp, int serverPort) {
			this.serverIp = serverIp;
			this.serverPort = serverPort;
		}
		public string ServerIP{
			get{ 
				return serverIp;
			}
			set {
				this.serverIp = value;
			}
		}
		public int ServerPort{
			get { 
				return serverPort;
			}
			set { 
				serverPort = value;
			}
		}

		/// <summary>
		/// Two servers are equal when their ports and trimmed IPs match;
		/// a subclass instance of either kind can match.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj==null || !(obj is HDServer))
			{
				return false;
			}
			if (this==obj)
			{
				return true;
			}
			HDServer other=(HDServer)obj;
			return other.ServerIP.Trim().Equals(ServerIP.Trim()) && other.ServerPort==ServerPort;
		}

		/// <summary>
		/// Combines port and trimmed IP as 31*(31*17+port)+ipHash; for port 0 that is 527*31 plus
		/// the IP hash, and a null IP throws here.
		/// </summary>
		public override int GetHashCode() {
			int result = 17;
			result = 31 * result + ServerPort;
			result = 31 * result + ServerIP.Trim().GetHashCode();
			return result;
		}

		public override string ToString() {
			return string.Format("[HDServer IP = {0} Port={1:d}]", ServerIP, ServerPort);
		}
    }
}
