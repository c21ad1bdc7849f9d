/*
 * Keeps the data connection passed at construction and does nothing else.
 */
namespace com.pribeto.hdsdk.domain.data {
	public class HDDataProvider {
		private HDDataConnection conn;

		public HDDataProvider(HDDataConnection conn) {
			this.conn = conn;
		}
	}
}
