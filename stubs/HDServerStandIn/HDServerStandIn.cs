// Stand-in for the HD server, which cannot be had here. It serves the native stand-in (stubs/hdapi.c)
// on 127.0.0.1, one line in and one line out: "LOGIN user pwd" answers 0 for the configured pair and
// LOGIN_REFUSED otherwise; "TEST" answers 0.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace com.pribeto.hdsdk.stubs {
	public class HDServerStandIn {
		public const int LOGIN_REFUSED = 20001;

		private readonly TcpListener listener;

		private readonly string userName;

		private readonly string userPwd;

		private readonly List<TcpClient> clients = new List<TcpClient>();

		/// <summary>
		/// Starts listening at once; port 0 picks a free port, read back through Port.
		/// </summary>
		public HDServerStandIn(int port, string userName, string userPwd) {
			this.userName = userName;
			this.userPwd = userPwd;
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			new Thread(accept) { IsBackground = true }.Start();
		}

		public int Port {
			get {
				return ((IPEndPoint)listener.LocalEndpoint).Port;
			}
		}

		/// <summary>
		/// Closes the listener and every client socket, so that clients see the server gone.
		/// </summary>
		public void Stop() {
			listener.Stop();
			lock (clients) {
				foreach (TcpClient client in clients) {
					try { client.Client.Shutdown(SocketShutdown.Both); } catch (SocketException) {}
					client.Close();
				}
			}
		}

		private void accept() {
			try {
				while (true) {
					TcpClient client = listener.AcceptTcpClient();
					lock (clients) {
						clients.Add(client);
					}
					new Thread(() => serve(client)) { IsBackground = true }.Start();
				}
			} catch (SocketException) {
			} catch (InvalidOperationException) {
			}
		}

		private void serve(TcpClient client) {
			try {
				StreamReader reader = new StreamReader(client.GetStream());
				StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
				string line;
				while ((line = reader.ReadLine()) != null) {
					string[] words = line.Split(' ');
					if (words[0] == "LOGIN") {
						bool accepted = words.Length == 3 && words[1] == userName && words[2] == userPwd;
						writer.WriteLine(accepted ? "0" : LOGIN_REFUSED.ToString());
					} else if (words[0] == "TEST") {
						writer.WriteLine("0");
					}
				}
			} catch (IOException) {
			} catch (ObjectDisposedException) {
			}
		}

		/// <summary>
		/// dotnet run --project stubs/HDServerStandIn -- PORT USER PASSWORD; runs until killed.
		/// </summary>
		public static void Main(string[] args) {
			if (args.Length != 3) {
				Console.Error.WriteLine("usage: HDServerStandIn PORT USER PASSWORD");
				Environment.Exit(2);
			}
			HDServerStandIn server = new HDServerStandIn(int.Parse(args[0]), args[1], args[2]);
			Console.WriteLine("HD stand-in server on 127.0.0.1:" + server.Port + ", user " + args[1]);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
