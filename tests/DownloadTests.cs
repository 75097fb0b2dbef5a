/*
 * Runs the main form's download end to end against a local pyftpdlib server started through
 * python3. StartFtpServer writes the script beside the served folder, picks a free port and waits
 * until the server accepts connections. The first test then builds .Z files and points the WHU
 * address and the save path at temporary places. It drives frmMain through FormDriver and checks
 * the unpacked file, the log and the open descriptors. Both tests capture the message boxes the
 * form shows.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using IGSDataDownloader.Properties;
using Xunit;
using static IGSDataDownloader.Tests.FormDriver;

namespace IGSDataDownloader.Tests
{
    /// <summary>
    /// 开始下载 against a real FTP server on 127.0.0.1 holding .Z files in the WHU layout.
    /// </summary>
    public class DownloadTests
    {
        // pyftpdlib serving folder, except that sending an .erp file fails after its first 64 KB.
        const string FtpScript = @"
import sys
from pyftpdlib import authorizers, filesystems, handlers, servers
class Failing:
    def __init__(self, f): self.f, self.sent = f, 0
    def read(self, size):
        if self.sent: raise IOError('read failed')
        self.sent = size; return self.f.read(size)
    def __getattr__(self, name): return getattr(self.f, name)
class FS(filesystems.AbstractedFS):
    def open(self, name, mode):
        f = super().open(name, mode)
        return Failing(f) if '.erp' in name else f
users = authorizers.DummyAuthorizer(); users.add_anonymous(sys.argv[2])
handlers.FTPHandler.authorizer, handlers.FTPHandler.abstracted_fs, handlers.FTPHandler.use_sendfile = users, FS, False
servers.FTPServer(('127.0.0.1', int(sys.argv[1])), handlers.FTPHandler).serve_forever()
";

        static Process StartFtpServer(string folder, out int port)
        {
            // The script sits beside the served folder, as <root>/ftp.py, so the server does not
            // list it.
            File.WriteAllText(folder + ".py", FtpScript);
            // Binding to port 0 lets the system pick a free port. The listener is stopped at once
            // so the server can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // The script reads the port as sys.argv[1] and the anonymous home folder as
            // sys.argv[2]. Stderr is redirected and drained by the empty handler, so pyftpdlib's
            // logging cannot fill the pipe and stall the server.
            var server = Process.Start(new ProcessStartInfo("/usr/bin/python3", folder + ".py " + port + " " + folder) { UseShellExecute = false, RedirectStandardError = true });
            server.ErrorDataReceived += (s, e) => { };
            server.BeginErrorReadLine();
            // Tries to connect up to 100 times, 100 ms apart, which is about ten seconds. Each
            // successful probe connection is closed immediately.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return server; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            // The python process is killed so it does not outlive a server that never accepted a
            // connection.
            server.Kill();
            throw new Exception("FTP server did not start");
        }

        [Fact]
        public void Download_UnpacksPresentFileAndLogsMissingAndBrokenOnes()
        {
            // Uses a unique temp root. Because the server is rooted at root/ftp, these files
            // appear under /pub/gps/products/2086/.
            string root = Path.Combine(Path.GetTempPath(), "igs-ftp-" + Guid.NewGuid().ToString("N"));
            string products = Path.Combine(root, "ftp", "pub", "gps", "products", "2086");
            string save = Path.Combine(root, "save");
            Directory.CreateDirectory(products);
            // Two hundred identical text lines give content whose round trip through compress and
            // the download can be compared exactly.
            string text = string.Concat(System.Linq.Enumerable.Repeat("PG01  -2345.678901  12345.678901  21234.567890\n", 200));
            File.WriteAllText(Path.Combine(products, "igs20863.sp3"), text);
            // Base64 of 150000 seeded random bytes is 200000 characters. This barely compresses,
            // so igs20867.erp.Z stays larger than the first block the failing server sends.
            var random = new byte[150000];
            new Random(1).NextBytes(random);
            File.WriteAllText(Path.Combine(products, "igs20867.erp"), Convert.ToBase64String(random));
            // compress -f replaces each file with its .Z form even when that does not shrink it.
            // So only igs20863.sp3.Z and igs20867.erp.Z are served, and no .clk exists.
            Process.Start("compress", "-f " + Path.Combine(products, "igs20863.sp3") + " " + Path.Combine(products, "igs20867.erp")).WaitForExit();

            // The static address is kept so the finally block can restore it for later tests in
            // this process.
            string whu = Utility.FtpServer.WHUFtpServer;
            Process server = StartFtpServer(Path.Combine(root, "ftp"), out int port);
            try
            {
                Run(() =>
                {
                    Settings.Default.SavePath = save;
                    // ShowMainFor sets ServerAddress to WHU, so the form builds its URLs from this
                    // local address.
                    Utility.FtpServer.WHUFtpServer = "ftp://127.0.0.1:" + port + "/pub/gps/";
                    using (var boxes = new MessageBoxes())
                    using (var form = ShowMainFor(new DateTime(2020, 1, 1)))
                    {
                        // 2020-01-01 is GPS week 2086, day 3, so the form asks for igs20863.sp3.Z,
                        // igs20863.clk.Z and igs20867.erp.Z.
                        Add(form, "精密星历（*.sp3）");
                        Add(form, "精密钟差（*.clk）");
                        Add(form, "地球自转文件（*.erp）");

                        Click(form, "button_StartDown");
                        Application.DoEvents();
                        // Exactly one message box is expected, because the missing .clk and the
                        // broken .erp make the run report a partial failure.
                        Assert.Equal(new[] { "部分数据未能成功下载，请查看LOG文件！" }, boxes.Texts);
                    }
                });
                // The sp3 arrives unpacked with its text unchanged and its .Z removed. The missing
                // clk leaves no .Z behind.
                Assert.Equal(text, File.ReadAllText(Path.Combine(save, "igs20863.sp3")));
                Assert.False(File.Exists(Path.Combine(save, "igs20863.sp3.Z")));
                Assert.False(File.Exists(Path.Combine(save, "igs20863.clk.Z")));
                // The log file is named after the current local date as yyyyMMdd, not after the
                // 2020 data date.
                string log = File.ReadAllText(Path.Combine(save, DateTime.Now.ToString("yyyyMMdd") + ".log"));
                // Each failure is logged as its server path followed by two spaces and 下载失败。, and
                // the successful sp3 must not appear at all.
                Assert.Contains("/pub/gps/products/2086/igs20863.clk.Z  下载失败。", log);
                Assert.Contains("/pub/gps/products/2086/igs20867.erp.Z  下载失败。", log);
                Assert.DoesNotContain("sp3", log);
                // The partly written .erp.Z must not be left open once its transfer fails.
                var ls = Process.Start(new ProcessStartInfo("ls", "-l /proc/" + Process.GetCurrentProcess().Id + "/fd") { UseShellExecute = false, RedirectStandardOutput = true });
                // Each entry under /proc/<pid>/fd is a link to an open file's path. Any file still
                // open in the save folder would therefore show up in this listing.
                Assert.DoesNotContain(save, ls.StandardOutput.ReadToEnd());
            }
            finally
            {
                // Restores the shared static address and sets SavePath to DownloadData, since both
                // persist across tests. The server is killed before root is deleted.
                Utility.FtpServer.WHUFtpServer = whu;
                Settings.Default.SavePath = "DownloadData";
                server.Kill();
                Directory.Delete(root, true);
            }
        }

        /// <summary>
        /// With nothing added to the list, Start must answer with this single message.
        /// </summary>
        [Fact]
        public void Download_EmptyListIsRefused()
        {
            Run(() =>
            {
                using (var boxes = new MessageBoxes())
                using (var form = ShowMain())
                {
                    Click(form, "button_StartDown");
                    Application.DoEvents();
                    Assert.Equal(new[] { "下载列表不能为空！" }, boxes.Texts);
                }
            });
        }
    }
}
