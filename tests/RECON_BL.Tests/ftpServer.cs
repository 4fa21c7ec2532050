/*
 * Runs an FTP server as a child process for filesTests, serving a new temporary folder, and kills
 * it when the fixture is disposed. The constructor returns only once the server accepts TCP
 * connections.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace RECON_BL.Tests
{
    /// <summary>
    /// Debian's pyftpdlib on the address, user and password of the ftpCredentials setting, serving
    /// a new folder that holds RECONDIGSELDAVIO; stopped when the tests that use it end.
    /// </summary>
    public sealed class ftpServer : IDisposable
    {
        /// <summary>
        /// A fresh folder for each fixture, so files from earlier runs never appear.
        /// </summary>
        public readonly string root = Directory.CreateTempSubdirectory("recon-ftp-").FullName;
        private readonly Process process;

        public ftpServer()
        {
            var settings = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/RECON_BL.Properties.Settings");
            // The setting reads as "host:port,user,password": the first comma field is split again
            // on the colon.
            var credentials = settings.Settings.Get("ftpCredentials").Value.ValueXml.InnerText.Split(',');
            var address = credentials[0].Split(':');
            // RECONDIGSELDAVIO exists before the server starts, so uploads have somewhere to go.
            Directory.CreateDirectory(Path.Combine(root, "RECONDIGSELDAVIO"));
            // -w allows writes, -d sets the served folder, and -u and -P set the single login.
            process = Process.Start("/usr/bin/python3", new[] { "-m", "pyftpdlib", "-i", address[0], "-p", address[1], "-w", "-d", root, "-u", credentials[1], "-P", credentials[2] });
            // Tries to connect every 100 ms. Once 100 attempts fail, about ten seconds, the
            // SocketException is no longer caught and the constructor throws.
            for (var tries = 1; ; tries++)
            {
                try
                {
                    using (new TcpClient(address[0], int.Parse(address[1])))
                        return;
                }
                catch (SocketException) when (tries < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            process.Kill();
            // Waiting for exit means the process has ended before Dispose returns.
            process.WaitForExit();
        }
    }
}
