/*
 * Modal progress dialog driven by a BackgroundWorker that the caller creates. The worker's
 * progress reports move the bar. Its completion closes the dialog with OK, while Cancel asks the
 * worker to stop and closes at once with Cancel. The handlers are attached in the constructor and
 * removed on FormClosed, so the worker, which outlives the dialog, stops calling into it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IGSDataDownloader
{
    public partial class frmShowProgress : Form
    {
        BackgroundWorker worker;

        public frmShowProgress(string msg, BackgroundWorker bw)
        {
            InitializeComponent();

            label_Msg.Text = msg;
            worker = bw;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage must stay within the bar's default range of 0 to 100, or setting
            // Value throws.
            progressBar1.Value = e.ProgressPercentage;
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // 已选择取消时保持 Cancel，frmMain 据此判断下载是否被取消
            if (this.DialogResult != DialogResult.Cancel)
                this.DialogResult = DialogResult.OK;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            worker.CancelAsync();
            // Setting DialogResult ends the modal loop right away. The worker may still run until
            // it checks CancellationPending.
            this.DialogResult = DialogResult.Cancel;
        }

        private void frmShowProgress_FormClosed(object sender, FormClosedEventArgs e)
        {
            worker.ProgressChanged -= worker_ProgressChanged;
            worker.RunWorkerCompleted -= worker_RunWorkerCompleted;
        }
    }
}
