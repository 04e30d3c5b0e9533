using System;

/// <summary>
/// dotnet run --project example [-- --serve port folder]: starts the app and reads commands,
/// one a line. --serve also answers the app's remote hosts from a folder (see README).
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		UnityEngine.StubServer server = null;
		if (args.Length == 3 && args[0] == "--serve")
		{
			server = new UnityEngine.StubServer(int.Parse(args[1]), args[2]);
			server.Start();
		}

		App.Start();
		Console.WriteLine(App.Screen());

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			App.Run(line);
			Console.WriteLine(App.Screen());
		}

		if (server != null)
			server.Dispose();
	}
}
