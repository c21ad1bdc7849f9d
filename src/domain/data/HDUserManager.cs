/*
 * Keeps the supplied data connection; it has no other state.
 */
namespace com.pribeto.hdsdk.domain.data {
	public class HDUserManager {
		private HDDataConnection conn;

		public HDUserManager(HDDataConnection conn) {
			this.conn = conn;
		}
	}
}
