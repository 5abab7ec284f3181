/*
 * Serves the byte arrays in Files over HTTP on a free loopback port. Loop accepts requests on a
 * background thread and hands each one to Serve on the thread pool. Serve writes the first half of
 * the body, flushes it, waits on Gate and then writes the rest. Tests close Gate to freeze a
 * transfer halfway and open it to let the transfer finish. Dispose opens the gate before stopping
 * the listener.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// Serves byte arrays by path on 127.0.0.1 with Range support, or ignoring Range as some servers
    /// do; records the Range headers it was sent, and can hold a response until released.
    /// </summary>
    public sealed class HttpFileServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly List<string> Ranges = new List<string>();
        public readonly ManualResetEventSlim Gate = new ManualResetEventSlim(true);
        public bool IgnoreRange;
        public string Prefix { get; }

        public HttpFileServer()
        {
            // Binding to port 0 lets the system pick a free port; the probe is stopped so that
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Prefix = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Prefix);
            listener.Start();
            // A background thread does not keep the test process alive.
            new Thread(Loop) { IsBackground = true }.Start();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                // GetContext throws once the listener is stopped, which ends the loop.
                try { ctx = listener.GetContext(); } catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        private void Serve(HttpListenerContext ctx)
        {
            try
            {
                byte[] data;
                // Locked because tests add files while requests are being served.
                lock (Files)
                {
                    if (!Files.TryGetValue(ctx.Request.Url.AbsolutePath, out data))
                    {
                        ctx.Response.StatusCode = 404;
                        ctx.Response.Close();
                        return;
                    }
                }
                long from = 0;
                string range = ctx.Request.Headers["Range"];
                // Only the "bytes=N-" form is read; with IgnoreRange the header is neither
                // recorded nor honoured, and the whole body goes out with status 200.
                if (range != null && !IgnoreRange)
                {
                    lock (Ranges) Ranges.Add(range);
                    from = long.Parse(range.Substring("bytes=".Length).TrimEnd('-'));
                    ctx.Response.StatusCode = 206;
                }
                ctx.Response.ContentLength64 = data.Length - from;
                // Example: for "bytes=150000-" on 300000 bytes, 150000 bytes are owed, and 75000
                // go out before the gate.
                int half = (int)(data.Length - from) / 2;
                ctx.Response.OutputStream.Write(data, (int)from, half);
                ctx.Response.OutputStream.Flush();
                // The 20-second timeout ends a wait on a gate that is never opened.
                Gate.Wait(20000);
                ctx.Response.OutputStream.Write(data, (int)from + half, (int)(data.Length - from) - half);
                ctx.Response.Close();
            }
            catch { }
        }

        public void Dispose()
        {
            // Released first so that handlers blocked on the gate can finish before the listener
            // stops.
            Gate.Set();
            listener.Stop();
        }
    }
}
