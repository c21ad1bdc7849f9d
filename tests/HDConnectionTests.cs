/*
 * Drives HDDataConnection and HDResourceConnection directly against a loopback HDServerStandIn.
 * Constructing a connection connects it. testConnection and loginToServer report the server's
 * answers, and dispose clears IsConnected. After the server stops, tests return false and new
 * connections throw with a non-success code. Managers are checked to be one instance per
 * connection.
 */
using com.pribeto.hdsdk.common;
using com.pribeto.hdsdk.domain.data;
using com.pribeto.hdsdk.domain.res;
using com.pribeto.hdsdk.exception;
using com.pribeto.hdsdk.stubs;
using Xunit;

namespace com.pribeto.hdsdk.tests {
	public class HDConnectionTests {
		[Fact]
		public void DataConnectionConnectsTestsLogsInAndCloses() {
			HDServerStandIn standIn = new HDServerStandIn(0, "admin", "admin123");
			HDDataServer server = new HDDataServer("127.0.0.1", standIn.Port);
			HDDataConnection conn = new HDDataConnection(server);
			// The second connection is opened while the server is up, so its behavior after Stop
			// is checked on a connection that was live.
			HDDataConnection other = new HDDataConnection(server);
			Assert.True(conn.testConnection());
			Assert.True(conn.loginToServer("admin", "admin123"));
			// A refused login throws with the server's code rather than returning false.
			HDSdkException refused = Assert.Throws<HDSdkException>(() => conn.loginToServer("admin", "wrong"));
			Assert.Equal(HDServerStandIn.LOGIN_REFUSED, refused.ErrorCode);

			conn.dispose();
			Assert.False(conn.IsConnected);
			// After dispose, login fails with GENERAL_ERROR, the SDK's own check, not a server
			// code.
			HDSdkException closed = Assert.Throws<HDSdkException>(() => conn.loginToServer("admin", "admin123"));
			Assert.Equal(HDSdkConstants.GENERAL_ERROR, closed.ErrorCode);

			standIn.Stop();
			// A failed test returns false instead of throwing, and it also clears IsConnected.
			Assert.False(other.testConnection());
			Assert.False(other.IsConnected);
			HDSdkException noServer = Assert.Throws<HDSdkException>(() => new HDDataConnection(server));
			Assert.NotEqual(HDSdkConstants.SUCCESS, noServer.ErrorCode);
		}

		[Fact]
		public void ManagersAreKeptPerLiveConnection() {
			HDServerStandIn standIn = new HDServerStandIn(0, "admin", "admin123");
			HDDataConnection conn = new HDDataConnection(new HDDataServer("127.0.0.1", standIn.Port));
			// Repeated getter calls must return the same instance, so each manager is created once
			// per connection.
			Assert.Same(conn.getTagManager(), conn.getTagManager());
			Assert.Same(conn.getDataProvider(), conn.getDataProvider());
			Assert.Same(conn.getUserManager(), conn.getUserManager());
			Assert.Same(conn.getDataWriter(), conn.getDataWriter());
			Assert.Same(conn.getDataAna(), conn.getDataAna());
			conn.dispose();
			standIn.Stop();
		}

		[Fact]
		public void ResourceConnectionTestsAndCloses() {
			HDServerStandIn standIn = new HDServerStandIn(0, "admin", "admin123");
			HDResourceServer server = new HDResourceServer("127.0.0.1", standIn.Port);
			HDResourceConnection conn = new HDResourceConnection(server);
			Assert.True(conn.testConnection());
			standIn.Stop();
			// The same resource connection is tested again after Stop and must now return false.
			Assert.False(conn.testConnection());
			conn.dispose();
			// Dispose still clears IsConnected after the server has gone.
			Assert.False(conn.IsConnected);
			HDSdkException noServer = Assert.Throws<HDSdkException>(() => new HDResourceConnection(server));
			Assert.NotEqual(HDSdkConstants.SUCCESS, noServer.ErrorCode);
		}
	}
}
