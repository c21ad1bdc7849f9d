/*
 * Runs the SDK end to end from the command line. It gets a data connection for the given user and
 * password and prints its test result, then prints whether the factory returns that same instance
 * for an equal server. It then sends a tag through TagProp and back, tests a resource connection
 * on the same address, and disposes both connections. The exit code is 2 for a wrong argument
 * count, 1 for an HDSdkException and 0 on success.
 */
using System;
using System.Reflection;
using com.pribeto.hdsdk;
using com.pribeto.hdsdk.adapter;
using com.pribeto.hdsdk.domain.data;
using com.pribeto.hdsdk.domain.res;
using com.pribeto.hdsdk.exception;
using log4net;
using log4net.Config;

namespace com.pribeto.hdsdk.example {
	/// <summary>
	/// dotnet run --project example -- IP PORT USER PASSWORD
	/// </summary>
	public class Program {
		public static int Main(string[] args) {
			// Any count other than four prints usage and exits before logging is configured or
			// anything connects.
			if (args.Length != 4) {
				Console.Error.WriteLine("usage: example IP PORT USER PASSWORD");
				return 2;
			}
			// Sets up log4net's basic console appender on the entry assembly's repository, so SDK
			// log output goes to the console.
			BasicConfigurator.Configure(LogManager.GetRepository(Assembly.GetEntryAssembly()));
			try {
				HDDataServer server = new HDDataServer(args[0], int.Parse(args[1]));
				HDDataConnection conn = HDConnectionFactory.getHDDataConnection(server, args[2], args[3]);
				Console.WriteLine("connected: " + conn.IsConnected + ", test: " + conn.testConnection());
				// The one-argument overload gets an equal server, so this prints true when the
				// factory handed back its cached instance.
				Console.WriteLine("same connection again: " + (conn == HDConnectionFactory.getHDDataConnection(server)));
				HDTagManager tagManager = conn.getTagManager();
				Console.WriteLine("tag manager: " + tagManager);

				HDBasicTag tag = new HDBasicTag();
				tag.setName("demo.temperature");
				tag.setId(42);
				tag.setEngUnits("degC");
				tag.setSpan(100f);
				tag.setArchiving(true);
				// Sending the tag to TagProp and back lets the printed units, span and archiving
				// flag be compared with the values set above.
				TagProp props = tag.transToTagProp();
				HDBasicTag back = HDBasicTag.getBasicTagFromAllProps(props);
				Console.WriteLine("tag back: " + back + " units=" + back.getEngUnits() + " span=" + back.getSpan() + " archiving=" + back.isArchiving());

				HDResourceConnection res = new HDResourceConnection(new HDResourceServer(args[0], int.Parse(args[1])));
				Console.WriteLine("resource connection test: " + res.testConnection());
				res.dispose();
				conn.dispose();
				return 0;
			} catch (HDSdkException e) {
				// Only HDSdkException becomes exit code 1 with its ErrorCode; other exceptions,
				// such as one from a non-numeric port, propagate.
				Console.WriteLine("error: " + e.Message + " code=" + e.ErrorCode);
				return 1;
			}
		}
	}
}
