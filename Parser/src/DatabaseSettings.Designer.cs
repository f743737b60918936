namespace Parser
{
    partial class DatabaseSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseSettings));
            this.label1 = new System.Windows.Forms.Label();
            this.msAccessConnectDatabaseButton = new System.Windows.Forms.Button();
            this.msAccessBrowseTextBox = new System.Windows.Forms.TextBox();
            this.msAccessBrowseButton = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.MsAccessTab = new System.Windows.Forms.TabPage();
            this.MySqlTab = new System.Windows.Forms.TabPage();
            this.mySqlSelectButton = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.mySQLServerTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.mySQLPasswordTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.mySQLPortTextBox = new System.Windows.Forms.TextBox();
            this.mySQLDatabaseNameTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mySQLUsernameTextBox = new System.Windows.Forms.TextBox();
            this.tabControl.SuspendLayout();
            this.MsAccessTab.SuspendLayout();
            this.MySqlTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(213, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Please Select Database File";
            // 
            // msAccessConnectDatabaseButton
            // 
            this.msAccessConnectDatabaseButton.Location = new System.Drawing.Point(242, 209);
            this.msAccessConnectDatabaseButton.Name = "msAccessConnectDatabaseButton";
            this.msAccessConnectDatabaseButton.Size = new System.Drawing.Size(75, 23);
            this.msAccessConnectDatabaseButton.TabIndex = 10;
            this.msAccessConnectDatabaseButton.Text = "Select";
            this.msAccessConnectDatabaseButton.UseVisualStyleBackColor = true;
            this.msAccessConnectDatabaseButton.Click += new System.EventHandler(this.msAccessConnectDatabaseButton_Click);
            // 
            // msAccessBrowseTextBox
            // 
            this.msAccessBrowseTextBox.Location = new System.Drawing.Point(73, 149);
            this.msAccessBrowseTextBox.Name = "msAccessBrowseTextBox";
            this.msAccessBrowseTextBox.Size = new System.Drawing.Size(380, 20);
            this.msAccessBrowseTextBox.TabIndex = 11;
            // 
            // msAccessBrowseButton
            // 
            this.msAccessBrowseButton.Location = new System.Drawing.Point(490, 146);
            this.msAccessBrowseButton.Name = "msAccessBrowseButton";
            this.msAccessBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.msAccessBrowseButton.TabIndex = 12;
            this.msAccessBrowseButton.Text = "Browse";
            this.msAccessBrowseButton.UseVisualStyleBackColor = true;
            this.msAccessBrowseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.MsAccessTab);
            this.tabControl.Controls.Add(this.MySqlTab);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(858, 551);
            this.tabControl.TabIndex = 19;
            // 
            // MsAccessTab
            // 
            this.MsAccessTab.Controls.Add(this.label1);
            this.MsAccessTab.Controls.Add(this.msAccessConnectDatabaseButton);
            this.MsAccessTab.Controls.Add(this.msAccessBrowseTextBox);
            this.MsAccessTab.Controls.Add(this.msAccessBrowseButton);
            this.MsAccessTab.Location = new System.Drawing.Point(4, 22);
            this.MsAccessTab.Name = "MsAccessTab";
            this.MsAccessTab.Padding = new System.Windows.Forms.Padding(3);
            this.MsAccessTab.Size = new System.Drawing.Size(850, 525);
            this.MsAccessTab.TabIndex = 0;
            this.MsAccessTab.Text = "Ms Access";
            this.MsAccessTab.UseVisualStyleBackColor = true;
            // 
            // MySqlTab
            // 
            this.MySqlTab.Controls.Add(this.mySqlSelectButton);
            this.MySqlTab.Controls.Add(this.label6);
            this.MySqlTab.Controls.Add(this.mySQLServerTextBox);
            this.MySqlTab.Controls.Add(this.label5);
            this.MySqlTab.Controls.Add(this.mySQLPasswordTextBox);
            this.MySqlTab.Controls.Add(this.label4);
            this.MySqlTab.Controls.Add(this.mySQLPortTextBox);
            this.MySqlTab.Controls.Add(this.mySQLDatabaseNameTextBox);
            this.MySqlTab.Controls.Add(this.label3);
            this.MySqlTab.Controls.Add(this.label2);
            this.MySqlTab.Controls.Add(this.mySQLUsernameTextBox);
            this.MySqlTab.Location = new System.Drawing.Point(4, 22);
            this.MySqlTab.Name = "MySqlTab";
            this.MySqlTab.Padding = new System.Windows.Forms.Padding(3);
            this.MySqlTab.Size = new System.Drawing.Size(850, 525);
            this.MySqlTab.TabIndex = 1;
            this.MySqlTab.Text = "MySql";
            this.MySqlTab.UseVisualStyleBackColor = true;
            // 
            // mySqlSelectButton
            // 
            this.mySqlSelectButton.Location = new System.Drawing.Point(267, 242);
            this.mySqlSelectButton.Name = "mySqlSelectButton";
            this.mySqlSelectButton.Size = new System.Drawing.Size(75, 23);
            this.mySqlSelectButton.TabIndex = 5;
            this.mySqlSelectButton.Text = "Select";
            this.mySqlSelectButton.UseVisualStyleBackColor = true;
            this.mySqlSelectButton.Click += new System.EventHandler(this.mySqlSelectButton_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(248, 104);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "DatabaseName:";
            // 
            // mySQLServerTextBox
            // 
            this.mySQLServerTextBox.Location = new System.Drawing.Point(413, 49);
            this.mySQLServerTextBox.Name = "mySQLServerTextBox";
            this.mySQLServerTextBox.Size = new System.Drawing.Size(100, 20);
            this.mySQLServerTextBox.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(429, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Server:";
            // 
            // mySQLPasswordTextBox
            // 
            this.mySQLPasswordTextBox.Location = new System.Drawing.Point(242, 49);
            this.mySQLPasswordTextBox.Name = "mySQLPasswordTextBox";
            this.mySQLPasswordTextBox.Size = new System.Drawing.Size(100, 20);
            this.mySQLPasswordTextBox.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(111, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Port:";
            // 
            // mySQLPortTextBox
            // 
            this.mySQLPortTextBox.Location = new System.Drawing.Point(77, 133);
            this.mySQLPortTextBox.Name = "mySQLPortTextBox";
            this.mySQLPortTextBox.Size = new System.Drawing.Size(100, 20);
            this.mySQLPortTextBox.TabIndex = 3;
            // 
            // mySQLDatabaseNameTextBox
            // 
            this.mySQLDatabaseNameTextBox.Location = new System.Drawing.Point(242, 133);
            this.mySQLDatabaseNameTextBox.Name = "mySQLDatabaseNameTextBox";
            this.mySQLDatabaseNameTextBox.Size = new System.Drawing.Size(100, 20);
            this.mySQLDatabaseNameTextBox.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(257, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Password:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(99, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Username:";
            // 
            // mySQLUsernameTextBox
            // 
            this.mySQLUsernameTextBox.Location = new System.Drawing.Point(77, 49);
            this.mySQLUsernameTextBox.Name = "mySQLUsernameTextBox";
            this.mySQLUsernameTextBox.Size = new System.Drawing.Size(100, 20);
            this.mySQLUsernameTextBox.TabIndex = 0;
            // 
            // DatabaseSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(858, 551);
            this.Controls.Add(this.tabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DatabaseSettings";
            this.Text = "DatabaseSettings";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DatabaseSettings_FormClosed);
            this.tabControl.ResumeLayout(false);
            this.MsAccessTab.ResumeLayout(false);
            this.MsAccessTab.PerformLayout();
            this.MySqlTab.ResumeLayout(false);
            this.MySqlTab.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button msAccessConnectDatabaseButton;
        private System.Windows.Forms.TextBox msAccessBrowseTextBox;
        private System.Windows.Forms.Button msAccessBrowseButton;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage MsAccessTab;
        private System.Windows.Forms.TabPage MySqlTab;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox mySQLPortTextBox;
        private System.Windows.Forms.TextBox mySQLDatabaseNameTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox mySQLUsernameTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox mySQLServerTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox mySQLPasswordTextBox;
        private System.Windows.Forms.Button mySqlSelectButton;
    }
}
