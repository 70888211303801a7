namespace DriverRemover
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxDrives = new System.Windows.Forms.GroupBox();
            this.buttonSetDrive = new System.Windows.Forms.Button();
            this.comboBoxDrive = new System.Windows.Forms.ComboBox();
            this.groupBoxDriver = new System.Windows.Forms.GroupBox();
            this.groupBoxDriverControl = new System.Windows.Forms.GroupBox();
            this.buttonDriverRemove = new System.Windows.Forms.Button();
            this.buttonDriverListReload = new System.Windows.Forms.Button();
            this.listViewDriver = new System.Windows.Forms.ListView();
            this.columnHeaderPublicName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderProviderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderClassName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDateTime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderVersion = new System.Windows.Forms.ColumnHeader();
            this.linkLabelTwitter = new System.Windows.Forms.LinkLabel();
            this.panelButton = new System.Windows.Forms.Panel();
            this.groupBoxDrives.SuspendLayout();
            this.groupBoxDriver.SuspendLayout();
            this.groupBoxDriverControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxDrives
            // 
            this.groupBoxDrives.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDrives.Controls.Add(this.buttonSetDrive);
            this.groupBoxDrives.Controls.Add(this.panelButton);
            this.groupBoxDrives.Controls.Add(this.comboBoxDrive);
            this.groupBoxDrives.Location = new System.Drawing.Point(13, 13);
            this.groupBoxDrives.Name = "groupBoxDrives";
            this.groupBoxDrives.Size = new System.Drawing.Size(477, 53);
            this.groupBoxDrives.TabIndex = 0;
            this.groupBoxDrives.TabStop = false;
            this.groupBoxDrives.Text = "対象ドライブの指定";
            // 
            // buttonSetDrive
            // 
            this.buttonSetDrive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSetDrive.Location = new System.Drawing.Point(358, 20);
            this.buttonSetDrive.Name = "buttonSetDrive";
            this.buttonSetDrive.Size = new System.Drawing.Size(106, 23);
            this.buttonSetDrive.TabIndex = 1;
            this.buttonSetDrive.Text = "ドライバを読み込む";
            this.buttonSetDrive.UseVisualStyleBackColor = true;
            this.buttonSetDrive.Click += new System.EventHandler(this.buttonSetDrive_Click);
            // 
            // comboBoxDrive
            // 
            this.comboBoxDrive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDrive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDrive.FormattingEnabled = true;
            this.comboBoxDrive.Location = new System.Drawing.Point(12, 22);
            this.comboBoxDrive.Name = "comboBoxDrive";
            this.comboBoxDrive.Size = new System.Drawing.Size(340, 20);
            this.comboBoxDrive.TabIndex = 0;
            this.comboBoxDrive.SelectedIndexChanged += new System.EventHandler(this.comboBoxDrive_SelectedIndexChanged);
            // 
            // groupBoxDriver
            // 
            this.groupBoxDriver.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDriver.Controls.Add(this.groupBoxDriverControl);
            this.groupBoxDriver.Controls.Add(this.listViewDriver);
            this.groupBoxDriver.Location = new System.Drawing.Point(13, 73);
            this.groupBoxDriver.Name = "groupBoxDriver";
            this.groupBoxDriver.Size = new System.Drawing.Size(477, 208);
            this.groupBoxDriver.TabIndex = 1;
            this.groupBoxDriver.TabStop = false;
            this.groupBoxDriver.Text = "インストールされているドライバ";
            // 
            // groupBoxDriverControl
            // 
            this.groupBoxDriverControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDriverControl.Controls.Add(this.buttonDriverRemove);
            this.groupBoxDriverControl.Controls.Add(this.buttonDriverListReload);
            this.groupBoxDriverControl.Location = new System.Drawing.Point(12, 151);
            this.groupBoxDriverControl.Name = "groupBoxDriverControl";
            this.groupBoxDriverControl.Size = new System.Drawing.Size(452, 51);
            this.groupBoxDriverControl.TabIndex = 1;
            this.groupBoxDriverControl.TabStop = false;
            this.groupBoxDriverControl.Text = "操作";
            // 
            // buttonDriverRemove
            // 
            this.buttonDriverRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDriverRemove.Location = new System.Drawing.Point(310, 18);
            this.buttonDriverRemove.Name = "buttonDriverRemove";
            this.buttonDriverRemove.Size = new System.Drawing.Size(136, 23);
            this.buttonDriverRemove.TabIndex = 1;
            this.buttonDriverRemove.Text = "選択したドライバを削除";
            this.buttonDriverRemove.UseVisualStyleBackColor = true;
            this.buttonDriverRemove.Click += new System.EventHandler(this.buttonDriverRemove_Click);
            // 
            // buttonDriverListReload
            // 
            this.buttonDriverListReload.Location = new System.Drawing.Point(6, 18);
            this.buttonDriverListReload.Name = "buttonDriverListReload";
            this.buttonDriverListReload.Size = new System.Drawing.Size(98, 23);
            this.buttonDriverListReload.TabIndex = 0;
            this.buttonDriverListReload.Text = "一覧を更新";
            this.buttonDriverListReload.UseVisualStyleBackColor = true;
            this.buttonDriverListReload.Click += new System.EventHandler(this.buttonDriverListReload_Click);
            // 
            // listViewDriver
            // 
            this.listViewDriver.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewDriver.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderPublicName,
            this.columnHeaderFileName,
            this.columnHeaderProviderName,
            this.columnHeaderClassName,
            this.columnHeaderDateTime,
            this.columnHeaderVersion});
            this.listViewDriver.FullRowSelect = true;
            this.listViewDriver.GridLines = true;
            this.listViewDriver.HideSelection = false;
            this.listViewDriver.Location = new System.Drawing.Point(12, 19);
            this.listViewDriver.Name = "listViewDriver";
            this.listViewDriver.ShowItemToolTips = true;
            this.listViewDriver.Size = new System.Drawing.Size(452, 126);
            this.listViewDriver.TabIndex = 0;
            this.listViewDriver.UseCompatibleStateImageBehavior = false;
            this.listViewDriver.View = System.Windows.Forms.View.Details;
            this.listViewDriver.SelectedIndexChanged += new System.EventHandler(this.listViewDriver_SelectedIndexChanged);
            // 
            // columnHeaderPublicName
            // 
            this.columnHeaderPublicName.Text = "公開名";
            this.columnHeaderPublicName.Width = 0;
            // 
            // columnHeaderFileName
            // 
            this.columnHeaderFileName.Text = "ファイル名";
            this.columnHeaderFileName.Width = 85;
            // 
            // columnHeaderProviderName
            // 
            this.columnHeaderProviderName.Text = "プロバイダ名";
            this.columnHeaderProviderName.Width = 110;
            // 
            // columnHeaderClassName
            // 
            this.columnHeaderClassName.Text = "クラス名";
            this.columnHeaderClassName.Width = 70;
            // 
            // columnHeaderDateTime
            // 
            this.columnHeaderDateTime.Text = "日付";
            this.columnHeaderDateTime.Width = 85;
            // 
            // columnHeaderVersion
            // 
            this.columnHeaderVersion.Text = "バージョン";
            this.columnHeaderVersion.Width = 80;
            // 
            // linkLabelTwitter
            // 
            this.linkLabelTwitter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelTwitter.AutoSize = true;
            this.linkLabelTwitter.Location = new System.Drawing.Point(298, 288);
            this.linkLabelTwitter.Name = "linkLabelTwitter";
            this.linkLabelTwitter.Size = new System.Drawing.Size(192, 12);
            this.linkLabelTwitter.TabIndex = 2;
            this.linkLabelTwitter.TabStop = true;
            this.linkLabelTwitter.Text = "Produced by Example Author (@renretor)";
            this.linkLabelTwitter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTwitter_LinkClicked);
            // 
            // panelButton
            // 
            this.panelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.panelButton.Location = new System.Drawing.Point(355, 16);
            this.panelButton.Name = "panelButton";
            this.panelButton.Size = new System.Drawing.Size(113, 30);
            this.panelButton.TabIndex = 2;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 309);
            this.Controls.Add(this.linkLabelTwitter);
            this.Controls.Add(this.groupBoxDriver);
            this.Controls.Add(this.groupBoxDrives);
            this.Name = "FormMain";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Driver Remover";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.groupBoxDrives.ResumeLayout(false);
            this.groupBoxDriver.ResumeLayout(false);
            this.groupBoxDriverControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBoxDrives;
        private System.Windows.Forms.Button buttonSetDrive;
        private System.Windows.Forms.ComboBox comboBoxDrive;
        private System.Windows.Forms.GroupBox groupBoxDriver;
        private System.Windows.Forms.GroupBox groupBoxDriverControl;
        private System.Windows.Forms.Button buttonDriverRemove;
        private System.Windows.Forms.Button buttonDriverListReload;
        private System.Windows.Forms.ListView listViewDriver;
        private System.Windows.Forms.ColumnHeader columnHeaderFileName;
        private System.Windows.Forms.ColumnHeader columnHeaderProviderName;
        private System.Windows.Forms.ColumnHeader columnHeaderClassName;
        private System.Windows.Forms.ColumnHeader columnHeaderDateTime;
        private System.Windows.Forms.ColumnHeader columnHeaderVersion;
        private System.Windows.Forms.ColumnHeader columnHeaderPublicName;
        private System.Windows.Forms.LinkLabel linkLabelTwitter;
        private System.Windows.Forms.Panel panelButton;
    }
}
