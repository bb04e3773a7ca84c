// Stand-in for GeckoFX: a small client of the Chromium DevTools protocol that serves the
// whole stand-in. One reader thread hands replies to their callers by id and passes on events.
using System;
using System.Collections.Generic;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Gecko
{
    /// <summary>
    /// One websocket connection to one page target of a headless Chromium.
    /// </summary>
    public class DevToolsClient : IDisposable
    {
        private static readonly TimeSpan CommandTimeout = TimeSpan.FromSeconds(30);
        private readonly ClientWebSocket socket = new ClientWebSocket();
        private readonly Dictionary<int, Reply> pending = new Dictionary<int, Reply>();
        private readonly object sendLock = new object();
        private int lastId;

        /// <summary>
        /// Raised on a thread of the pool for each event the target sends: method and params.
        /// </summary>
        public event Action<string, JObject> EventReceived;

        public DevToolsClient(string webSocketUrl)
        {
            socket.ConnectAsync(new Uri(webSocketUrl), CancellationToken.None).GetAwaiter().GetResult();
            new Thread(ReadLoop) { IsBackground = true, Name = "DevTools reader" }.Start();
        }

        /// <summary>
        /// Sends one command and waits for its result; a protocol error throws.
        /// </summary>
        public JObject Send(string method, object parameters = null)
        {
            var reply = new Reply();
            int id;
            lock (sendLock)
            {
                id = ++lastId;
                lock (pending) pending[id] = reply;
                var message = new JObject { ["id"] = id, ["method"] = method, ["params"] = parameters == null ? new JObject() : JObject.FromObject(parameters) };
                var bytes = Encoding.UTF8.GetBytes(message.ToString(Newtonsoft.Json.Formatting.None));
                socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None).GetAwaiter().GetResult();
            }
            if (!reply.Done.Wait(CommandTimeout))
            {
                lock (pending) pending.Remove(id);
                throw new TimeoutException(method + " got no answer within " + CommandTimeout);
            }
            if (reply.Message == null) throw new InvalidOperationException("The browser connection closed during " + method);
            var error = reply.Message["error"];
            if (error != null) throw new InvalidOperationException(method + ": " + error["message"]);
            return (JObject)reply.Message["result"];
        }

        private void ReadLoop()
        {
            var buffer = new byte[65536];
            var text = new StringBuilder();
            try
            {
                while (socket.State == WebSocketState.Open)
                {
                    var result = socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).GetAwaiter().GetResult();
                    if (result.MessageType == WebSocketMessageType.Close) break;
                    text.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
                    if (!result.EndOfMessage) continue;
                    var message = JObject.Parse(text.ToString());
                    text.Clear();
                    Dispatch(message);
                }
            }
            catch (Exception)
            {
            }
            lock (pending)
            {
                foreach (var reply in pending.Values) reply.Done.Set();
                pending.Clear();
            }
        }

        private void Dispatch(JObject message)
        {
            if (message["id"] != null)
            {
                Reply reply;
                lock (pending)
                {
                    if (!pending.TryGetValue((int)message["id"], out reply)) return;
                    pending.Remove((int)message["id"]);
                }
                reply.Message = message;
                reply.Done.Set();
                return;
            }
            var handler = EventReceived;
            if (handler != null)
                ThreadPool.QueueUserWorkItem(_ => handler((string)message["method"], (JObject)message["params"]));
        }

        public void Dispose()
        {
            try
            {
                socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None).Wait(1000);
            }
            catch (Exception)
            {
            }
            socket.Dispose();
        }

        private class Reply
        {
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
            public JObject Message;
        }
    }
}
