using System;
namespace com.pribeto.hdsdk.exception {
	/// <summary>
	/// Carries the native error code, or -1 for the SDK's own checks.
	/// </summary>
	public class HDSdkException : Exception {
		private int errorCode;

		public HDSdkException(string message, int errorCode):base(message) {
			this.errorCode = errorCode;
		}

		public int ErrorCode {
			get {
				return errorCode;
			}
		}
	}
}
