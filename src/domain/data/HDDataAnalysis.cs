/*
 * Holds the data connection it is given; it has no other state.
 */
namespace com.pribeto.hdsdk.domain.data {
	public class HDDataAnalysis {
		private HDDataConnection conn;

		public HDDataAnalysis(HDDataConnection conn) {
			this.conn = conn;
		}
	}
}
