/*
 * Gives each test its own FTP server process on the loopback address, serving a new temp folder
 * with write access, and removes both on Dispose. The constructor waits until the port accepts a
 * TCP connection, trying 100 times 100 ms apart, and throws if it never does. The tests also use
 * Temp and FreePort on their own, for scratch folders and for a port with nothing listening.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Uploader.Tests
{
    /// <summary>A pyftpdlib server on 127.0.0.1 (user u, password p) over a fresh root folder, killed on Dispose.</summary>
    public sealed class FtpServer : IDisposable
    {
        public readonly string Root = Temp();
        public readonly int Port = FreePort();
        private readonly Process m_Process;

        public FtpServer()
        {
            m_Process = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"-m pyftpdlib -i 127.0.0.1 -p {Port} -w -d {Root} -u u -P p") { UseShellExecute = false, RedirectStandardError = true });
            // Standard error is drained asynchronously so the server never blocks on a full pipe.
            m_Process.ErrorDataReceived += delegate { };
            m_Process.BeginErrorReadLine();
            // The Sleep in the loop's increment runs only after a failed connect, since a
            // successful one returns first.
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
                try { new TcpClient("127.0.0.1", Port).Close(); return; } catch (SocketException) { }
            throw new Exception("pyftpdlib did not start");
        }

        public void Dispose()
        {
            m_Process.Kill();
            m_Process.WaitForExit();
            Directory.Delete(Root, true);
        }

        public static string Temp()
        {
            string path = Path.Combine(Path.GetTempPath(), "uploader-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free port. It is released at once, so another
            // process could take it before the caller uses it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
