/*
 * Tests the uploader end to end against a test FTP server, and tests FileTransferConnection one
 * queued operation at a time. End-to-end runs start Uploader.exe under mono with host, user,
 * password, remote folder /up, port, the local tree and a log path. They judge each run by its
 * exit code, its log text and the files that reach the server root. The connection tests set up
 * the object returned by UploaderConfiguration.Get before connecting, then call Update repeatedly
 * to advance queued operations.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using InternetComms;
using RecordingSessions;
using UploaderService;
using Xunit;

namespace Uploader.Tests
{
    public class UploaderTests
    {
        /// <summary>Three folder levels below "tree", with text and binary files.</summary>
        private static string MakeTree()
        {
            string tree = Path.Combine(FtpServer.Temp(), "tree");
            foreach (string file in new[] { "top.txt", "a/a.bin", "a/b/b.txt", "a/b/c/c.bin", "d/d e.txt" })
            {
                string path = Path.Combine(tree, file);
                // Size and content depend only on the path: its length times 7919 bytes, filled
                // from a generator seeded with that length, so "a/a.bin" gets 7 × 7919 = 55433
                // bytes. "d/d e.txt" puts a space in a name.
                byte[] data = new byte[file.Length * 7919];
                new System.Random(file.Length).NextBytes(data);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, data);
            }
            return tree;
        }

        private static string[] Files(string root)
        {
            // Paths are made relative to root, keep their leading separator, and are sorted so two
            // trees compare element by element.
            return Directory.GetFiles(root, "*", SearchOption.AllDirectories).Select(f => f.Substring(root.Length)).OrderBy(f => f).ToArray();
        }

        /// <summary>Starts Uploader.exe as the README does (the tests already run under Xvfb).</summary>
        private static Process Start(int port, string password, string tree, string log)
        {
            string exe = typeof(UploadSession).Assembly.Location;
            // Paths are quoted because the tree and log may hold spaces. Standard output is read
            // and discarded so the child never blocks on it.
            Process process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" 127.0.0.1 u {password} /up {port} 0 \"{tree}\" \"{log}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            process.OutputDataReceived += delegate { };
            process.BeginOutputReadLine();
            return process;
        }

        private static int Run(int port, string password, string tree, string log)
        {
            Process process = Start(port, password, tree, log);
            process.WaitForExit();
            return process.ExitCode;
        }

        private static FileTransferConnection Connected(FtpServer server)
        {
            UploaderConfiguration config = UploaderConfiguration.Get();
            config.FTPHostname = "127.0.0.1";
            config.FTPPort = server.Port;
            config.FTPUsername = "u";
            config.FTPPassword = "p";
            config.FTPAbsoluteFolders = true;
            FileTransferConnection connection = new FileTransferConnection(false);
            // One error is enough to close the connection, which the failed-operation test relies
            // on.
            connection.DisconnectOnNumErrors(1);
            connection.Connect(false);
            connection.Update();
            Assert.True(connection.IsConnected());
            return connection;
        }

        [Fact]
        public void UploadsTheTreeByteForByteAndAgainOverIt()
        {
            using (FtpServer server = new FtpServer())
            {
                // The tree arrives under up/tree in the server root, and the log path sits beside
                // the local tree.
                string tree = MakeTree(), log = tree + ".log", remote = Path.Combine(server.Root, "up", "tree");
                // The second run uploads over the files left by the first and must still end with
                // identical bytes.
                for (int run = 0; run < 2; run++)
                {
                    Assert.Equal(0, Run(server.Port, "p", tree, log));
                    Assert.Equal(Files(tree), Files(remote));
                    foreach (string file in Files(tree))
                        Assert.Equal(File.ReadAllBytes(tree + file), File.ReadAllBytes(remote + file));
                }
                // Both runs write to the same log, which must contain no tab-delimited Error
                // entry.
                Assert.DoesNotContain("\tError\t", File.ReadAllText(log));
            }
        }

        [Fact]
        public void WrongPasswordOrNoServerExitsOneAfterFourConnectionAttempts()
        {
            using (FtpServer server = new FtpServer())
            {
                string tree = MakeTree();
                // Both runs go at once: one with a bad password, one to a free port with no server
                // on it.
                Process wrong = Start(server.Port, "wrong", tree, tree + ".wrong.log"), none = Start(FtpServer.FreePort(), "p", tree, tree + ".none.log");
                wrong.WaitForExit();
                none.WaitForExit();
                Assert.Equal(1, wrong.ExitCode);
                Assert.Equal(1, none.ExitCode);
                // The first attempt and three reconnects 30 seconds apart; the fourth reconnect ends the run.
                Assert.Equal(4, Regex.Matches(File.ReadAllText(tree + ".wrong.log"), "FTP connection failure: TurboFTP says 530").Count);
                Assert.Equal(4, Regex.Matches(File.ReadAllText(tree + ".none.log"), "FTP connection failure").Count);
                // Neither run created the remote folder.
                Assert.False(Directory.Exists(Path.Combine(server.Root, "up")));
            }
        }

        [Fact]
        public void SubfoldersTargetTheParentTargetPlusTheParentName()
        {
            string tree = MakeTree();
            List<UploadSession> sessions = new List<UploadSession>();
            Module1.FillSessionFiles(sessions, tree, "/up");
            // The "subfolder target" pairs are sorted ordinally. The top folder, with an empty
            // relative name, targets /up itself; each subfolder targets its parent's target plus
            // the parent's name, so /a/b/c goes to /up/tree/a/b.
            Assert.Equal(new[] { " /up", "/a /up/tree", "/a/b /up/tree/a", "/a/b/c /up/tree/a/b", "/d /up/tree" },
                sessions.Select(s => s.GetFolderName().Substring(tree.Length) + " " + s.ServerPath()).OrderBy(s => s, System.StringComparer.Ordinal));
        }

        [Fact]
        public void FailedOperationClosesTheConnectionAtTheErrorLimit()
        {
            using (FtpServer server = new FtpServer())
            {
                FileTransferConnection connection = Connected(server);
                // A listing is queued behind the failing folder change. The first Update reports
                // 550 for the folder change, the next closes the connection at the one-error
                // limit, and the listing is left pending.
                FileTransferConnection.RemoteFolderOperation missing = connection.RemoteFolder("/missing", true);
                FileTransferConnection.RemoteFolderListingOperation queued = connection.RemoteFolderListing();
                connection.Update();
                Assert.False(missing.Success);
                Assert.Equal(550, missing.ErrorCode);
                connection.Update();
                Assert.False(connection.IsConnected());
                Assert.True(queued.Pending);
            }
        }

        [Fact]
        public void ListedFolderIsNotCreatedAgain()
        {
            using (FtpServer server = new FtpServer())
            {
                Directory.CreateDirectory(Path.Combine(server.Root, "up"));
                FileTransferConnection connection = Connected(server);
                // up already exists on the server; creating it must still succeed without counting
                // an error, and new is actually created.
                FileTransferConnection.CreateFolderOperation existing = connection.CreateFolder("up", true), created = connection.CreateFolder("new", true);
                for (int i = 0; i < 4; i++)
                    connection.Update();
                Assert.True(existing.Success && !existing.Pending);
                Assert.True(created.Success && !created.Pending);
                Assert.True(Directory.Exists(Path.Combine(server.Root, "new")));
                Assert.Equal(0, connection.NumErrors());
            }
        }
    }
}
