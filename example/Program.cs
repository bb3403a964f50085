using CultureInfo = System.Globalization.CultureInfo;
using InvalidOperationException = System.InvalidOperationException;
using LoggerConfiguration = Serilog.LoggerConfiguration;
// A namespace import, since an alias does not bring in the WriteTo.IikoSink extension.
using Plugin.Extension;

namespace Example
{
    // A plugin's part: send its Serilog events to the host's plugin log.
    public static class Program
    {
        public static void Main()
        {
            var log = new LoggerConfiguration()
                .MinimumLevel.Verbose()
                .WriteTo.IikoSink(CultureInfo.InvariantCulture)
                .CreateLogger();

            log.Information("{Plugin:l} {Version:l} started, {Items} items", Consts.PluginName, Consts.ReleaseVersion, 1234.5);
            log.Warning("Order {OrderId} is late", 42);
            log.Error("Payment {Sum} declined", 99.9m);
            log.Error(new InvalidOperationException("printer offline"), "Cheque {Number} not printed", 7);
        }
    }
}
