/*
 * Stores the given data connection; it has no behavior of its own.
 */
namespace com.pribeto.hdsdk.domain.data {
	public class HDDataWriter {
		private HDDataConnection conn;

		public HDDataWriter(HDDataConnection conn) {
			this.conn = conn;
		}
	}
}
