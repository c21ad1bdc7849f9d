/*
 * Holds the data connection it is built with and nothing else.
 */
namespace com.pribeto.hdsdk.domain.data {
	public class HDTagManager {
		private HDDataConnection conn;

		public HDTagManager(HDDataConnection conn) {
			this.conn = conn;
		}
	}
}
