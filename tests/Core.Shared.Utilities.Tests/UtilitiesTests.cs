/*
 * Exercises the shared utility library: typed command-line lookup, a dispose stack, HTTP-style
 * JSON, a priority dispatcher with revoke, suspend and error handling, a file logger, and an HTTP
 * client that unwraps a response envelope. The static exception event and the static logger are
 * process-wide, so their tests unhook or call Terminate in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Core.Shared.Utilities.Dispatcher;
using Core.Shared.Utilities.Dispose;
using Core.Shared.Utilities.Interfaces.Dispatcher;
using Core.Shared.Utilities.Json;
using Core.Shared.Utilities.Logging;
using Core.Shared.Utilities.Process;
using Core.Shared.Utilities.Services;
using Newtonsoft.Json;
using Tests.Shared;
using Xunit;

namespace Core.Shared.Utilities.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void CommandLineSettingsAreReadTypedAndFallBackToTheDefault()
        {
            // Dash-prefixed items become name=value settings; "file.txt" has no dash and lands in
            // OtherArguments.
            var arguments = new CommandLineArguments(new[] { "-timeout=15", "-Mode=Low", "-ratio=abc", "file.txt" });

            // Lookup ignores case, so "TIMEOUT" finds "-timeout", and the text 15 is converted to
            // the type of the default, int.
            Assert.Equal(15, arguments.GetArgumentValue("TIMEOUT", 0));
            // The type of the default picks the conversion, here parsing "Low" as a
            // DispatcherPriority member.
            Assert.Equal(DispatcherPriority.Low, arguments.GetArgumentValue("mode", DispatcherPriority.High));
            Assert.Equal(2.5, arguments.GetArgumentValue("ratio", 2.5));
            Assert.Equal(7, arguments.GetArgumentValue("missing", 7));
            Assert.Equal(new[] { "file.txt" }, arguments.OtherArguments);
        }

        [Fact]
        public void DisposeStackDisposesInReverseOrderAndRejectsItself()
        {
            var disposed = new List<int>();
            var stack = new DisposeStack();
            stack.Push(new DisposableAction(() => disposed.Add(1)));
            var second = stack.Push(new DisposableAction(() => disposed.Add(2)));
            stack.Push(new DisposableAction(() => disposed.Add(3)));

            Assert.Throws<InvalidOperationException>(() => stack.Push(stack));
            // DisposeItem disposes the second action at once, and Dispose does not run it again,
            // so 2 appears only once.
            stack.DisposeItem(second);
            stack.Dispose();

            // 2 comes first from DisposeItem, then Dispose unwinds the rest last-pushed-first: 3,
            // then 1.
            Assert.Equal(new[] { 2, 3, 1 }, disposed);
        }

        private sealed class Sample
        {
            public string Name { get; set; }
            public DispatcherPriority Priority { get; set; }
            public DateTime At { get; set; }
            public string Missing { get; set; }
        }

        [Fact]
        public void HttpJsonRoundTripsAnObjectWithNamedEnumsAndCamelCase()
        {
            var sample = new Sample { Name = "grid", Priority = DispatcherPriority.Idle, At = new DateTime(2024, 5, 3, 14, 7, 9, DateTimeKind.Utc) };

            var json = sample.SerializeObjectToHttpJson();
            var back = json.DeserializeObjectFromHttpJson<Sample>();

            // The property name is camel-cased, the enum is written by name, and the ": " spacing
            // shows indented output.
            Assert.Contains("\"priority\": \"Idle\"", json);
            Assert.DoesNotContain("missing", json);
            Assert.Equal(sample.Name, back.Name);
            Assert.Equal(sample.Priority, back.Priority);
            Assert.Equal(sample.At, back.At);
        }

        [Fact]
        public void DispatcherRunsQueuedWorkByPriorityThenInOrder()
        {
            var order = new List<string>();
            using (var release = new System.Threading.ManualResetEventSlim())
            using (var dispatcher = new Dispatcher.Dispatcher("id", "test"))
            {
                // This first item blocks the dispatcher thread until release is set, so the later
                // posts queue up and run by priority instead of as they arrive.
                dispatcher.Post(() => release.Wait());
                dispatcher.Post(() => order.Add("low"), DispatcherPriority.Low);
                dispatcher.Post(() => order.Add("normal 1"));
                dispatcher.Post(() => order.Add("high"), DispatcherPriority.High);
                dispatcher.Post(() => order.Add("normal 2"));
                // The third argument tags the item with a context, and Revoke drops the queued
                // item posted with that context before it can run.
                dispatcher.Post(() => order.Add("revoked"), DispatcherPriority.Normal, "ctx");
                dispatcher.Revoke("ctx");
                release.Set();

                dispatcher.WaitForIdle();
                Assert.Equal(dispatcher.ThreadId, dispatcher.Invoke(() => System.Threading.Thread.CurrentThread.ManagedThreadId));
            }

            // High outranks Normal, the two Normal items keep their posting order, Low runs last
            // and the revoked item never runs.
            Assert.Equal(new[] { "high", "normal 1", "normal 2", "low" }, order);
        }

        [Fact]
        public void SuspendingAnIdleDispatcherReturnsAndResumeRunsWorkAgain()
        {
            using (var dispatcher = new Dispatcher.Dispatcher("id", "test"))
            {
                // Suspend runs on a pool task with a five-second limit, so a Suspend that blocked
                // would fail the test instead of hanging it.
                Assert.True(System.Threading.Tasks.Task.Run(() => dispatcher.Suspend()).Wait(TimeSpan.FromSeconds(5)));
                Assert.False(dispatcher.IsRunning);

                dispatcher.Resume();
                Assert.Equal(1, dispatcher.Invoke(() => 1));
            }
        }

        [Fact]
        public void DispatcherRethrowsAnInvokeErrorOnTheCallerUnlessHandled()
        {
            using (var dispatcher = new Dispatcher.Dispatcher("id", "test"))
            {
                Assert.Throws<InvalidOperationException>(() => dispatcher.Invoke(() => throw new InvalidOperationException("boom")));

                // UnhandledException is a static event shared by every dispatcher instance, which
                // is why the handler is removed in finally; setting Handled makes Invoke return
                // default(int), 0, instead of rethrowing.
                Action<(IDispatcher, DispatcherException)> handler = args => args.Item2.Handled = true;
                Dispatcher.Dispatcher.UnhandledException += handler;
                try
                {
                    Assert.Equal(0, dispatcher.Invoke<int>(() => throw new InvalidOperationException("boom")));
                }
                finally
                {
                    Dispatcher.Dispatcher.UnhandledException -= handler;
                }
            }
        }

        [Fact]
        public void LogMessageAppendsFormattedLinesToTheLogFile()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var lines = new List<string>();
            // The second argument receives each formatted line, collected here to compare with
            // what reaches the file.
            LogMessage.Initialize<LogFile>(new LoggingConfiguration { LogFolder = folder }, lines.Add);
            try
            {
                new LogMessage("Tests", typeof(UtilitiesTests)).Warning("disk, almost full");
            }
            finally
            {
                LogMessage.Terminate();
            }

            var file = Assert.Single(LogFile.GetLogFiles(folder));
            var written = File.ReadAllLines(file);
            Assert.Equal(Constants.LogHeader, written[0]);
            // The line ends with area, short class name, level and process id, then a seventh
            // comma-split field copied from the line itself and so not checked, then the message
            // with its comma written unescaped.
            Assert.EndsWith(", Tests, UtilitiesTests, Warning, " + System.Diagnostics.Process.GetCurrentProcess().Id + ", " + written[1].Split(',')[6].Trim() + ", disk, almost full", written[1]);
            Assert.Equal(written[1], Assert.Single(lines));
            Directory.Delete(folder, true);
        }

        private sealed class Item
        {
            public string Name { get; set; }
        }

        [Fact]
        public async Task HttpClientServiceUnwrapsDataAndTurnsAnUnexpectedStatusIntoTheServerError()
        {
            // The loopback server answers /items/1 with a success envelope whose Data holds the
            // item, and any other path with 404 and an ErrorMessage.
            using (var server = new LoopbackServer(context =>
            {
                if (context.Request.Url.AbsolutePath == "/items/1")
                {
                    LoopbackServer.Reply(context, HttpStatusCode.OK, JsonConvert.SerializeObject(new { Data = new Item { Name = "one" }, TimeStampUtc = DateTime.UtcNow }));
                }
                else
                {
                    LoopbackServer.Reply(context, HttpStatusCode.NotFound, JsonConvert.SerializeObject(new { ErrorMessage = "no such item", TimeStampUtc = DateTime.UtcNow }));
                }
            }))
            {
                var service = new HttpClientService(new HttpClient());

                Assert.Equal("one", (await service.GetAsync<Item>(server.BaseUrl + "/items/1")).Name);
                // A non-success status becomes an InvalidOperationException whose message carries
                // both the server's ErrorMessage and the status name.
                var error = await Assert.ThrowsAsync<InvalidOperationException>(() => service.GetAsync<Item>(server.BaseUrl + "/items/2"));
                Assert.Contains("no such item", error.Message);
                Assert.Contains("NotFound", error.Message);
            }
        }
    }
}
