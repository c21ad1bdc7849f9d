namespace com.pribeto.hdsdk.common {
	public class HDSdkConstants {
		public const int SUCCESS = 0;

		public const int GENERAL_ERROR = -1;

		/// <summary>
		/// Timeout in milliseconds of every native connect and test.
		/// </summary>
		public const int TEST_CONNECTION_TIMEOUT = 3000;
	}
}
