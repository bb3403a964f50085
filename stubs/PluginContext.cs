// Stand-in for the host's plugin API, which no registry serves: the host's plugin log, written
// to standard output as one line per call, the level word and then the message.
using Console = System.Console;
using Exception = System.Exception;

namespace Resto.Front.Api
{
    public static class PluginContext
    {
        public static class Log
        {
            public static void Info(string message)
            {
                Console.WriteLine("INFO " + message);
            }

            public static void Warn(string message)
            {
                Console.WriteLine("WARN " + message);
            }

            public static void Error(string message)
            {
                Console.WriteLine("ERROR " + message);
            }

            public static void Error(string message, Exception exception)
            {
                Console.WriteLine("ERROR " + message + " " + exception);
            }
        }
    }
}
