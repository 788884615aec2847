// Stand-in for an Android device's screen and keys: the device shell. It starts the app assembly on
// the Android stand-in (Mono.Android's Android.Host.Device) with the given device folder, prints the
// screen, then reads one command a line from standard input and prints the screen after each:
//   screen | type ID TEXT | click ID | check ID [on|off] | select ID TEXT | row ID N [CHILD] |
//   draw ID x,y x,y ... | scan BARCODE | dialog TEXT | back | quit
// Each screen is preceded by "> command" (the first by "> start") and followed by an empty line.
using System;
using System.IO;

namespace Android.Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: DeviceShell <appAssemblyPath> <deviceFolder>");
				return 2;
			}
			Console.OutputEncoding = new System.Text.UTF8Encoding(false);
			Show("start", Device.Start(args[0], args[1]));
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.Trim().Length == 0)
				{
					continue;
				}
				string screen = Device.Execute(line);
				if (screen == null)
				{
					break;
				}
				Show(line.Trim(), screen);
			}
			// The app's process ends with the shell, and with it the threads the app still runs (as on
			// Android, where the process is killed).
			Environment.Exit(0);
			return 0;
		}

		private static void Show(string command, string screen)
		{
			Console.Out.Write("> " + command + "\n" + screen + "\n");
			Console.Out.Flush();
		}
	}
}
