/*
 * Brings a client folder in line with a server manifest, and Update does all the work in one call.
 * Files are first fetched into a temporary folder, and local files are touched only after every
 * changed file has downloaded. The temporary folder is removed on every exit path. The main
 * program is killed only if something changed and a name is configured; once that begins, the
 * finally block restarts it even if replacing fails. Views keeps one comparison row per manifest
 * entry, and the optional progress form is updated on the calling thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace Evrinia.Update
{
    /// <summary>
    /// 更新过程：下载清单，按MD5比较本地文件，下载改变的文件到临时目录，结束主程序，备份，替换，记录日志，重启主程序
    /// </summary>
    public class ClientUpdater
    {
        public ClientUpdater(string folder, EnClientCfg cfg)
        {
            Folder = folder;
            Cfg = cfg;
        }

        /// <summary>
        /// 客户端目录
        /// </summary>
        public string Folder { get; private set; }

        public EnClientCfg Cfg { get; private set; }

        /// <summary>
        /// 下载进度窗体，可为空
        /// </summary>
        public DownloadProgressFm ProgressFm { get; set; }

        /// <summary>
        /// 清单中的每个文件
        /// </summary>
        public List<EnFileDepict_View> Views { get; } = new List<EnFileDepict_View>();

        /// <summary>
        /// 替换的文件数
        /// </summary>
        public int UpdatedCount { get; private set; }

        /// <summary>
        /// 执行更新，成功返回null，否则返回错误信息
        /// </summary>
        public string Update()
        {
            string temp = Path.Combine(Folder, CommDefine.ClientTempFolder);
            // Becomes true only once killing the main program begins, so the finally block
            // restarts it only in that case.
            bool restart = false;
            try
            {
                // Clears leftovers from an earlier run so that stale files cannot be copied in.
                ResetFolder(temp);
                var changed = new List<EnFileDepict>();
                using (WebClient wc = new WebClient())
                {
                    //清单
                    string manifestFile = Path.Combine(temp, CommDefine.ManifestFileName);
                    try
                    {
                        wc.DownloadFile(Cfg.Url + CommDefine.SplitChar_Url + CommDefine.ManifestFileName, manifestFile);
                    }
                    catch (Exception ex)
                    {
                        // Returning here still runs the finally block, which removes the temp
                        // folder.
                        return "不能下载清单文件 " + Cfg.Url + "：" + ex.Message;
                    }
                    EnManifestFile manifest = CommDefine.LoadManifestFile(manifestFile);
                    if (manifest == null)
                        return "清单文件无效";

                    //本地文件
                    List<EnFileDepict> locals = new List<EnFileDepict>();
                    // Normalized to end with exactly one separator, so its length is the same
                    // whether or not Folder was given with a trailing separator.
                    string root = Path.GetFullPath(Folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    CommDefine.LoopFolder_BuildFileDepict(new DirectoryInfo(root), root.Length, locals);
                    // Local and server names both pass through ToManifestName, so the lookup
                    // compares them in one separator form.
                    foreach (EnFileDepict item in locals)
                        item.FullName = ToManifestName(item.FullName);

                    //比较
                    foreach (EnFileDepict server in manifest.Items)
                    {
                        // The server entry is rewritten in place, so the URL and local paths below
                        // are built from the normalized name.
                        server.FullName = ToManifestName(server.FullName);
                        EnFileDepict local = CommDefine.FileListFirstOrDefault(locals, server.FullName);
                        EnFileDepict_View view = new EnFileDepict_View(local, server);
                        Views.Add(view);
                        // 自身正在运行，不能替换
                        if (string.Equals(server.FullName, CommDefine.ClientApp, StringComparison.OrdinalIgnoreCase))
                            view.CheckResult = "跳过";
                        else if (local != null && string.Equals(local.MD5Str, server.MD5Str, StringComparison.OrdinalIgnoreCase))
                            view.CheckResult = "相同";
                        else
                        {
                            // The MD5 strings were compared ignoring case. A missing local copy
                            // counts as new and any mismatch as changed, and both are queued for
                            // download.
                            view.CheckResult = local == null ? "新增" : "改变";
                            changed.Add(server);
                        }
                    }

                    //下载
                    for (int i = 0; i < changed.Count; i++)
                    {
                        string name = changed[i].FullName;
                        if (ProgressFm != null)
                        {
                            ProgressFm.NoticeLab.Text = "文件：" + name;
                            // Value i counts the files already finished, so the bar stays one step
                            // short of full inside the loop.
                            ProgressFm.ProcessPb.Maximum = changed.Count;
                            ProgressFm.ProcessPb.Value = i;
                            // Pumps pending window messages so the form can repaint while
                            // downloads block this thread.
                            Application.DoEvents();
                        }
                        // 扩展修复：服务器上的文件名加了UER扩展名
                        string url = Cfg.Url + CommDefine.SplitChar_Url + name.Replace(CommDefine.SplitChar_Folder, CommDefine.SplitChar_Url)
                            + (changed[i].IsExtensionRepair ? CommDefine.UER : "");
                        // The file goes under temp at its relative path, and the directory is
                        // created first because DownloadFile does not create it.
                        string file = LocalPath(temp, name);
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                        try
                        {
                            wc.DownloadFile(url, file);
                        }
                        catch (Exception ex)
                        {
                            // A single failed download ends the update before any local file has
                            // been touched.
                            return "不能下载文件 " + url + "：" + ex.Message;
                        }
                    }
                }

                // When every file matched, nothing is killed, backed up or replaced.
                if (changed.Count > 0)
                {
                    //结束主程序
                    if (!string.IsNullOrEmpty(Cfg.MainProgramName))
                    {
                        restart = true;
                        // Waits a second only when KillAppExe returns a positive count, before any
                        // file is overwritten.
                        if (ClientCommon.KillAppExe(Cfg.MainProgramName) > 0)
                            Thread.Sleep(1000);
                    }

                    //备份，替换
                    string bak = Path.Combine(Folder, CommDefine.ClientBakFolder);
                    // The backup folder is emptied first, so it holds only the files from this
                    // update.
                    ResetFolder(bak);
                    foreach (EnFileDepict item in changed)
                    {
                        string file = LocalPath(Folder, item.FullName);
                        if (File.Exists(file))
                        {
                            string bakFile = LocalPath(bak, item.FullName);
                            Directory.CreateDirectory(Path.GetDirectoryName(bakFile));
                            // No overwrite flag is needed, since the backup folder was just
                            // recreated.
                            File.Copy(file, bakFile);
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                        // An exception here leaves the earlier files already replaced and goes to
                        // the catch block.
                        File.Copy(LocalPath(temp, item.FullName), file, true);
                        UpdatedCount++;
                    }
                }

                // Written whenever the comparison finished, even when nothing changed.
                ClientCommon.WriteUpdateLog(Views);
                return null;
            }
            catch (Exception ex)
            {
                // Any other failure becomes a message; only full success returns null.
                return "更新失败：" + ex.Message;
            }
            finally
            {
                if (Directory.Exists(temp))
                    Directory.Delete(temp, true);
                if (restart)
                    StartMainProgram();
            }
        }

        /// <summary>
        /// 启动主程序
        /// </summary>
        private void StartMainProgram()
        {
            string exe = Path.Combine(Folder, Cfg.MainProgramName);
            // Nothing is started if the program file is absent.
            if (File.Exists(exe))
                Process.Start(new ProcessStartInfo(exe) { WorkingDirectory = Folder });
        }

        private static void ResetFolder(string folder)
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// 清单中的名称用'\'分隔
        /// </summary>
        private static string ToManifestName(string name)
        {
            return name.Replace(CommDefine.SplitChar_Url, CommDefine.SplitChar_Folder);
        }

        private static string LocalPath(string folder, string name)
        {
            return Path.Combine(folder, name.Replace(CommDefine.SplitChar_Folder, Path.DirectorySeparatorChar));
        }
    }
}
