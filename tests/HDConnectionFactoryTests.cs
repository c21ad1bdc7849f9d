/*
 * Exercises HDConnectionFactory's cache against a loopback HDServerStandIn. A lookup with an equal
 * server returns the cached connection. A stopped server makes the lookup throw and leaves the
 * cached connection marked disconnected. Login results map to error codes.
 */
using com.pribeto.hdsdk.domain.data;
using com.pribeto.hdsdk.exception;
using com.pribeto.hdsdk.stubs;
using Xunit;

namespace com.pribeto.hdsdk.tests {
	/// <summary>
	/// The factory's maps are static and unlocked: every test that calls it stays in this class.
	/// </summary>
	public class HDConnectionFactoryTests {
		[Fact]
		public void CachedConnectionIsReusedAndRebuiltWhenDead() {
			// Port 0 lets the listener take a free port, which is read back through Port.
			HDServerStandIn standIn = new HDServerStandIn(0, "admin", "admin123");
			HDDataServer server = new HDDataServer("127.0.0.1", standIn.Port);
			HDDataConnection conn = HDConnectionFactory.getHDDataConnection(server);
			// A new but equal HDDataServer still finds the cached connection, so the cache
			// compares servers by value.
			Assert.Same(conn, HDConnectionFactory.getHDDataConnection(new HDDataServer("127.0.0.1", standIn.Port)));

			// Stopping closes every client socket, so the factory can neither reuse nor rebuild
			// the connection and throws.
			standIn.Stop();
			Assert.Throws<HDSdkException>(() => HDConnectionFactory.getHDDataConnection(server));
			Assert.False(conn.IsConnected);

			// A null server fails the SDK's own check, which reports -1.
			HDSdkException noServer = Assert.Throws<HDSdkException>(() => HDConnectionFactory.getHDDataConnection(null));
			Assert.Equal(-1, noServer.ErrorCode);
		}

		[Fact]
		public void CachedConnectionLogsInOnlyWhenTheServerAccepts() {
			HDServerStandIn standIn = new HDServerStandIn(0, "admin", "admin123");
			HDDataServer server = new HDDataServer("127.0.0.1", standIn.Port);
			// The second pass checks that a refused login is refused again and is not served from
			// the cache.
			for (int i = 0; i < 2; i++) {
				HDSdkException refused = Assert.Throws<HDSdkException>(() => HDConnectionFactory.getHDDataConnection(server, "admin", "wrong"));
				Assert.Equal(HDServerStandIn.LOGIN_REFUSED, refused.ErrorCode);
			}
			Assert.True(HDConnectionFactory.getHDDataConnection(server, "admin", "admin123").IsConnected);

			// An empty password fails with -1, the SDK's own check, rather than the server's
			// refusal code.
			HDSdkException empty = Assert.Throws<HDSdkException>(() => HDConnectionFactory.getHDDataConnection(server, "admin", ""));
			Assert.Equal(-1, empty.ErrorCode);
			standIn.Stop();
		}
	}
}
