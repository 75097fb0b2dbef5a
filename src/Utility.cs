/*
 * Shared helpers for a program that downloads IGS GNSS data over FTP. The Log class appends
 * timestamped blocks to a text file, and can also truncate, back up or delete that file.
 * FtpServer.GetURL turns a data center, a file type and a date into a remote directory path, using
 * the GPS week from Date2GPSWD for product folders. DownloadFileByFtpWebRequest fetches one
 * archive, extracts the entries that IsInsideFolder accepts next to it, and then deletes the
 * archive. The remaining members convert GPS week/day and two-digit-year day-of-year strings to
 * dates, sort ListView columns, read the default browser path from the registry and query wininet
 * for connectivity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using SevenZip;
using System.Diagnostics;

namespace IGSDataDownloader
{
    /// <summary>
    /// Acts only as a container for nested helper types and static methods; it holds no state of
    /// its own.
    /// </summary>
    class Utility
    {
        /// <summary>
        /// Holds login details and a growing list of file URLs for one download; the constructor
        /// starts with an empty list, so callers add URLs afterwards.
        /// </summary>
        public class DownLoadInfo
        {
            public string user;
            public string password;
            public List<string> fileURLs;

            public DownLoadInfo(string userID, string Password)
            {
                user = userID;
                password = Password;
                fileURLs = new List<string>();
            }
        }

        #region log 
        /// <summary>
        /// 操作日志类
        /// </summary>
        public class Log
        {
            /// <summary>
            /// 写日志
            /// </summary>
            /// <param name="logFile"></param>
            /// <param name="logInfo"></param>
            public static void writeLog(string logFile, string logInfo)
            {
                // Each block written is a blank line, a dashed separator, the message, a local
                // date/time line and the host name line. If the file cannot be opened for append,
                // the exception goes to Trace and nothing is written. A failure while writing is
                // also traced, and the writer is still flushed and closed.
                StreamWriter sr = null;
                try
                {
                    sr = File.AppendText(logFile);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex);
                    return;
                }

                try
                {
                    sr.WriteLine();
                    sr.WriteLine("----------------------------------------------");
                    sr.WriteLine(logInfo);
                    sr.WriteLine("时间：" + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString());
                    sr.WriteLine("主机名：" + System.Net.Dns.GetHostName());
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex);
                }
                finally
                {
                    sr.Flush();
                    sr.Close();
                }
            }

            /// <summary>
            /// 写日志
            /// </summary>
            /// <param name="logFile">日志文件</param>
            /// <param name="logInfos">日志行数组</param>
            public static void writeLog(string logFile, string[] logInfos)
            {
                // Same block layout as the single-string overload, with one line per array element
                // in array order; an empty array writes only the separator, time and host lines.
                StreamWriter sr = null;
                try
                {
                    sr = File.AppendText(logFile);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex);
                    return;
                }

                try
                {
                    sr.WriteLine();
                    sr.WriteLine("----------------------------------------------");
                    for (int i = 0; i < logInfos.Length; i++)
                        sr.WriteLine(logInfos[i]);
                    sr.WriteLine("时间：" + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString());
                    sr.WriteLine("主机名：" + System.Net.Dns.GetHostName());
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex);
                }
                finally
                {
                    sr.Flush();
                    sr.Close();
                }
            }

            /// <summary>
            /// 写日志
            /// </summary>
            /// <param name="logFile">日志文件</param>
            /// <param name="logInfos">日志行</param>
            public static void writeLog(string logFile, IList logInfos)
            {
                // Each element is written through ToString, so any object type is accepted; a null
                // element throws inside the try, is traced, and ends that block early without the
                // time and host lines.
                StreamWriter sr = null;
                try
                {
                    sr = File.AppendText(logFile);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex);
                    return;
                }

                try
                {
                    sr.WriteLine();
                    sr.WriteLine("----------------------------------------------");
                    // Indexed access through the non-generic IList, so Count and the indexer come
                    // from whatever collection the caller passes.
                    for (int i = 0; i < logInfos.Count; i++)
                        sr.WriteLine(logInfos[i].ToString());
                    sr.WriteLine("时间：" + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString());
                    sr.WriteLine("主机名：" + System.Net.Dns.GetHostName());
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex);
                }
                finally
                {
                    sr.Flush();
                    sr.Close();
                }
            }

            /// <summary>
            /// 清空所有日志信息
            /// </summary>
            /// <param name="logFile"></param>
            public static void clearLog(string logFile)
            {
                // Empties an existing log without deleting it; a missing file is left missing
                // rather than created.
                StreamWriter sr = null;
                try
                {
                    if (File.Exists(logFile))
                    {
                        // CreateText truncates the existing file to zero length, which does the
                        // clearing; the empty Write after it adds nothing.
                        sr = File.CreateText(logFile);
                    }
                    else
                        return;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex);
                    return;
                }

                try
                {
                    sr.Write("");
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex);
                }
                finally
                {
                    sr.Flush();
                    sr.Close();
                }

            }

            /// <summary>
            /// 备份日志文件
            /// </summary>
            /// <param name="logFile"></param>
            public static void backupLog(string logFile)
            {
                try
                {
                    if (File.Exists(logFile))
                    {
                        // The backup name is built from the current culture's short date and long
                        // time, with slashes and colons replaced, so the copy lands beside the log.
                        string strbaklog = logFile + "_" + DateTime.Now.ToShortDateString().Replace("/", "-") + "_" + DateTime.Now.ToLongTimeString().Replace(":", "-") + ".bak";
                        // Overwrite is true, so a second backup made with the same timestamp text
                        // replaces the first.
                        File.Copy(logFile, strbaklog, true);
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex);
                }
            }

            /// <summary>
            /// 删除日志文件
            /// </summary>
            /// <param name="logFile">日志文件</param>
            /// <param name="backup">是否备份日志</param>
            public static void deleteLog(string logFile, bool backup)
            {
                try
                {
                    if (File.Exists(logFile))
                    {
                        //备份
                        if (backup)
                        {
                            // backupLog traces its own failures, so a failed backup does not stop
                            // the delete that follows.
                            backupLog(logFile);
                        }
                        File.Delete(logFile);
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex);
                }
            }
        }
        #endregion

        #region List View Sorter
        /// <summary>
        /// Implements the manual sorting of items by columns.
        /// </summary>
        public class ListViewSort : IComparer
        {
            /// <summary>
            /// Zero-based subitem index whose text is compared; index 0 is the item's own first
            /// column.
            /// </summary>
            private int col;
            private bool desc;
            /// <summary>
            /// Sorts column 0 ascending; desc keeps its default of false.
            /// </summary>
            public ListViewSort()
            {
                col = 0;
            }
            /// <summary>
            /// Desc must hold a boxed bool, because the unboxing cast throws for any other type.
            /// </summary>
            public ListViewSort(int column, object Desc)
            {
                desc = (bool)Desc;
                col = column;
            }
            public int Compare(object x, object y)
            {
                int returnVal;

                // Compares the displayed text with the culture-aware String.Compare, so numbers
                // sort as text: "10" comes before "9".
                returnVal = String.Compare(((ListViewItem)x).SubItems[col].Text,
                ((ListViewItem)y).SubItems[col].Text);
                if (desc)
                    return -returnVal;
                else
                    return returnVal;
            }
        }
        #endregion

        /// <summary>
        /// 给出网络链接是否可用的提示
        /// </summary>
        /// <param name="dwFlag"></param>
        /// <param name="dwReserved"></param>
        /// <returns></returns>
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(ref int dwFlag, int dwReserved);

        /// <summary>
        /// 指定日期转换为GPSWD格式的时间信息
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string Date2GPSWD(DateTime dt)
        {
            // Day zero of the GPS week count; any date's offset from it is split into whole weeks
            // and a day in the week.
            DateTime date0 = new DateTime(1980, 1, 6);  //起始时间为：1980年1月6日
            TimeSpan elapsed = dt - date0;              //与date0相比，得到一个时间差
            // The cast drops the time of day, so any time on the same calendar day gives the same
            // result.
            int totalDays = (int)elapsed.TotalDays;     //获取总的天数

            int totalWeek = totalDays / 7;
            int DayOfWeek = totalDays - totalWeek * 7;
            // Four-digit zero-padded week followed by one day digit from 0 to 6. Example:
            // 2020-01-01 is 14605 days after the start; 14605 / 7 = 2086 remainder 3, giving
            // "20863".
            string result = totalWeek.ToString("0000") + Convert.ToString(DayOfWeek);
            return result;
        }

        /// <summary>
        /// GPSWD转换为DATE
        /// </summary>
        /// <param name="GPSW"></param>
        /// <param name="DayOfWeek"></param>
        /// <returns></returns>
        public static DateTime GPSWD2Date(string GPSW, string DayOfWeek)
        {
            DateTime date0 = new DateTime(1980, 1, 6);  //起始时间为：1980年1月6日
            // Inverse of Date2GPSWD: week "2086" and day "3" give 2086 * 7 + 3 = 14605 days, which
            // is 2020-01-01 again.
            int days = int.Parse(GPSW) * 7 + int.Parse(DayOfWeek);
            return date0.AddDays(days);
        }

        /// <summary>
        /// 年积日转日历时间
        /// </summary>
        /// <param name="ydoy"></param>
        /// <returns></returns>
        public static DateTime Ydoy2Date(string ydoy)
        {
            string year = string.Empty;
            // Two-digit year pivot: 00–79 map to 2000–2079 and 80–99 map to 1980–1999. The input
            // must have at least five characters, year then day of year, and anything after the
            // fifth character is ignored.
            if(int.Parse(ydoy.Substring(0,2))<80) //80年以前才存在
            {
                year = "20"+ydoy.Substring(0, 2);
            }
            else
            {
                year = "19" +ydoy.Substring(0, 2);
            }
            string doy = ydoy.Substring(2, 3);

            //根据输入的年份创建一个时间
            DateTime dt0 = new DateTime(int.Parse(year), 1, 1);
            // Day of year is 1-based, so one less is added to January 1. Example: "20001" gives
            // 2020-01-01 and "99365" gives 1999-12-31.
            dt0 = dt0.AddDays(int.Parse(doy) - 1);

            return dt0;
        }

        /// <summary>
        /// 通过FtpWebRequest类将指定IGS数据中心的的数据下载到本地
        /// </summary>
        /// <param name="requestUriString">远程文件</param>
        /// <param name="userName">用户名</param>
        /// <param name="password">密码</param>
        /// <param name="fileNameSaveAs">本地文件名</param>
        /// <returns>是否执行成功</returns>
        public static bool DownloadFileByFtpWebRequest(string requestUriString, string userName, string password, string fileNameSaveAs, string logfile)
        {
            // The local file is opened with FileMode.Create, so any existing file of that name is
            // overwritten. After extraction the archive itself is deleted, so only the extracted
            // files remain beside it. Any exception along the way, whether from the network, disk
            // or archive, deletes the partly written file and returns false instead of throwing.
            try
            {
                // Get the object used to communicate with the server.
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(requestUriString);
                request.Credentials = new NetworkCredential(userName, password);
                // With KeepAlive off, each call opens and closes its own control connection.
                request.KeepAlive = false; // Closes connection after each request. 

                // If requesting a file, UseBinary is set to true and Method to DownloadFile.
                // If requesting a directory listing, UseBinary is set to false and 
                // Method to ListDirectory or ListDirectoryDetailed.
                request.Method = WebRequestMethods.Ftp.DownloadFile;

                // Get the response to the Ftp request and the associated stream.
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                using (Stream responseStream = response.GetResponseStream())
                //创建文件存储目录
                using (FileStream fs = new FileStream(fileNameSaveAs, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Write))
                {
                    // Buffer for the downloaded data
                    int bufferSize = 1048576;
                    int bytesSize = 0;
                    byte[] buffer = new byte[bufferSize];

                    // Download the file until the download is completed.
                    int readCount = responseStream.Read(buffer, 0, bufferSize);
                    // Copies up to 1 MiB per Read until the stream returns 0, which marks the end
                    // of the transfer.
                    while (readCount > 0)
                    {
                        bytesSize += readCount;

                        fs.Write(buffer, 0, readCount);
                        readCount = responseStream.Read(buffer, 0, bufferSize);
                    }

                    responseStream.Close();
                    fs.Close();
                    response.Close();
                }

                // The downloaded file is opened as an archive only after the using block has
                // closed it, so the extractor can read the complete file.
                using (SevenZipExtractor cmpr = new SevenZipExtractor(fileNameSaveAs))
                {
                    string fileSaveDir = Path.GetDirectoryName(fileNameSaveAs);
                    for (int i = 0; i < cmpr.ArchiveFileData.Count; i++)
                    {
                        // Entries whose resolved path would fall outside the archive's own
                        // directory are skipped rather than extracted.
                        if (!IsInsideFolder(fileSaveDir, cmpr.ArchiveFileData[i].FileName))
                            continue;
                        cmpr.ExtractFiles(fileSaveDir, cmpr.ArchiveFileData[i].Index);
                    }
                }

                //删除压缩文件)
                File.Delete(fileNameSaveAs);

                return true;
            }
            catch (Exception ex)
            {
                //删除存在的未完成下载文件
                if (File.Exists(fileNameSaveAs))
                    File.Delete(fileNameSaveAs);

                return false;
            }
        }

        /// <summary>
        /// 判断压缩包内条目解压后的位置是否位于指定目录之内
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string entryName)
        {
            // An empty entry name counts as inside. The check resolves the entry against the base
            // directory and keeps it only if the result stays under that directory.
            if (string.IsNullOrEmpty(entryName))
                return true;
            // An empty base directory means the current working directory, as
            // Path.GetDirectoryName returns for a bare file name.
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            // The trailing separator keeps a sibling such as "C:\data2\x" from matching the root
            // "C:\data".
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            // GetFullPath collapses ".." segments: with root "C:\data\", the entry "..\a.txt"
            // becomes "C:\a.txt" and fails the prefix test.
            string target = Path.GetFullPath(Path.Combine(root, entryName));
            // The comparison is ordinal and ignores case, which matches how Windows paths compare.
            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 获取默认的浏览器，并返回默认浏览器的路径
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultWebBrowserFilePath()
        {
            //获取默认浏览器
            string BROWSER_KEY = @"Software\Clients\StartmenuInternet\";
            string suffix = @"\shell\open\command";

            // The per-user key is tried first, and the machine-wide key is used only if the
            // per-user one is absent.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(BROWSER_KEY);
            if (rk == null)
                rk = Registry.LocalMachine.OpenSubKey(BROWSER_KEY);
            // The key's default value names the browser's subkey, which is looked up next.
            string browserFile = rk.GetValue("").ToString();
            rk.Close();

            // The command is always read from the machine-wide hive, even when the browser name
            // came from the current user's key.
            rk = Registry.LocalMachine.OpenSubKey(BROWSER_KEY + browserFile + suffix);
            browserFile = rk.GetValue("").ToString();
            rk.Close();

            // A quoted command such as "\"C:\Apps\b.exe\" -- \"%1\"" becomes C:\Apps\b.exe. An
            // unquoted command is returned whole, arguments included.
            if (browserFile.Contains("\""))
            {
                browserFile = browserFile.TrimStart('"');
                browserFile = browserFile.Substring(0, browserFile.IndexOf('"'));
            }
            return browserFile;
        }

        /// <summary>
        /// 判断网络是否连通
        /// </summary>
        /// <returns></returns>
        public static bool IsInternetAvaliable()
        {
            int statu = 0;
            // Only the returned bool is used; the connection flags written into statu are ignored.
            bool isAvaliable = InternetGetConnectedState(ref statu, 0);
            return isAvaliable;
        }

        
        /// <summary>
        /// IGS数据中心文件类型
        /// 数据类型包括：
        /// RINEX观测数据 O
        /// RINEX导航电文 N
        /// SP3精密星历 sp3
        /// RINEX卫星钟差 clk
        /// 地球自转参数（ERP）erp
        /// 电离层数据（IONEX）
        /// </summary>
        public enum FileType
        {
            /// <summary>
            /// Explicit values 0–5; GetURL switches on these members, and a value outside them
            /// leaves its URL empty.
            /// </summary>
            Obs         = 0,
            Nav         = 1,
            Sp3         = 2,
            Clk         = 3,
            Erp         = 4,
            Ion         = 5
        }

        /// <summary>
        /// IGS服务器FTP路径
        /// </summary>
        public static class FtpServer
        {
            //通过如下镜像中心下载数据
            //NASA
            public static string CddisFtpServer = @"ftp://cddis.gsfc.nasa.gov/pub/gps/";
            //瑞士
            public static string CodeFtpServer = @"ftp://ftp.aiub.unibe.ch/CODE/";
            //WUHAN
            public static string WHUFtpServer = @"ftp://igs.gnsswhu.cn/pub/gps/";
            //SOPAC
            public static string SOPACFtpServer = @"ftp://garner.ucsd.edu/pub/";

            /// <summary>
            /// Returns only a directory URL ending in "/", never a file name. Observation and
            /// navigation data go under year, three-digit day of year and a two-digit-year folder.
            /// Orbit, clock and ERP products go under the four-digit GPS week. An IGS value with no
            /// branch returns an empty string.
            /// </summary>
            public static string GetURL(IGS igs, FileType type, DateTime dt)
            {
                //主URL
                string mainURL = string.Empty;
                // Computed once and cut to its first four characters, the week number, by each
                // product case. Example: 2020-01-01 gives "20863" and the folder "2086/".
                string gpswd_root = Date2GPSWD(dt);
                //地址
                if (igs == IGS.CDDIS)
                {
                    switch (type)
                    {
                        case FileType.Obs:
                            // For 2020-01-01 this appends "data/daily/2020/001/20d/"; the Nav case
                            // differs only in ending with "n/".
                            mainURL = CddisFtpServer + "data/daily/" + dt.Year.ToString() + "/" + dt.DayOfYear.ToString("000") + "/" + dt.Year.ToString().Substring(2) + "d/";
                            break;
                        case FileType.Nav:
                            mainURL = CddisFtpServer + "data/daily/" + dt.Year.ToString() + "/" + dt.DayOfYear.ToString("000") + "/" + dt.Year.ToString().Substring(2) + "n/";
                            break;
                        case FileType.Sp3:
                            // Sp3, Clk and Erp share the same weekly folder, so the file name
                            // chosen later decides which product is fetched.
                            mainURL = CddisFtpServer + "products/" + gpswd_root.Substring(0, 4) + "/";
                            break;
                        case FileType.Clk:
                            mainURL = CddisFtpServer + "products/" + gpswd_root.Substring(0, 4) + "/";
                            break;
                        case FileType.Erp:
                            mainURL = CddisFtpServer + "products/" + gpswd_root.Substring(0, 4) + "/";
                            break;
                        case FileType.Ion:
                            // Ionosphere data always comes from CodeFtpServer by year, whichever
                            // center was selected.
                            mainURL = CodeFtpServer + dt.Year.ToString() + "/";
                            break;
                        default:
                            break;
                    }
                }
                else if (IGS.WHU == igs)
                {
                    switch (type)
                    {
                        case FileType.Obs:
                            mainURL = WHUFtpServer + "data/daily/" + dt.Year.ToString() + "/" + dt.DayOfYear.ToString("000") + "/" + dt.Year.ToString().Substring(2) + "d/";
                            break;
                        case FileType.Nav:
                            mainURL = WHUFtpServer + "data/daily/" + dt.Year.ToString() + "/" + dt.DayOfYear.ToString("000") + "/" + dt.Year.ToString().Substring(2) + "n/";
                            break;
                        case FileType.Sp3:
                            mainURL = WHUFtpServer + "products/" + gpswd_root.Substring(0, 4) + "/";
                            break;
                        case FileType.Clk:
                            mainURL = WHUFtpServer + "products/" + gpswd_root.Substring(0, 4) + "/";
                            break;
                        case FileType.Erp:
                            mainURL = WHUFtpServer + "products/" + gpswd_root.Substring(0, 4) + "/";
                            break;
                        case FileType.Ion:
                            mainURL = CodeFtpServer + dt.Year.ToString() + "/";
                            break;
                        default:
                            break;
                    }
                }
                else if (IGS.SOPAC == igs)
                {
                    switch (type)
                    {
                        case FileType.Obs:
                            mainURL = SOPACFtpServer + "rinex/" + dt.Year.ToString() + "/" + dt.DayOfYear.ToString("000") + "/";
                            break;
                        case FileType.Nav:
                            mainURL = SOPACFtpServer + "nav/" + dt.Year.ToString() + "/" + dt.DayOfYear.ToString("000") + "/";
                            break;
                        case FileType.Sp3:
                            mainURL = SOPACFtpServer + "products/" + gpswd_root.Substring(0, 4) + "/";
                            break;
                        case FileType.Clk:
                            mainURL = SOPACFtpServer + "products/" + gpswd_root.Substring(0, 4) + "/";
                            break;
                        case FileType.Erp:
                            mainURL = SOPACFtpServer + "products/" + gpswd_root.Substring(0, 4) + "/";
                            break;
                        case FileType.Ion:
                            mainURL = CodeFtpServer + dt.Year.ToString() + "/";
                            break;
                        default:
                            break;
                    }
                }
                // An empty result means the center or type matched no case, so callers may need to
                // check for it.
                return mainURL;
            }
        }

        /// <summary>
        /// 下载的IGS数据中心
        /// </summary>
        public enum IGS
        {
            /// <summary>
            /// Selects the server root used in GetURL; the ionosphere type ignores this choice.
            /// </summary>
            CDDIS,
            WHU,
            SOPAC
        }
    }
}
