/*
 * Dialog that loads the saved data-centre name and e-mail address. On OK it writes both back to
 * the user settings and saves them before closing.
 */
using System;
using System.Windows.Forms;
using IGSDataDownloader.Properties;

namespace IGSDataDownloader
{
    public partial class frmSetting : Form
    {
        public frmSetting()
        {
            InitializeComponent();
        }

        private void frmSetting_Load(object sender, EventArgs e)
        {
            comboBox_Server.Text = Settings.Default.ServerAddress;
            textBox_Email.Text = Settings.Default.Email;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            Settings.Default.ServerAddress = comboBox_Server.Text;
            Settings.Default.Email = textBox_Email.Text;
            // Save raises SettingsSaving, whose handler in Settings.cs reassigns every value, so
            // settings still at their defaults are stored as well.
            Settings.Default.Save();

            this.DialogResult = DialogResult.OK;
        }
    }
}
