// Stand-in for the host program's console: one command a line on standard input.
using System;

namespace Host
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            // key=value arguments take the place of host.settings values.
            var settings = new System.Collections.Generic.Dictionary<string, string>();
            foreach (var arg in args)
                if (arg.Contains("=")) settings[arg.Substring(0, arg.IndexOf('='))] = arg.Substring(arg.IndexOf('=') + 1);
            using (var host = new BotHost(Console.Out, settings))
            {
                host.Start();
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    if (!host.Execute(line)) break;
                }
                if (!host.Stopped) host.Execute("quit");
            }
            return 0;
        }
    }
}
