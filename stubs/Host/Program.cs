// Stand-in for the host program's console: one command a line on standard input.
using System;

namespace Host
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            using (var host = new BotHost(Console.Out))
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
