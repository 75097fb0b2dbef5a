using System.Windows.Forms;
namespace IGSDataDownloader
{
    partial class frmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_DataType = new System.Windows.Forms.ComboBox();
            this.button_AddDataType = new System.Windows.Forms.Button();
            this.listView_Data = new System.Windows.Forms.ListView();
            this.columnHeader_Type = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader_DateDetail = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.清空ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label3 = new System.Windows.Forms.Label();
            this.button_StartDown = new System.Windows.Forms.Button();
            this.textBox_SavePath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.button_SetPath = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.button_Set = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "选择数据日期";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(95, 15);
            this.dateTimePicker1.MinDate = new System.DateTime(1986, 1, 6, 0, 0, 0, 0);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(108, 21);
            this.dateTimePicker1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(231, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "选择数据类型";
            // 
            // comboBox_DataType
            // 
            this.comboBox_DataType.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox_DataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DataType.FormattingEnabled = true;
            this.comboBox_DataType.Items.AddRange(new object[] {
            "观测文件（*.*d）",
            "广播星历（*.*n）",
            "精密星历（*.sp3）",
            "精密钟差（*.clk）",
            "电离层文件（*.ION）",
            "地球自转文件（*.erp）"});
            this.comboBox_DataType.Location = new System.Drawing.Point(314, 15);
            this.comboBox_DataType.Name = "comboBox_DataType";
            this.comboBox_DataType.Size = new System.Drawing.Size(125, 20);
            this.comboBox_DataType.TabIndex = 3;
            // 
            // button_AddDataType
            // 
            this.button_AddDataType.Location = new System.Drawing.Point(445, 14);
            this.button_AddDataType.Name = "button_AddDataType";
            this.button_AddDataType.Size = new System.Drawing.Size(65, 23);
            this.button_AddDataType.TabIndex = 4;
            this.button_AddDataType.Text = "添加";
            this.button_AddDataType.UseVisualStyleBackColor = true;
            this.button_AddDataType.Click += new System.EventHandler(this.button_AddDataType_Click);
            // 
            // listView_Data
            // 
            this.listView_Data.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_Data.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Type,
            this.columnHeader_DateDetail});
            this.listView_Data.ContextMenuStrip = this.contextMenuStrip1;
            this.listView_Data.FullRowSelect = true;
            this.listView_Data.GridLines = true;
            this.listView_Data.Location = new System.Drawing.Point(14, 96);
            this.listView_Data.Name = "listView_Data";
            this.listView_Data.Size = new System.Drawing.Size(589, 300);
            this.listView_Data.TabIndex = 9;
            this.listView_Data.UseCompatibleStateImageBehavior = false;
            this.listView_Data.View = System.Windows.Forms.View.Details;
            this.listView_Data.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_Data_ColumnClick);
            // 
            // columnHeader_Type
            // 
            this.columnHeader_Type.Text = "数据类型";
            this.columnHeader_Type.Width = 220;
            // 
            // columnHeader_DateDetail
            // 
            this.columnHeader_DateDetail.Text = "数据详情";
            this.columnHeader_DateDetail.Width = 365;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除ToolStripMenuItem,
            this.清空ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 48);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // 清空ToolStripMenuItem
            // 
            this.清空ToolStripMenuItem.Name = "清空ToolStripMenuItem";
            this.清空ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.清空ToolStripMenuItem.Text = "清空列表";
            this.清空ToolStripMenuItem.Click += new System.EventHandler(this.清空ToolStripMenuItem_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "下载列表";
            // 
            // button_StartDown
            // 
            this.button_StartDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_StartDown.Location = new System.Drawing.Point(528, 47);
            this.button_StartDown.Name = "button_StartDown";
            this.button_StartDown.Size = new System.Drawing.Size(75, 23);
            this.button_StartDown.TabIndex = 8;
            this.button_StartDown.Text = "开始下载";
            this.button_StartDown.UseVisualStyleBackColor = true;
            this.button_StartDown.Click += new System.EventHandler(this.button_StartDown_Click);
            // 
            // textBox_SavePath
            // 
            this.textBox_SavePath.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBox_SavePath.Location = new System.Drawing.Point(95, 48);
            this.textBox_SavePath.Name = "textBox_SavePath";
            this.textBox_SavePath.ReadOnly = true;
            this.textBox_SavePath.Size = new System.Drawing.Size(344, 21);
            this.textBox_SavePath.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "文件保存路径";
            // 
            // button_SetPath
            // 
            this.button_SetPath.Location = new System.Drawing.Point(445, 47);
            this.button_SetPath.Name = "button_SetPath";
            this.button_SetPath.Size = new System.Drawing.Size(65, 23);
            this.button_SetPath.TabIndex = 7;
            this.button_SetPath.Text = "浏览";
            this.button_SetPath.UseVisualStyleBackColor = true;
            this.button_SetPath.Click += new System.EventHandler(this.button_SetPath_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Window;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 399);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(616, 22);
            this.statusStrip1.TabIndex = 11;
            this.statusStrip1.Text = "共选择数据文件";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(127, 17);
            this.toolStripStatusLabel1.Text = "共选择的文件数：0 个";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // button_Set
            // 
            this.button_Set.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Set.Location = new System.Drawing.Point(534, 398);
            this.button_Set.Name = "button_Set";
            this.button_Set.Size = new System.Drawing.Size(70, 23);
            this.button_Set.TabIndex = 12;
            this.button_Set.Text = "更多设置";
            this.button_Set.UseVisualStyleBackColor = true;
            this.button_Set.Click += new System.EventHandler(this.button_Set_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(616, 421);
            this.Controls.Add(this.button_Set);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.button_SetPath);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox_SavePath);
            this.Controls.Add(this.button_StartDown);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.listView_Data);
            this.Controls.Add(this.button_AddDataType);
            this.Controls.Add(this.comboBox_DataType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(632, 460);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "苦力怕IGS数据下载器";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label1;
        private DateTimePicker dateTimePicker1;
        private Label label2;
        private ComboBox comboBox_DataType;
        private Button button_AddDataType;
        private ListView listView_Data;
        private ColumnHeader columnHeader_Type;
        private Label label3;
        private Button button_StartDown;
        private ColumnHeader columnHeader_DateDetail;
        private TextBox textBox_SavePath;
        private Label label4;
        private Button button_SetPath;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 删除ToolStripMenuItem;
        private ToolStripMenuItem 清空ToolStripMenuItem;
        private Button button_Set;
    }
}
