using System;
using System.Windows.Forms;

namespace 学生照片采集
{
    partial class Form1
    {
        /// <summary>
        /// 必须的设计器变量。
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.startButton = new System.Windows.Forms.Button();
            this.saveVideoDialog = new System.Windows.Forms.SaveFileDialog();
            this.photoBox = new System.Windows.Forms.PictureBox();
            this.studentGrid = new System.Windows.Forms.DataGridView();
            this.rosterOpenDialog = new System.Windows.Forms.OpenFileDialog();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.importMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licenseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topPanel = new System.Windows.Forms.Panel();
            this.statusTextBox = new System.Windows.Forms.RichTextBox();
            this.contactPanel = new System.Windows.Forms.Panel();
            this.contactLabel = new System.Windows.Forms.Label();
            this.hintLabel = new System.Windows.Forms.Label();
            this.listPanel = new System.Windows.Forms.Panel();
            this.countLabel = new System.Windows.Forms.Label();
            this.listTipLabel = new System.Windows.Forms.Label();
            this.nextButton = new System.Windows.Forms.Button();
            this.captureButton = new System.Windows.Forms.Button();
            this.previousButton = new System.Windows.Forms.Button();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.searchLabel = new System.Windows.Forms.Label();
            this.capturePanel = new System.Windows.Forms.Panel();
            this.photoTitleLabel = new System.Windows.Forms.Label();
            this.settingsGroup = new System.Windows.Forms.GroupBox();
            this.resolutionLabel = new System.Windows.Forms.Label();
            this.resolutionComboBox = new System.Windows.Forms.ComboBox();
            this.cameraComboBox = new System.Windows.Forms.ComboBox();
            this.cameraLabel = new System.Windows.Forms.Label();
            this.compareButton = new System.Windows.Forms.Button();
            this.sizeTrackBar = new System.Windows.Forms.TrackBar();
            this.sizeLabel = new System.Windows.Forms.Label();
            this.dpiPanel = new System.Windows.Forms.Panel();
            this.dpiLabel = new System.Windows.Forms.Label();
            this.dpi508RadioButton = new System.Windows.Forms.RadioButton();
            this.dpi254RadioButton = new System.Windows.Forms.RadioButton();
            this.videoPlayer = new AForge.Controls.VideoSourcePlayer();
            this.photoOpenDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.photoBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.studentGrid)).BeginInit();
            this.mainMenu.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.contactPanel.SuspendLayout();
            this.listPanel.SuspendLayout();
            this.capturePanel.SuspendLayout();
            this.settingsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sizeTrackBar)).BeginInit();
            this.dpiPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // startButton
            // 
            this.startButton.Enabled = false;
            this.startButton.Location = new System.Drawing.Point(216, 64);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(85, 23);
            this.startButton.TabIndex = 1;
            this.startButton.Text = "开始采集";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // saveVideoDialog
            // 
            this.saveVideoDialog.Filter = "MPEG视频文件|*.mpeg|AVI视频文件|*.avi|ASF视频文件|*.asf";
            // 
            // photoBox
            // 
            this.photoBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.photoBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.photoBox.Location = new System.Drawing.Point(0, -1);
            this.photoBox.Name = "photoBox";
            this.photoBox.Size = new System.Drawing.Size(320, 240);
            this.photoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.photoBox.TabIndex = 6;
            this.photoBox.TabStop = false;
            this.photoBox.LoadCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.photoBox_LoadCompleted);
            this.photoBox.Paint += new System.Windows.Forms.PaintEventHandler(this.photoBox_Paint);
            this.photoBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.photoBox_MouseDown);
            this.photoBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.photoBox_MouseMove);
            this.photoBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.photoBox_MouseUp);
            // 
            // studentGrid
            // 
            this.studentGrid.AllowUserToAddRows = false;
            this.studentGrid.AllowUserToDeleteRows = false;
            this.studentGrid.AllowUserToResizeColumns = false;
            this.studentGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.studentGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.studentGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.studentGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.studentGrid.Location = new System.Drawing.Point(3, 35);
            this.studentGrid.Name = "studentGrid";
            this.studentGrid.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.studentGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.studentGrid.RowTemplate.Height = 23;
            this.studentGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.studentGrid.Size = new System.Drawing.Size(479, 375);
            this.studentGrid.TabIndex = 8;
            this.studentGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.studentGrid_CellClick);
            this.studentGrid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.studentGrid_CellMouseDoubleClick);
            this.studentGrid.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.studentGrid_RowPostPaint);
            this.studentGrid.SelectionChanged += new System.EventHandler(this.studentGrid_SelectionChanged);
            // 
            // rosterOpenDialog
            // 
            this.rosterOpenDialog.Filter = "花名表(*.csv,*.xls)|*.csv;*.xls";
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importMenuItem,
            this.openFolderMenuItem,
            this.helpMenuItem,
            this.licenseMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(824, 25);
            this.mainMenu.TabIndex = 9;
            this.mainMenu.Text = "mainMenu";
            // 
            // importMenuItem
            // 
            this.importMenuItem.Name = "importMenuItem";
            this.importMenuItem.Size = new System.Drawing.Size(92, 21);
            this.importMenuItem.Text = "导入班级照片名单";
            this.importMenuItem.Click += new System.EventHandler(this.importMenuItem_Click);
            // 
            // openFolderMenuItem
            // 
            this.openFolderMenuItem.Name = "openFolderMenuItem";
            this.openFolderMenuItem.Size = new System.Drawing.Size(104, 21);
            this.openFolderMenuItem.Text = "快捷打开照片目录";
            this.openFolderMenuItem.Click += new System.EventHandler(this.openFolderMenuItem_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Size = new System.Drawing.Size(116, 21);
            this.helpMenuItem.Text = "使用说明";
            this.helpMenuItem.Click += new System.EventHandler(this.helpMenuItem_Click);
            // 
            // licenseMenuItem
            // 
            this.licenseMenuItem.Name = "licenseMenuItem";
            this.licenseMenuItem.Size = new System.Drawing.Size(44, 21);
            this.licenseMenuItem.Text = "去授权";
            this.licenseMenuItem.Click += new System.EventHandler(this.licenseMenuItem_Click);
            // 
            // topPanel
            // 
            this.topPanel.BackColor = System.Drawing.Color.White;
            this.topPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.topPanel.Controls.Add(this.statusTextBox);
            this.topPanel.Controls.Add(this.contactPanel);
            this.topPanel.Location = new System.Drawing.Point(0, 25);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(830, 53);
            this.topPanel.TabIndex = 10;
            // 
            // statusTextBox
            // 
            this.statusTextBox.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.statusTextBox.ForeColor = System.Drawing.Color.Red;
            this.statusTextBox.Location = new System.Drawing.Point(-2, -2);
            this.statusTextBox.Name = "statusTextBox";
            this.statusTextBox.ReadOnly = true;
            this.statusTextBox.Size = new System.Drawing.Size(823, 50);
            this.statusTextBox.TabIndex = 14;
            this.statusTextBox.Text = "";
            // 
            // contactPanel
            // 
            this.contactPanel.BackColor = System.Drawing.Color.White;
            this.contactPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.contactPanel.Controls.Add(this.contactLabel);
            this.contactPanel.Location = new System.Drawing.Point(2, -21);
            this.contactPanel.Name = "contactPanel";
            this.contactPanel.Size = new System.Drawing.Size(808, 28);
            this.contactPanel.TabIndex = 12;
            this.contactPanel.Visible = false;
            // 
            // contactLabel
            // 
            this.contactLabel.AutoSize = true;
            this.contactLabel.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.contactLabel.Location = new System.Drawing.Point(-1, 5);
            this.contactLabel.Name = "contactLabel";
            this.contactLabel.Size = new System.Drawing.Size(91, 14);
            this.contactLabel.TabIndex = 0;
            this.contactLabel.Text = "contact我们联系";
            // 
            // hintLabel
            // 
            this.hintLabel.AutoSize = true;
            this.hintLabel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.hintLabel.Location = new System.Drawing.Point(2, 282);
            this.hintLabel.Name = "hintLabel";
            this.hintLabel.Size = new System.Drawing.Size(0, 12);
            this.hintLabel.TabIndex = 1;
            // 
            // listPanel
            // 
            this.listPanel.BackColor = System.Drawing.Color.Cornsilk;
            this.listPanel.Controls.Add(this.countLabel);
            this.listPanel.Controls.Add(this.listTipLabel);
            this.listPanel.Controls.Add(this.nextButton);
            this.listPanel.Controls.Add(this.captureButton);
            this.listPanel.Controls.Add(this.previousButton);
            this.listPanel.Controls.Add(this.searchTextBox);
            this.listPanel.Controls.Add(this.searchLabel);
            this.listPanel.Controls.Add(this.studentGrid);
            this.listPanel.Location = new System.Drawing.Point(1, 78);
            this.listPanel.Name = "listPanel";
            this.listPanel.Size = new System.Drawing.Size(487, 451);
            this.listPanel.TabIndex = 11;
            // 
            // countLabel
            // 
            this.countLabel.AutoSize = true;
            this.countLabel.Location = new System.Drawing.Point(343, 10);
            this.countLabel.Name = "countLabel";
            this.countLabel.Size = new System.Drawing.Size(0, 12);
            this.countLabel.TabIndex = 14;
            // 
            // listTipLabel
            // 
            this.listTipLabel.AutoSize = true;
            this.listTipLabel.Location = new System.Drawing.Point(4, 10);
            this.listTipLabel.Name = "listTipLabel";
            this.listTipLabel.Size = new System.Drawing.Size(341, 12);
            this.listTipLabel.TabIndex = 13;
            this.listTipLabel.Text = "预览（双击学生登记照）、匹配、保存。学生照片将会自动获得微调采集框。";
            // 
            // nextButton
            // 
            this.nextButton.Enabled = false;
            this.nextButton.Location = new System.Drawing.Point(338, 419);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(97, 23);
            this.nextButton.TabIndex = 12;
            this.nextButton.Text = "下一条（Insert）";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // captureButton
            // 
            this.captureButton.Enabled = false;
            this.captureButton.Location = new System.Drawing.Point(455, 406);
            this.captureButton.Name = "captureButton";
            this.captureButton.Size = new System.Drawing.Size(75, 23);
            this.captureButton.TabIndex = 4;
            this.captureButton.Text = "拍照";
            this.captureButton.UseVisualStyleBackColor = true;
            this.captureButton.Visible = false;
            this.captureButton.Click += new System.EventHandler(this.captureButton_Click);
            this.captureButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.captureButton_KeyPress);
            // 
            // previousButton
            // 
            this.previousButton.Enabled = false;
            this.previousButton.Location = new System.Drawing.Point(234, 420);
            this.previousButton.Name = "previousButton";
            this.previousButton.Size = new System.Drawing.Size(83, 23);
            this.previousButton.TabIndex = 11;
            this.previousButton.Text = "上一条（Delete）";
            this.previousButton.UseVisualStyleBackColor = true;
            this.previousButton.Click += new System.EventHandler(this.previousButton_Click);
            // 
            // searchTextBox
            // 
            this.searchTextBox.Location = new System.Drawing.Point(76, 420);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(100, 21);
            this.searchTextBox.TabIndex = 10;
            this.searchTextBox.TextChanged += new System.EventHandler(this.searchTextBox_TextChanged);
            // 
            // searchLabel
            // 
            this.searchLabel.AutoSize = true;
            this.searchLabel.Location = new System.Drawing.Point(4, 424);
            this.searchLabel.Name = "searchLabel";
            this.searchLabel.Size = new System.Drawing.Size(77, 12);
            this.searchLabel.TabIndex = 9;
            this.searchLabel.Text = "快速查找：";
            // 
            // capturePanel
            // 
            this.capturePanel.BackColor = System.Drawing.Color.Cornsilk;
            this.capturePanel.Controls.Add(this.hintLabel);
            this.capturePanel.Controls.Add(this.photoTitleLabel);
            this.capturePanel.Controls.Add(this.settingsGroup);
            this.capturePanel.Controls.Add(this.photoBox);
            this.capturePanel.Controls.Add(this.videoPlayer);
            this.capturePanel.Location = new System.Drawing.Point(489, 78);
            this.capturePanel.Name = "capturePanel";
            this.capturePanel.Size = new System.Drawing.Size(335, 451);
            this.capturePanel.TabIndex = 0;
            // 
            // photoTitleLabel
            // 
            this.photoTitleLabel.AutoSize = true;
            this.photoTitleLabel.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.photoTitleLabel.Location = new System.Drawing.Point(125, 7);
            this.photoTitleLabel.Name = "photoTitleLabel";
            this.photoTitleLabel.Size = new System.Drawing.Size(80, 18);
            this.photoTitleLabel.TabIndex = 20;
            this.photoTitleLabel.Text = "学生照片";
            // 
            // settingsGroup
            // 
            this.settingsGroup.BackColor = System.Drawing.Color.AliceBlue;
            this.settingsGroup.Controls.Add(this.resolutionLabel);
            this.settingsGroup.Controls.Add(this.resolutionComboBox);
            this.settingsGroup.Controls.Add(this.cameraComboBox);
            this.settingsGroup.Controls.Add(this.cameraLabel);
            this.settingsGroup.Controls.Add(this.startButton);
            this.settingsGroup.Controls.Add(this.compareButton);
            this.settingsGroup.Controls.Add(this.sizeTrackBar);
            this.settingsGroup.Controls.Add(this.sizeLabel);
            this.settingsGroup.Controls.Add(this.dpiPanel);
            this.settingsGroup.Location = new System.Drawing.Point(0, 292);
            this.settingsGroup.Name = "settingsGroup";
            this.settingsGroup.Size = new System.Drawing.Size(329, 156);
            this.settingsGroup.TabIndex = 19;
            this.settingsGroup.TabStop = false;
            // 
            // resolutionLabel
            // 
            this.resolutionLabel.AutoSize = true;
            this.resolutionLabel.Location = new System.Drawing.Point(13, 69);
            this.resolutionLabel.Name = "resolutionLabel";
            this.resolutionLabel.Size = new System.Drawing.Size(89, 12);
            this.resolutionLabel.TabIndex = 20;
            this.resolutionLabel.Text = "摄像头分辨率：";
            // 
            // resolutionComboBox
            // 
            this.resolutionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.resolutionComboBox.FormattingEnabled = true;
            this.resolutionComboBox.Location = new System.Drawing.Point(105, 65);
            this.resolutionComboBox.Name = "resolutionComboBox";
            this.resolutionComboBox.Size = new System.Drawing.Size(92, 20);
            this.resolutionComboBox.TabIndex = 19;
            this.resolutionComboBox.SelectedIndexChanged += new System.EventHandler(this.resolutionComboBox_SelectedIndexChanged);
            // 
            // cameraComboBox
            // 
            this.cameraComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cameraComboBox.FormattingEnabled = true;
            this.cameraComboBox.Location = new System.Drawing.Point(104, 24);
            this.cameraComboBox.Name = "cameraComboBox";
            this.cameraComboBox.Size = new System.Drawing.Size(92, 20);
            this.cameraComboBox.TabIndex = 16;
            this.cameraComboBox.SelectedIndexChanged += new System.EventHandler(this.cameraComboBox_SelectedIndexChanged);
            // 
            // cameraLabel
            // 
            this.cameraLabel.AutoSize = true;
            this.cameraLabel.Location = new System.Drawing.Point(15, 28);
            this.cameraLabel.Name = "cameraLabel";
            this.cameraLabel.Size = new System.Drawing.Size(77, 12);
            this.cameraLabel.TabIndex = 18;
            this.cameraLabel.Text = "视频采集源：";
            // 
            // compareButton
            // 
            this.compareButton.Enabled = false;
            this.compareButton.Location = new System.Drawing.Point(216, 23);
            this.compareButton.Name = "compareButton";
            this.compareButton.Size = new System.Drawing.Size(85, 23);
            this.compareButton.TabIndex = 7;
            this.compareButton.Text = "人证比对";
            this.compareButton.UseVisualStyleBackColor = true;
            this.compareButton.Click += new System.EventHandler(this.compareButton_Click);
            // 
            // sizeTrackBar
            // 
            this.sizeTrackBar.Location = new System.Drawing.Point(96, 103);
            this.sizeTrackBar.Maximum = 15;
            this.sizeTrackBar.Minimum = 5;
            this.sizeTrackBar.Name = "sizeTrackBar";
            this.sizeTrackBar.Size = new System.Drawing.Size(214, 45);
            this.sizeTrackBar.TabIndex = 8;
            this.sizeTrackBar.Value = 5;
            this.sizeTrackBar.Scroll += new System.EventHandler(this.sizeTrackBar_Scroll);
            // 
            // sizeLabel
            // 
            this.sizeLabel.AutoSize = true;
            this.sizeLabel.Location = new System.Drawing.Point(15, 106);
            this.sizeLabel.Name = "sizeLabel";
            this.sizeLabel.Size = new System.Drawing.Size(71, 12);
            this.sizeLabel.TabIndex = 9;
            this.sizeLabel.Text = "调整大小";
            // 
            // dpiPanel
            // 
            this.dpiPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dpiPanel.Controls.Add(this.dpiLabel);
            this.dpiPanel.Controls.Add(this.dpi508RadioButton);
            this.dpiPanel.Controls.Add(this.dpi254RadioButton);
            this.dpiPanel.Location = new System.Drawing.Point(33, 179);
            this.dpiPanel.Name = "dpiPanel";
            this.dpiPanel.Size = new System.Drawing.Size(287, 23);
            this.dpiPanel.TabIndex = 13;
            this.dpiPanel.Visible = false;
            // 
            // dpiLabel
            // 
            this.dpiLabel.AutoSize = true;
            this.dpiLabel.Location = new System.Drawing.Point(31, 6);
            this.dpiLabel.Name = "dpiLabel";
            this.dpiLabel.Size = new System.Drawing.Size(77, 12);
            this.dpiLabel.TabIndex = 10;
            this.dpiLabel.Text = "分辨率：>=";
            // 
            // dpi508RadioButton
            // 
            this.dpi508RadioButton.AutoSize = true;
            this.dpi508RadioButton.Enabled = false;
            this.dpi508RadioButton.Location = new System.Drawing.Point(201, 4);
            this.dpi508RadioButton.Name = "dpi508RadioButton";
            this.dpi508RadioButton.Size = new System.Drawing.Size(65, 16);
            this.dpi508RadioButton.TabIndex = 12;
            this.dpi508RadioButton.Text = "508dpi";
            this.dpi508RadioButton.UseVisualStyleBackColor = true;
            // 
            // dpi254RadioButton
            // 
            this.dpi254RadioButton.AutoSize = true;
            this.dpi254RadioButton.Checked = true;
            this.dpi254RadioButton.Enabled = false;
            this.dpi254RadioButton.Location = new System.Drawing.Point(122, 4);
            this.dpi254RadioButton.Name = "dpi254RadioButton";
            this.dpi254RadioButton.Size = new System.Drawing.Size(65, 16);
            this.dpi254RadioButton.TabIndex = 11;
            this.dpi254RadioButton.TabStop = true;
            this.dpi254RadioButton.Text = "254dpi";
            this.dpi254RadioButton.UseVisualStyleBackColor = true;
            this.dpi254RadioButton.CheckedChanged += new System.EventHandler(this.dpi254RadioButton_CheckedChanged);
            // 
            // videoPlayer
            // 
            this.videoPlayer.Location = new System.Drawing.Point(8, 37);
            this.videoPlayer.Name = "videoPlayer";
            this.videoPlayer.Size = new System.Drawing.Size(320, 240);
            this.videoPlayer.TabIndex = 17;
            this.videoPlayer.Text = "视频";
            this.videoPlayer.VideoSource = null;
            // 
            // photoOpenDialog
            // 
            this.photoOpenDialog.Filter = "照片（*.jpg）|*.jpg";
            this.photoOpenDialog.Title = "请双击打开需预览照片的学生目录";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(824, 541);
            this.Controls.Add(this.capturePanel);
            this.Controls.Add(this.listPanel);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.mainMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.mainMenu;
            this.MaximumSize = new System.Drawing.Size(840, 720);
            this.MinimumSize = new System.Drawing.Size(840, 580);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "学生照片采集";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.photoBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.studentGrid)).EndInit();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.contactPanel.ResumeLayout(false);
            this.contactPanel.PerformLayout();
            this.listPanel.ResumeLayout(false);
            this.listPanel.PerformLayout();
            this.capturePanel.ResumeLayout(false);
            this.capturePanel.PerformLayout();
            this.settingsGroup.ResumeLayout(false);
            this.settingsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sizeTrackBar)).EndInit();
            this.dpiPanel.ResumeLayout(false);
            this.dpiPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button startButton;
        private SaveFileDialog saveVideoDialog;
        private PictureBox photoBox;
        private DataGridView studentGrid;
        private OpenFileDialog rosterOpenDialog;
        private MenuStrip mainMenu;
        private ToolStripMenuItem importMenuItem;
        private ToolStripMenuItem licenseMenuItem;
        private Panel topPanel;
        private Panel listPanel;
        private Panel capturePanel;
        private Button nextButton;
        private Button previousButton;
        private TextBox searchTextBox;
        private Label searchLabel;
        private Label listTipLabel;
        private Button compareButton;
        private OpenFileDialog photoOpenDialog;
        private TrackBar sizeTrackBar;
        private Label sizeLabel;
        private Label countLabel;
        private RadioButton dpi508RadioButton;
        private RadioButton dpi254RadioButton;
        private Label dpiLabel;
        private Panel dpiPanel;
        private ToolStripMenuItem openFolderMenuItem;
        private Panel contactPanel;
        private Label contactLabel;
        private Label hintLabel;
        private ComboBox cameraComboBox;
        private AForge.Controls.VideoSourcePlayer videoPlayer;
        private Button captureButton;
        private GroupBox settingsGroup;
        private Label cameraLabel;
        private Label photoTitleLabel;
        private ToolStripMenuItem helpMenuItem;
        private ComboBox resolutionComboBox;
        private Label resolutionLabel;
        private RichTextBox statusTextBox;
    }
}
