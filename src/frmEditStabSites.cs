/*
 * Modal dialog that reads site names from one text box. OK splits the text into names and closes
 * with DialogResult.OK, and the caller then reads StabSites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IGSDataDownloader
{
    public partial class frmEditStabSites : Form
    {
        /// <summary>
        /// 输入的测站名，按输入顺序排列；取消或未输入测站时为 null
        /// </summary>
        public List<string> StabSites { get; private set; }

        public frmEditStabSites()
        {
            InitializeComponent();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // 测站名之间以空格或逗号分隔，空项被忽略
            string[] names = textBox_StabSites.Text.Split(new char[] { ' ', ',', '，', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            // Tabs and full-width commas also split, so "abcd,efgh，ijkl" gives three names. Blank
            // input leaves StabSites null while still returning OK.
            if (names.Length > 0)
                StabSites = names.ToList();

            this.DialogResult = DialogResult.OK;
        }
    }
}
