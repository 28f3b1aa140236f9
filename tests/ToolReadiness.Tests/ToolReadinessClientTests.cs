/*
 * Runs ToolReadinessClient against a LoopbackServer whose handler plays the service: each test
 * sets which paths answer and how, then checks the client's return values, events and exceptions.
 * Results carry a LastUpdateTime one day ahead in the dd/MM/yyyy HH:mm:ss.fff form, and the tests
 * expect the client to raise AlignmentStatusChanged with that exact string. The event-stream test
 * paces the server with two reset events so the client's handlers are attached before events are
 * sent and the response stays open until all three are read.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging.Abstractions;
using Tests.Shared;
using ToolReadiness.Client;
using ToolReadiness.Shared.Models;
using ToolReadiness.Shared.Models.ServerSentEvents.Dto;
using Xunit;

namespace ToolReadiness.Tests
{
    public class ToolReadinessClientTests
    {
        [Fact]
        public async Task ClientReadsAReadinessResultAndReportsItsNewerStatus()
        {
            // One day ahead so the result is newer than now; in a custom format "/" and ":" take
            // the current culture's separators.
            var updated = DateTime.Now.AddDays(1).ToString("dd/MM/yyyy HH:mm:ss.fff");
            using (var server = new LoopbackServer(context =>
            {
                switch (context.Request.Url.AbsolutePath)
                {
                    // Only result 5 answers; every other path, including the list of all results,
                    // gets a 500.
                    case "/api/v1/AlignmentsResult/5":
                        LoopbackServer.Reply(context, HttpStatusCode.OK, "{\"value\": {\"AlignmentStatus\": \"Passed\", \"LastUpdateTime\": \"" + updated + "\"}}");
                        break;
                    default:
                        LoopbackServer.Reply(context, HttpStatusCode.InternalServerError, "down");
                        break;
                }
            }))
            using (var client = new ToolReadinessClient(new Uri(server.BaseUrl), NullLogger.Instance))
            {
                AlignmentResult reported = null;
                client.AlignmentStatusChanged += (sender, result) => reported = result;

                Assert.Equal(AlignmentExecutionStatus.Passed, await client.GetAlignmentStatusByIdAsync(5));
                // Waiting is expected to return at once for a result already marked Passed and to
                // raise AlignmentStatusChanged on the way.
                Assert.Equal(AlignmentExecutionStatus.Passed, await client.WaitForAlignmentCompletionAsync(5));
                Assert.Equal(updated, reported.LastUpdateTime);
                // The list request fails with 500, and the client is expected to return an empty
                // collection rather than throw.
                Assert.Empty(await client.GetAllAlignmentResultsAsync());
            }
        }

        [Fact]
        public async Task ClientReportsTheNewerStatusWhateverTheCurrentCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // ar-SA formats dates with a non-Gregorian calendar by default, so culture-dependent
            // parsing of the timestamp would go wrong.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ar-SA");
            try
            {
                // Written with the invariant culture, so the string keeps Gregorian dates whatever
                // the thread's culture is.
                var updated = DateTime.Now.AddDays(1).ToString("dd/MM/yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture);
                using (var server = new LoopbackServer(context => LoopbackServer.Reply(context, HttpStatusCode.OK, "{\"value\": {\"AlignmentStatus\": \"Passed\", \"LastUpdateTime\": \"" + updated + "\"}}")))
                using (var client = new ToolReadinessClient(new Uri(server.BaseUrl), NullLogger.Instance))
                {
                    AlignmentResult reported = null;
                    client.AlignmentStatusChanged += (sender, result) => reported = result;

                    Assert.Equal(AlignmentExecutionStatus.Passed, await client.WaitForAlignmentCompletionAsync(5));
                    // Null-conditional so a missing event fails on the value instead of throwing.
                    Assert.Equal(updated, reported?.LastUpdateTime);
                }
            }
            finally
            {
                // Restored in finally so a failing assertion does not leave the thread in ar-SA
                // for later tests.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public async Task ClientRaisesTheServerSentEventsOfTheStream()
        {
            // send holds back the events until the handlers are attached; done keeps the stream
            // open until the test has read them.
            using (var send = new ManualResetEventSlim())
            using (var done = new ManualResetEventSlim())
            using (var server = new LoopbackServer(context =>
            {
                // Chunked with no content length, so the stream can stay open and send events as
                // they come.
                context.Response.SendChunked = true;
                context.Response.ContentType = "text/event-stream";
                var output = context.Response.OutputStream;
                void Write(string text)
                {
                    var bytes = Encoding.UTF8.GetBytes(text);
                    output.Write(bytes, 0, bytes.Length);
                    output.Flush();
                }

                // An event with empty data; no test handler listens for it.
                Write("event: Connected\ndata: \n\n");
                // Waits for the test's Set after it has subscribed, up to 20 seconds.
                send.Wait(TimeSpan.FromSeconds(20));
                // The Unknown event sits between two known ones; the test expects it to raise no
                // event.
                Write("event: AlignmentProgress\ndata: {}\n\nevent: Unknown\ndata: {}\n\n");
                Write("event: ModuleComplete\ndata: {}\n\nevent: AlignmentProgress\ndata: {}\n\n");
                // Returning would close the response and end the stream, so the handler waits
                // until the assertions are done.
                done.Wait(TimeSpan.FromSeconds(20));
            }))
            using (var client = new ToolReadinessClient(new Uri(server.BaseUrl), NullLogger.Instance))
            {
                // Lets the test wait, with a timeout, for events raised on the client's own
                // threads.
                var received = new BlockingCollection<object>();
                client.AlignmentProgressChanged += (sender, e) => received.Add(e);
                client.OnModuleComplete += (sender, e) => received.Add(e);
                // No call opens the stream: the test relies on the client connecting by itself
                // after it is constructed.
                send.Set();

                Assert.True(received.TryTake(out var first, TimeSpan.FromSeconds(10)));
                Assert.True(received.TryTake(out var second, TimeSpan.FromSeconds(10)));
                Assert.True(received.TryTake(out var third, TimeSpan.FromSeconds(10)));
                Assert.IsType<AlignmentProgressEventDto>(first);
                Assert.IsType<ModuleCompleteEventDto>(second);
                // Three events arrive in the order they were sent, so the Unknown event was
                // skipped, not turned into another event.
                Assert.IsType<AlignmentProgressEventDto>(third);
                done.Set();
            }

            // Gives the async test an await; the task is already complete.
            await Task.CompletedTask;
        }

        [Fact]
        public async Task RequestsFailWithTheClientErrorWhenTheServerRefuses()
        {
            using (var server = new LoopbackServer(context =>
            {
                switch (context.Request.Url.AbsolutePath)
                {
                    // Status answers false; every other path answers 400 with a JSON Message.
                    case "/api/v1/status":
                        LoopbackServer.Reply(context, HttpStatusCode.OK, "{\"value\": false}");
                        break;
                    default:
                        LoopbackServer.Reply(context, HttpStatusCode.BadRequest, "{\"Message\": \"no such module\"}");
                        break;
                }
            }))
            using (var client = new ToolReadinessClient(new Uri(server.BaseUrl), NullLogger.Instance))
            {
                var refused = await Assert.ThrowsAsync<ToolReadinessClientException>(() => client.RequestNewAlignmentAsync("app"));
                // The test expects the request to fail with a message about a failed reconnect
                // rather than the 400 body.
                Assert.Contains("Reconnect failed", refused.Message);
                var error = await Assert.ThrowsAsync<ToolReadinessClientException>(() => client.V2.GetModuleById(3));
                // The exception's message is the Message field of the server's JSON body.
                Assert.Equal("no such module", error.Message);
            }
        }
    }
}
