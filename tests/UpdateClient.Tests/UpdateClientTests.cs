/*
 * Tests the update client end to end against a throwaway HTTP server. Each test gets its own temp
 * folder with app (installed files) and srv (published files) subfolders. Serve hosts srv on a
 * free loopback port, WriteManifest publishes a manifest of srv, and ClientUpdater pulls the
 * changes into app. Other tests cover an unreachable server, process killing while processes come
 * and go, config from arguments or from a file, an empty manifest and the URL input form. Dispose
 * closes the listener and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Evrinia.Update;
using Xunit;

namespace UpdateClient.Tests
{
    public class UpdateClientTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so the GUID gives each test a folder of its
        /// own.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "upd" + Guid.NewGuid().ToString("N"));
        readonly string app, srv;
        HttpListener listener;

        public UpdateClientTests()
        {
            app = Path.Combine(dir, "app");
            srv = Path.Combine(dir, "srv");
            // Both sides get a "sub" folder, so nested paths such as sub/new.txt can be written
            // and installed.
            Directory.CreateDirectory(Path.Combine(app, "sub"));
            Directory.CreateDirectory(Path.Combine(srv, "sub"));
        }

        public void Dispose()
        {
            listener?.Close();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Binding to port 0 makes the OS pick an unused port, which is read and then released for
        /// the caller to use.
        /// </summary>
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>serves the srv folder as a plain HTTP directory on 127.0.0.1</summary>
        string Serve()
        {
            string url = "http://127.0.0.1:" + FreePort();
            listener = new HttpListener();
            listener.Prefixes.Add(url + "/");
            listener.Start();
            // A background thread answers one request at a time. Once Dispose closes the listener,
            // GetContext throws and the empty catch ends the thread.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var ctx = listener.GetContext();
                        // The unescaped URL path is taken relative to srv; a path with no matching
                        // file gets a 404.
                        string file = Path.Combine(srv, Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/'));
                        if (File.Exists(file))
                        {
                            byte[] b = File.ReadAllBytes(file);
                            ctx.Response.OutputStream.Write(b, 0, b.Length);
                        }
                        else
                            ctx.Response.StatusCode = 404;
                        ctx.Response.Close();
                    }
                }
                catch { }
            }) { IsBackground = true }.Start();
            return url;
        }

        void Write(string folder, string name, string text) => File.WriteAllText(Path.Combine(folder, name), text);

        /// <summary>the publisher's manifest: every file of srv, with Windows separators</summary>
        void WriteManifest(params EnFileDepict[] extra)
        {
            var items = new List<EnFileDepict>();
            // The srv.Length + 1 offset lets the names be relative to srv, past its separator,
            // which the log check expects as "sub\\new.txt".
            CommDefine.LoopFolder_BuildFileDepict(new DirectoryInfo(srv), srv.Length + 1, items);
            foreach (var item in items)
                item.FullName = item.FullName.Replace('/', '\\');
            items.AddRange(extra);
            // The manifest goes into srv only after the listing is built, so it does not list
            // itself.
            Write(srv, CommDefine.ManifestFileName, CommDefine.XmlSerializer(new EnManifestFile { Items = items.ToArray() }));
        }

        [Fact]
        public void Update_ReplacesChangedFiles_BacksUpOld_LogsEachFile()
        {
            Write(app, "same.txt", "same");
            Write(app, "changed.dll", "old");
            Write(app, "local.txt", "only here");
            Write(srv, "same.txt", "same");
            Write(srv, "changed.dll", "new");
            Write(srv, "sub/new.txt", "added");
            // extension repair: served as app.config.Data, installed as app.config
            Write(dir, "app.config", "<configuration />");
            // The repair file's description is built from a copy outside srv. It is then renamed
            // and flagged, and the .Data copy is placed in srv after the manifest so it is not
            // listed as an ordinary file.
            var repair = CommDefine.BuileFileDepict(new FileInfo(Path.Combine(dir, "app.config")));
            repair.FullName = "app.config";
            repair.IsExtensionRepair = true;
            WriteManifest(repair);
            File.Copy(Path.Combine(dir, "app.config"), Path.Combine(srv, "app.config" + CommDefine.UER));
            // The timestamp taken here later proves the identical file was not rewritten.
            DateTime sameTime = File.GetLastWriteTimeUtc(Path.Combine(app, "same.txt"));
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CommDefine.ClientLog);
            // The log lives beside the test binaries, not in app; deleting it first means only
            // this run's lines are checked.
            File.Delete(log);

            var updater = new ClientUpdater(app, new EnClientCfg { Url = Serve() });
            // Update returns null on success and an error text otherwise.
            Assert.Null(updater.Update());

            Assert.Equal("new", File.ReadAllText(Path.Combine(app, "changed.dll")));
            Assert.Equal("added", File.ReadAllText(Path.Combine(app, "sub", "new.txt")));
            Assert.Equal("<configuration />", File.ReadAllText(Path.Combine(app, "app.config")));
            Assert.Equal(sameTime, File.GetLastWriteTimeUtc(Path.Combine(app, "same.txt")));
            Assert.Equal("only here", File.ReadAllText(Path.Combine(app, "local.txt")));
            string bak = Path.Combine(app, CommDefine.ClientBakFolder);
            // Only changed.dll is backed up: same.txt is not replaced, new files have no old copy
            // and local.txt is left alone.
            Assert.Equal(new[] { "changed.dll" }, Directory.GetFiles(bak, "*", SearchOption.AllDirectories).Select(Path.GetFileName));
            Assert.Equal("old", File.ReadAllText(Path.Combine(bak, "changed.dll")));
            Assert.False(Directory.Exists(Path.Combine(app, CommDefine.ClientTempFolder)));
            // Three files count as updated: changed.dll, sub/new.txt and app.config; same.txt does
            // not.
            Assert.Equal(3, updater.UpdatedCount);
            string text = File.ReadAllText(log);
            // Each log line is a manifest name, a tab and a status: 相同, 改变 or 新增.
            foreach (string name in new[] { "same.txt\t相同", "changed.dll\t改变", "sub\\new.txt\t新增", "app.config\t新增" })
                Assert.Contains(name, text);
        }

        [Fact]
        public void Update_UnreachableUrl_IsReported_NothingChanged()
        {
            Write(app, "a.dll", "old");
            // No one listens on this fresh port, so the connection fails.
            string url = "http://127.0.0.1:" + FreePort();

            string error = new ClientUpdater(app, new EnClientCfg { Url = url }).Update();

            Assert.Contains(url, error);
            // Apart from the constructor's "sub" folder, app holds only a.dll: no backup or temp
            // folder was made.
            Assert.Equal(new[] { "a.dll" }, Directory.GetFileSystemEntries(app).Select(Path.GetFileName).Where(n => n != "sub"));
            Assert.Equal("old", File.ReadAllText(Path.Combine(app, "a.dll")));
        }

        [Fact]
        public void KillAppExe_SkipsProcessesThatExitWhileListed()
        {
            // short-lived processes end between the listing and the name check
            bool done = false;
            // Starts and waits on short-lived "true" processes in a loop until done is set. The 30
            // calls below give KillAppExe many chances to meet one that has just exited, and since
            // no process has that name, each call must return 0.
            var churn = new Thread(() => { while (!done) Process.Start("true").WaitForExit(); });
            churn.Start();
            try
            {
                for (int i = 0; i < 30; i++)
                    Assert.Equal(0, ClientCommon.KillAppExe("NoSuchMain.exe"));
            }
            finally
            {
                done = true;
                // Joining ensures no process is started once the test has ended.
                churn.Join();
            }
        }

        [Fact]
        public void Config_FromArgs()
        {
            // Program.Args is static; test parallelization is disabled for the whole assembly, so
            // setting it cannot race other tests.
            Program.Args = null;
            Assert.Null(ClientCommon.GetClientCfgFromArgs());
            // The first argument is the main program and the second the URL, with its trailing
            // slash dropped.
            Program.Args = new[] { "Main.exe", "http://127.0.0.1:8000/upd/" };
            var cfg = ClientCommon.GetClientCfgFromArgs();
            Assert.Equal("Main.exe", cfg.MainProgramName);
            Assert.Equal("http://127.0.0.1:8000/upd", cfg.Url);
            // A name without ".exe" leaves MainProgramName null but still yields a config; a
            // single argument gives no config.
            Program.Args = new[] { "Main", "http://127.0.0.1:8000" };
            Assert.Null(ClientCommon.GetClientCfgFromArgs().MainProgramName);
            Program.Args = new[] { "Main.exe" };
            Assert.Null(ClientCommon.GetClientCfgFromArgs());
        }

        [Fact]
        public void Config_FromFileBesideTheExe()
        {
            string cfgFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CommDefine.ClientCfg);
            string cwd = Environment.CurrentDirectory;
            File.WriteAllText(cfgFile, CommDefine.XmlSerializer(new EnClientCfg { MainProgramName = "Main.exe", Url = "http://127.0.0.1:8000" }));
            try
            {
                // The current directory is moved away, so the file must be found beside the
                // executable rather than in the working folder.
                Environment.CurrentDirectory = dir;
                Assert.Equal("http://127.0.0.1:8000", ClientCommon.LoadClientCfgFile().Url);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                File.Delete(cfgFile);
            }
        }

        [Fact]
        public void Manifest_WithoutItems_LoadsEmpty()
        {
            Write(dir, "m.xml", "<ManifestFile />");
            // A manifest with no Items element loads as an empty array, not null.
            Assert.Empty(CommDefine.LoadManifestFile(Path.Combine(dir, "m.xml")).Items);
        }

        [Fact]
        public void InputUrlFm_BuildsWithItsIcon()
        {
            // Building the form must load its icon.
            using (var fm = new InputUrlFm())
                Assert.NotNull(fm.Icon);
        }
    }
}
