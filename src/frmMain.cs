/*
 * Lets the user build a list of data files to download for one picked date, then downloads them in
 * the background. Each add method builds a file name from the date and appends it in step to
 * listView_Data and downList.fileURLs, so row and URL stay paired. button_StartDown_Click runs
 * backgroundWorker1_DoWork behind a modal progress dialog. The worker fetches each URL over FTP
 * into dataSavePath, records failures in a dated log and sets hasError. The UI thread reads
 * hasError only after the worker has stopped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using IGSDataDownloader.Properties;
using System.IO;
using static IGSDataDownloader.Utility;

namespace IGSDataDownloader
{
    public partial class frmMain : Form
    {
        DateTime deadline = new DateTime(2016, 2, 12);
        string dataSavePath = string.Empty;
        /// <summary>
        /// Set by the worker thread when any file fails; read on the UI thread once the worker is
        /// no longer busy.
        /// </summary>
        bool hasError;
        string logFile = string.Empty;

        /// <summary>
        /// Holds fileURLs, the queue shared by the add, delete, clear and download handlers, plus
        /// the user and password used for every FTP request.
        /// </summary>
        DownLoadInfo downList;

        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            comboBox_DataType.Text = comboBox_DataType.Items[0].ToString();
            textBox_SavePath.Text = Path.Combine(Application.StartupPath, "DownloadData");

            dateTimePicker1.MaxDate = DateTime.Today;

            // The saved setting replaces the text set two lines above, and dataSavePath takes that
            // value.
            textBox_SavePath.Text = Settings.Default.SavePath;
            dataSavePath = textBox_SavePath.Text;

            // Built once at load, so a changed Email setting takes effect only on the next start.
            downList = new DownLoadInfo("anonymous", Settings.Default.Email);
        }

        private void button_SetPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();
            fb.Description = "选择下载文件的保存路径";

            if (DialogResult.OK == fb.ShowDialog())
            {
                dataSavePath = fb.SelectedPath;
                textBox_SavePath.Text = dataSavePath;

                // Persisted so the next Load restores the same folder.
                Settings.Default.SavePath = dataSavePath;
                Settings.Default.Save();
            }
        }

        private void button_AddDataType_Click(object sender, EventArgs e)
        {
            // The case strings must match the designer's combo items exactly; an unmatched item
            // falls to default and adds nothing.
            switch (comboBox_DataType.SelectedItem.ToString())
            {
                case "观测文件（*.*d）":
                    addObservationFile();
                    break;
                case "广播星历（*.*n）":
                    addNavFile();
                    break;
                case "精密星历（*.sp3）":
                    addSp3File();
                    break;
                case "精密钟差（*.clk）":
                    addClkFile();
                    break;
                case "电离层文件（*.ION）":
                    addIonFile();
                    break;
                case "地球自转文件（*.erp）":
                    addErpFile();
                    break;
                default:
                    break;
            }
        }

        private void button_StartDown_Click(object sender, EventArgs e)
        {
            // Guarantees count is non-zero in DoWork, where it is used as a divisor.
            if (downList.fileURLs.Count == 0)
            {
                MessageBox.Show("下载列表不能为空！", "操作错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (!Utility.IsInternetAvaliable())
            {
                MessageBox.Show("此计算机未连接到网络！", "下载失败", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                backgroundWorker1.WorkerReportsProgress = true;
                backgroundWorker1.WorkerSupportsCancellation = true;
                backgroundWorker1.RunWorkerAsync();

                string msg = "正在下载" + downList.fileURLs.Count.ToString() + "个文件";
                frmShowProgress fsp = new frmShowProgress(msg, backgroundWorker1);
                // The dialog is modal and receives the worker, so this handler blocks here until
                // the dialog closes.
                fsp.ShowDialog();

                // Waits until the worker has actually finished, so hasError and the log file are
                // final before the result message.
                while (backgroundWorker1.IsBusy)
                {
                    Application.DoEvents();
                }

                if (fsp.DialogResult == DialogResult.Cancel)
                {
                    MessageBox.Show("数据下载已取消！", "取消成功", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    if (hasError)
                    {
                        MessageBox.Show("部分数据未能成功下载，请查看LOG文件！", "下载完成", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("数据全部下载完成！", "下载完成", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }


        }

        /// <summary>
        /// Adds one observation file per station chosen in the station dialog. A station already in
        /// the list is skipped and raises a single warning after the loop.
        /// </summary>
        private void addObservationFile()
        {
            DateTime dt = dateTimePicker1.Value;

            frmEditStabSites fe = new frmEditStabSites();
            fe.ShowDialog();

            var stabNames = fe.StabSites;

            bool hasExist = false;

            IGS igs = GetIGSServer();

            // A null result from the station dialog adds nothing, but the status text is still
            // refreshed.
            if (stabNames != null)
            {
                foreach (var name in stabNames)
                {
                    string[] fileName = new string[2];
                    fileName[0] = "观测数据";
                    // For example, the 3 Feb 2015 date gives day 34 and year 2015, so the name is
                    // the station name plus "0340.15d"; Substring(2) keeps the last two digits of
                    // a four-digit year.
                    fileName[1] = name + dt.DayOfYear.ToString("000") + "0." + dt.Year.ToString().Substring(2) + "d";

                    ListViewItem lvi = new ListViewItem(fileName);

                    if (!listView_Data.Items.Cast<ListViewItem>().Any(i => i.SubItems[1].Text == fileName[1]))
                    {
                        listView_Data.Items.Add(lvi);
                        // The server directory comes from the current server setting and the date,
                        // and ".Z" is appended to the file name.
                        string url = FtpServer.GetURL(igs, FileType.Obs, dt) + fileName[1] + ".Z";
                        downList.fileURLs.Add(url);
                    }
                    else
                    {
                        hasExist = true;
                    }
                }
            }

            if (hasExist) MessageBox.Show("部分文件已在下载列表中", "警告消息", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            changeStatusText();
        }

        private void addNavFile()
        {
            DateTime dt = dateTimePicker1.Value;

            string[] fileName = new string[2];
            fileName[0] = "广播星历";
            // For example, 3 Feb 2015 gives "brdc0340.15n".
            fileName[1] = "brdc" + dt.DayOfYear.ToString("000") + "0." + dt.Year.ToString().Substring(2) + "n";

            IGS igs = GetIGSServer();

            ListViewItem lvi = new ListViewItem(fileName);

            // Duplicates are found by comparing the second column text, which is the bare file
            // name without ".Z".
            if (!listView_Data.Items.Cast<ListViewItem>().Any(i => i.SubItems[1].Text == fileName[1]))
            {
                listView_Data.Items.Add(lvi);
                string url = FtpServer.GetURL(igs, FileType.Nav, dt) + fileName[1] + ".Z";
                downList.fileURLs.Add(url);
            }
            else
            {
                MessageBox.Show("文件" + fileName[1] + "已在下载列表中", "无效操作", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            changeStatusText();
        }

        private void addSp3File()
        {
            DateTime dt = dateTimePicker1.Value;
            // The Date2GPSWD string is used as-is here; only the ERP file cuts it.
            string gpsWeekDay = Utility.Date2GPSWD(dt);

            string[] fileName = new string[2];
            fileName[0] = "精密星历";
            fileName[1] = "igs" + gpsWeekDay + ".sp3";

            IGS igs = GetIGSServer();

            ListViewItem lvi = new ListViewItem(fileName);

            if (!listView_Data.Items.Cast<ListViewItem>().Any(i => i.SubItems[1].Text == fileName[1]))
            {
                listView_Data.Items.Add(lvi);
                string url = FtpServer.GetURL(igs, FileType.Sp3, dt) + fileName[1] + ".Z";
                downList.fileURLs.Add(url);
            }
            else
            {
                MessageBox.Show("文件" + fileName[1] + "已在下载列表中", "无效操作", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            changeStatusText();
        }

        private void addClkFile()
        {
            DateTime dt = dateTimePicker1.Value;
            string gpsWeekDay = Utility.Date2GPSWD(dt);

            string[] fileName = new string[2];
            fileName[0] = "精密钟差";
            fileName[1] = "igs" + gpsWeekDay + ".clk";

            IGS igs = GetIGSServer();

            ListViewItem lvi = new ListViewItem(fileName);

            if (!listView_Data.Items.Cast<ListViewItem>().Any(i => i.SubItems[1].Text == fileName[1]))
            {
                listView_Data.Items.Add(lvi);
                string url = FtpServer.GetURL(igs, FileType.Clk, dt) + fileName[1] + ".Z";
                downList.fileURLs.Add(url);
            }
            else
            {
                MessageBox.Show("文件" + fileName[1] + "已在下载列表中", "无效操作", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            changeStatusText();
        }

        private void addErpFile()
        {
            DateTime dt = dateTimePicker1.Value;
            string gpsWeekDay = Utility.Date2GPSWD(dt);

            string[] fileName = new string[2];
            fileName[0] = "地球自转文件";
            // Keeps only the first four characters of the Date2GPSWD string and appends the fixed
            // digit 7. Different dates that share those characters therefore give the same ERP
            // name and hit the duplicate check.
            fileName[1] = "igs" + gpsWeekDay.Substring(0, 4) + "7.erp";

            IGS igs = GetIGSServer();

            ListViewItem lvi = new ListViewItem(fileName);

            if (!listView_Data.Items.Cast<ListViewItem>().Any(i => i.SubItems[1].Text == fileName[1]))
            {
                listView_Data.Items.Add(lvi);
                string url = FtpServer.GetURL(igs, FileType.Erp, dt) + fileName[1] + ".Z";
                downList.fileURLs.Add(url);
            }
            else
            {
                MessageBox.Show("文件" + fileName[1] + "已在下载列表中", "无效操作", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            changeStatusText();
        }

        private void addIonFile()
        {
            DateTime dt = dateTimePicker1.Value;
            string gpsWeekDay = Utility.Date2GPSWD(dt);

            string[] fileName = new string[2];
            fileName[0] = "电离层文件";
            // Unlike the other products, this name uses the "COD" prefix.
            fileName[1] = "COD" + gpsWeekDay + ".ION";

            IGS igs = GetIGSServer();

            ListViewItem lvi = new ListViewItem(fileName);

            if (!listView_Data.Items.Cast<ListViewItem>().Any(i => i.SubItems[1].Text == fileName[1]))
            {
                listView_Data.Items.Add(lvi);
                string url = FtpServer.GetURL(igs, FileType.Ion, dt) + fileName[1] + ".Z";
                downList.fileURLs.Add(url);
            }
            else
            {
                MessageBox.Show("文件" + fileName[1] + "已在下载列表中", "无效操作", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            changeStatusText();
        }


        private void changeStatusText()
        {
            toolStripStatusLabel1.Text = "共选择的文件数：" + downList.fileURLs.Count.ToString() + " 个";
        }

        /// <summary>
        /// Runs on the worker thread and touches only fields and files, not controls; progress goes
        /// out through ReportProgress.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            this.hasError = false;

            if (!Directory.Exists(dataSavePath)) { Directory.CreateDirectory(dataSavePath); }

            // One log per calendar day; the StreamWriter opens it in append mode, so repeated runs
            // on one day add to the same file.
            logFile = Path.Combine(dataSavePath, DateTime.Now.ToString("yyyyMMdd") + ".log");

            StreamWriter log = new StreamWriter(logFile, true);

            int count = downList.fileURLs.Count;
            int i = 0;

            foreach (var url in downList.fileURLs)
            {
                // Cancellation is checked before each file, so a file already downloading finishes
                // first; the log is closed before leaving.
                if (backgroundWorker1.CancellationPending)
                {
                    log.Close();
                    e.Cancel = true;
                    return;
                }

                // The local name keeps the ".Z" suffix taken from the URL.
                string fileName = Path.GetFileName(url);
                string filePath = Path.Combine(dataSavePath, fileName);

                bool hasDown = Utility.DownloadFileByFtpWebRequest(url, downList.user, downList.password, filePath, logFile);

                if (!hasDown)
                {
                    hasError = true;

                    string msg = url + "  下载失败。\n" + "  下载时间：" + DateTime.Now.ToString() + "\n";
                    log.WriteLine(msg);
                    log.Flush();
                }

                i++;
                // Integer percentage; for 3 files the reports are 33, 66 and 100.
                backgroundWorker1.ReportProgress(i * 100 / count);
            }

            log.Close();
        }


        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView_Data.SelectedItems != null)
            {
                foreach (ListViewItem lv in listView_Data.SelectedItems)
                {
                    string fileName = lv.SubItems[1].Text;
                    // Removes the first URL that contains the row's file name. The break ends
                    // enumeration right after Remove, which a foreach over the same list needs.
                    foreach (var url in downList.fileURLs)
                    {
                        if (url.Contains(fileName))
                        {
                            downList.fileURLs.Remove(url);
                            break;
                        }
                    }

                    listView_Data.Items.Remove(lv);

                    changeStatusText();
                }
            }
        }

        private void 清空ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listView_Data.Items.Clear();
            downList.fileURLs.Clear();
            changeStatusText();
        }


        private void listView_Data_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The column's Tag stores its sort direction toggle. The first click treats a missing
            // Tag as false, sorts with false and stores true, and the next click sorts with true.
            if (listView_Data.Columns[e.Column].Tag == null)
                listView_Data.Columns[e.Column].Tag = false;
            bool b = (bool)listView_Data.Columns[e.Column].Tag;//获取点击后的排序模式
            listView_Data.Columns[e.Column].Tag = !b;
            this.listView_Data.ListViewItemSorter = new ListViewSort(e.Column, b);//用于对整个ListView的排序
            listView_Data.Sort();
        }

        /// <summary>
        /// 指定IGS中心的FTP服务器
        /// </summary>
        private IGS GetIGSServer()
        {
            IGS igs;

            string server = Settings.Default.ServerAddress;
            // Matching ignores surrounding spaces and letter case; any value other than CDDIS or
            // SOPAC falls back to WHU.
            switch (server.Trim().ToUpper())
            {
                case "CDDIS":
                    igs = IGS.CDDIS;
                    break;
                case "SOPAC":
                    igs = IGS.SOPAC;
                    break;
                case "WHU":
                    igs = IGS.WHU;
                    break;
                default:
                    igs = IGS.WHU;
                    break;
            }

            return igs;
        }

        private void button_Set_Click(object sender, EventArgs e)
        {
            // The dialog is modal; a changed server setting is read by GetIGSServer on the next
            // add, and already queued URLs keep their old server.
            frmSetting fs = new frmSetting();
            fs.ShowDialog();
        }
    }
}
