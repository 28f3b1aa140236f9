using Grpc.Core;
using Maps.Grpc.Common;

namespace Maps.Grpc.Clients
{
    /// <summary>
    /// Client for the system service: channel membership, notifications, and server state and
    /// control. All calls are blocking unary calls.
    /// </summary>
    public class SystemGrpcClient : GrpcClientBase, ISystemGrpcClient
    {
        /// <summary>
        /// Replaced only by the test constructor; every method sends requests through this field.
        /// </summary>
        private GrpcDataExchange.GrpcDataExchangeClient grpcDataExchangeClient;

        public SystemGrpcClient(IServerApiPoint apiPoint, ClientId clientId)
            : base(apiPoint, clientId)
        {
            this.grpcDataExchangeClient = new GrpcDataExchange.GrpcDataExchangeClient(channel);
        }

        // This constructor is used on unit testing to pass a mock of grpcDataExchangeClient.
        public SystemGrpcClient(IServerApiPoint apiPoint, ClientId clientId, GrpcDataExchange.GrpcDataExchangeClient grpcDataExchangeClient) 
            : base(apiPoint, clientId)
        {
            this.grpcDataExchangeClient = grpcDataExchangeClient;
        }

        /// <summary>
        /// Adds current client as an announcer from a channel.
        /// </summary>
        /// <param name="channelId">Channel Id to be announced by current client.</param>
        public RequestResult AddAnnouncer(string channelId)
        {
            try
            {
                var request = new ChannelRequest()
                {
                    ChannelId = channelId,
                    ClientId = clientId
                };

                grpcDataExchangeClient.AddAnnouncer(request);
            }
            catch (Exception ex)
            {
                // Each failure is written to the event log and also returned, so the caller does
                // not need to log it again.
                Log.Error(ex.Message);
                return new RequestResult($"Failed to add {clientId} announcer to channel {channelId}.", ex.Message);
            }

            return new RequestResult();
        }


        /// <summary>
        /// Adds current client as a listener from a channel.
        /// </summary>
        /// <param name="channelId">Channel Id to listen to.</param>
        public RequestResult AddListener(string channelId)
        {
            try
            {
                var request = new ChannelRequest()
                {
                    ChannelId = channelId,
                    ClientId = clientId
                };

                grpcDataExchangeClient.AddListener(request);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                return new RequestResult($"Failed to add {clientId} listener to channel {channelId}.", ex.Message);
            }


            return new RequestResult();
        }

        /// <summary>
        /// Removes current client as announcer from given channel 
        /// </summary>
        /// <param name="channelId">Channel Id to be removed from the announcers.</param>
        public RequestResult RemoveAnnouncer(string channelId)
        {
            try
            {
                var request = new ChannelRequest()
                {
                    ChannelId = channelId,
                    ClientId = clientId
                };

                grpcDataExchangeClient.RemoveAnnouncer(request);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                return new RequestResult($"Failed to remove {clientId} announcer from channel {channelId}.", ex.Message);
            }

            return new RequestResult();
        }

        /// <summary>
        /// Removes current client from listener list of a given channel.
        /// </summary>
        /// <param name="channelId">Channel Id to remove from listeners.</param>
        public RequestResult RemoveListener(string channelId)
        {
            try
            {
                var request = new ChannelRequest()
                {
                    ChannelId = channelId,
                    ClientId = clientId
                };

                grpcDataExchangeClient.RemoveListener(request);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                return new RequestResult($"Failed to remove {clientId} listener from channel {channelId}.", ex.Message);
            }


            return new RequestResult();
        }

        /// <summary>
        /// Returns the list of channels or null if fail.
        /// </summary>
        public List<ChannelDetails>? GetChannels()
        {
            try
            {
                var request = new ClientDetails()
                {
                    ClientId = clientId,
                };

                var response = grpcDataExchangeClient.GetChannels(request);

                // Returns null on failure but an empty list when the server has no channels;
                // callers must tell these two apart.
                return response.Channels.ToList();
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                return null;
            }
        }

        public List<ClientDetails>? GetClients()
        {
            try
            {
                var request = new ClientDetails()
                {
                    ClientId = clientId
                };

                var response = grpcDataExchangeClient.GetClients(request);

                return response.Clients.ToList();
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Gets at most the given number of notifications from server, optionally ignoring own client notifications.
        /// </summary>
        /// <param name="ignoreMine">True if should ignore the current client notifcations.</param>
        public List<Notification>? GetNotifications(int maxNotifications, bool ignoreMine = true)
        {
            // By default this client's own notifications are excluded. An empty include list is
            // sent as well, and how the server reads an empty filter is up to the server.
            var ignored = ignoreMine ? new List<ClientId>() { clientId } : new List<ClientId>();

            return GetNotifications(new List<ClientId>(), ignored, maxNotifications);
        }

        /// <summary>
        /// Gets at most the given number of notifications from server, filtered by the given client lists.
        /// </summary>
        /// <param name="included">List of clients to include notifications from.</param>
        /// <param name="ignored">List of clients to ignore notifications from.</param>
        public List<Notification>? GetNotifications(List<ClientId> included, List<ClientId> ignored, int maxNotidfications)
        {
            try
            {
                var request = new NotificationsRequest()
                {
                    ClientId = clientId,
                    MaxNotifications = maxNotidfications,
                };

                // Repeated protobuf fields cannot be assigned, only added to, so the lists are
                // appended to the new request.
                request.Clients.Add(included);
                request.IgnoredClients.Add(ignored);

                var response = grpcDataExchangeClient.GetNotifications(request);

                return response.Notifications.ToList();
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the Maps server version that server is responding at.
        /// </summary>
        [Obsolete("This method is obsolete. Use GetServerState() method instead.")]
        public string? GetServerVersion()
        {
            try
            {
                var request = new ClientDetails()
                {
                    ClientId = clientId
                };

                var response = grpcDataExchangeClient.GetServerVersion(request);

                return response.ServerVersion;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Stops the Maps Grpc Data Exchange Server.
        /// </summary>
        public RequestResult StopServer()
        {
            try
            {
                var request = new ClientDetails()
                {
                    ClientId = clientId
                };

                grpcDataExchangeClient.StopServer(request);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                // The exception text is logged but not put in the result.
                return new RequestResult($"Failed to stop server.");
            }

            return new RequestResult();
        }

        /// <summary>
        /// Returns a serialized instance of data object of given channel. The data object can be of any type.
        /// </summary>
        public string? GetRawChannelData(string channelId)
        {
            try
            {
                var request = new ChannelRawDataRequest
                {
                    ClientId = this.clientId,
                    ChannelId = channelId
                };

                var response = grpcDataExchangeClient.GetChannelRawData(request);

                return response.ChannelRawData;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Returns at once and runs the steps on a thread-pool task. Progress&lt;T&gt; posts each
        /// report to the synchronization context captured here, so call this on the UI thread if
        /// the callback touches the UI.
        /// </summary>
        public void TestConnection(Action<string> actionCallback)
        {
            IProgress<string> progressObj = new Progress<string>(actionCallback);

            Task.Run(async () =>
            {
                // A fixed channel name, so two tests running at the same time share one channel.
                const string channelId = "Test Channel";

                try
                {
                    progressObj.Report("Adding announcer ...");

                    // Each step throws on failure so that all failures reach the single "Test
                    // failed." report. The empty exception only logs a generic message; the real
                    // cause was already logged by the step.
                    if (AddAnnouncer(channelId).Failure)
                    {
                        throw new Exception();
                    }

                    // The 3-second pauses between steps make the test take about 15 seconds, and
                    // they space out the progress messages.
                    await Task.Delay(TimeSpan.FromSeconds(3));

                    progressObj.Report("Adding listener ...");

                    if (AddListener(channelId).Failure)
                    {
                        throw new Exception();
                    }

                    await Task.Delay(TimeSpan.FromSeconds(3));

                    progressObj.Report("Removing annnouncer ...");

                    if (RemoveAnnouncer(channelId).Failure)
                    {
                        throw new Exception();
                    }

                    await Task.Delay(TimeSpan.FromSeconds(3));

                    progressObj.Report("Removing listener ...");

                    if (RemoveListener(channelId).Failure)
                    {
                        throw new Exception();
                    }

                    await Task.Delay(TimeSpan.FromSeconds(3));

                    progressObj.Report("Disconnecting ...");

                    // The last step disconnects this client from the server, so any membership it
                    // held on other channels may be affected too.
                    if (DisconnectClient().Failure)
                    {
                        throw new Exception();
                    }

                    await Task.Delay(TimeSpan.FromSeconds(3));

                }
                catch (Exception ex)
                {
                    Log.Error(ex.Message);
                    progressObj.Report("Test failed.");
                    return;
                }

                progressObj.Report("Test successful.");
            });
        }


        /// <summary>
        /// Returns the Maps server version and application start time.
        /// </summary>
        public ServerState? GetServerState()
        {
            ServerStateResponse response;

            try
            {
                var request = new ClientDetails()
                {
                    ClientId = clientId
                };

                response = grpcDataExchangeClient.GetServerState(request);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                return null;
            }

            // ToDateTime gives a UTC DateTime. It throws if the server left TimeStarted unset, and
            // that exception is outside the try.
            return new ServerState(response.ServerVersion, response.TimeStarted.ToDateTime());
        }

        /// <summary>
        /// Disconnects current client from the Maps Grpc server.
        /// </summary>
        public RequestResult DisconnectClient()
        {
            try
            {
                var request = new ClientDetails()
                {
                    ClientId = clientId
                };

                grpcDataExchangeClient.DisconnectClient(request);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                return new RequestResult($"Failed to disconnect client {clientId}.");
            }

            return new RequestResult();
        }
    }
}
