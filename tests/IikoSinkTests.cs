/*
 * Tests expect a Serilog logger built with WriteTo.IikoSink to print each event as one host log
 * line: a level word, then the rendered message. HostLog swaps Console.Out for a StringWriter,
 * runs the write, restores the previous writer and returns the captured text, which each test
 * compares with the line it expects.
 */
using Console = System.Console;
using Exception = System.Exception;
using IFormatProvider = System.IFormatProvider;
using NumberFormatInfo = System.Globalization.NumberFormatInfo;
using WriteEvents = System.Action<Serilog.ILogger>;
using LoggerConfiguration = Serilog.LoggerConfiguration;
using StringWriter = System.IO.StringWriter;
using Fact = Xunit.FactAttribute;
using Assert = Xunit.Assert;

namespace Plugin.Extension.Tests
{
    // One class, so the tests that redirect Console.Out never run in parallel.
    public class IikoSinkTests
    {
        // Runs the write through a logger joined as a plugin joins it and returns what the host log printed.
        private static string HostLog(WriteEvents write, IFormatProvider formatProvider = null)
        {
            var output = new StringWriter();
            var original = Console.Out;
            Console.SetOut(output);
            try
            {
                // Verbose is the minimum level so that Debug events still reach the sink.
                write(new LoggerConfiguration().MinimumLevel.Verbose().WriteTo.IikoSink(formatProvider).CreateLogger());
            }
            finally
            {
                // Restoring in finally keeps a throwing write from leaving later tests writing
                // into this StringWriter.
                Console.SetOut(original);
            }
            // TrimEnd drops the newline after the last line, so expected strings need none.
            return output.ToString().TrimEnd();
        }

        [Fact]
        public void InformationArrivesRenderedAsInfo()
        {
            Assert.Equal("INFO Order 42 paid", HostLog(log => log.Information("Order {Id} paid", 42)));
        }

        [Fact]
        public void ErrorWithExceptionKeepsTheException()
        {
            var text = HostLog(log => log.Error(new Exception("printer offline"), "Cheque {N}", 7));
            Assert.StartsWith("ERROR Cheque 7 ", text);
            Assert.Contains("printer offline", text);
            // A Fatal event with an exception must print exactly what the Error event printed.
            Assert.Equal(text, HostLog(log => log.Fatal(new Exception("printer offline"), "Cheque {N}", 7)));
        }

        [Fact]
        public void ErrorWithoutExceptionArrivesAsError()
        {
            Assert.Equal("ERROR Cheque 7", HostLog(log => log.Error("Cheque {N}", 7)));
            Assert.Equal("ERROR Cheque 7", HostLog(log => log.Fatal("Cheque {N}", 7)));
        }

        [Fact]
        public void OtherLevelsFallThroughToWarn()
        {
            // Debug is neither Information, Error nor Fatal, and is expected as WARN.
            Assert.Equal("WARN late", HostLog(log => log.Debug("late")));
        }

        [Fact]
        public void FormatProviderRendersNumbers()
        {
            // With this provider, 1.5 renders as "1,5", which shows the provider reaches message
            // rendering.
            Assert.Equal("INFO Sum 1,5", HostLog(log => log.Information("Sum {S}", 1.5), new NumberFormatInfo { NumberDecimalSeparator = "," }));
        }
    }
}
