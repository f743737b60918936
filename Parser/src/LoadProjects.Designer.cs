namespace Parser
{
    partial class LoadProjects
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadProjects));
            this.projectNameCombobox = new System.Windows.Forms.ComboBox();
            this.projectVersionCombobox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.typeCheckBoxes = new System.Windows.Forms.CheckedListBox();
            this.displayTextBox = new System.Windows.Forms.RichTextBox();
            this.loadProjectsButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.projectVersionLabel = new System.Windows.Forms.Label();
            this.projectNameLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.projectIdLabel = new System.Windows.Forms.Label();
            this.deleteProjectButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // projectNameCombobox
            // 
            this.projectNameCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.projectNameCombobox.FormattingEnabled = true;
            this.projectNameCombobox.Location = new System.Drawing.Point(28, 56);
            this.projectNameCombobox.Name = "projectNameCombobox";
            this.projectNameCombobox.Size = new System.Drawing.Size(121, 21);
            this.projectNameCombobox.TabIndex = 0;
            this.projectNameCombobox.SelectedIndexChanged += new System.EventHandler(this.projectNameCombobox_SelectedIndexChanged);
            // 
            // projectVersionCombobox
            // 
            this.projectVersionCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.projectVersionCombobox.FormattingEnabled = true;
            this.projectVersionCombobox.Location = new System.Drawing.Point(215, 56);
            this.projectVersionCombobox.Name = "projectVersionCombobox";
            this.projectVersionCombobox.Size = new System.Drawing.Size(121, 21);
            this.projectVersionCombobox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(67, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(254, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Version:";
            // 
            // typeCheckBoxes
            // 
            this.typeCheckBoxes.CheckOnClick = true;
            this.typeCheckBoxes.Enabled = false;
            this.typeCheckBoxes.FormattingEnabled = true;
            this.typeCheckBoxes.Items.AddRange(new object[] {
            "Assembly",
            "Class",
            "Delegate",
            "Enum",
            "Event",
            "Field",
            "Interface",
            "Method",
            "Namespace",
            "Property",
            "Struct"});
            this.typeCheckBoxes.Location = new System.Drawing.Point(449, 23);
            this.typeCheckBoxes.Name = "typeCheckBoxes";
            this.typeCheckBoxes.Size = new System.Drawing.Size(120, 184);
            this.typeCheckBoxes.TabIndex = 4;
            this.typeCheckBoxes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.typeCheckBoxes_ItemCheck);
            // 
            // displayTextBox
            // 
            this.displayTextBox.Location = new System.Drawing.Point(28, 161);
            this.displayTextBox.Name = "displayTextBox";
            this.displayTextBox.Size = new System.Drawing.Size(359, 334);
            this.displayTextBox.TabIndex = 5;
            this.displayTextBox.Text = "";
            // 
            // loadProjectsButton
            // 
            this.loadProjectsButton.Location = new System.Drawing.Point(147, 112);
            this.loadProjectsButton.Name = "loadProjectsButton";
            this.loadProjectsButton.Size = new System.Drawing.Size(75, 23);
            this.loadProjectsButton.TabIndex = 6;
            this.loadProjectsButton.Text = "Load";
            this.loadProjectsButton.UseVisualStyleBackColor = true;
            this.loadProjectsButton.Click += new System.EventHandler(this.loadProjectsButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(489, 236);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Project Name:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(489, 268);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "ProjectVersion:";
            // 
            // projectVersionLabel
            // 
            this.projectVersionLabel.AutoSize = true;
            this.projectVersionLabel.Location = new System.Drawing.Point(578, 268);
            this.projectVersionLabel.Name = "projectVersionLabel";
            this.projectVersionLabel.Size = new System.Drawing.Size(27, 13);
            this.projectVersionLabel.TabIndex = 9;
            this.projectVersionLabel.Text = "N/A";
            // 
            // projectNameLabel
            // 
            this.projectNameLabel.AutoSize = true;
            this.projectNameLabel.Location = new System.Drawing.Point(578, 236);
            this.projectNameLabel.Name = "projectNameLabel";
            this.projectNameLabel.Size = new System.Drawing.Size(27, 13);
            this.projectNameLabel.TabIndex = 10;
            this.projectNameLabel.Text = "N/A";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(492, 299);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "Project ID:";
            // 
            // projectIdLabel
            // 
            this.projectIdLabel.AutoSize = true;
            this.projectIdLabel.Location = new System.Drawing.Point(578, 299);
            this.projectIdLabel.Name = "projectIdLabel";
            this.projectIdLabel.Size = new System.Drawing.Size(27, 13);
            this.projectIdLabel.TabIndex = 12;
            this.projectIdLabel.Text = "N/A";
            // 
            // deleteProjectButton
            // 
            this.deleteProjectButton.Location = new System.Drawing.Point(261, 112);
            this.deleteProjectButton.Name = "deleteProjectButton";
            this.deleteProjectButton.Size = new System.Drawing.Size(75, 23);
            this.deleteProjectButton.TabIndex = 13;
            this.deleteProjectButton.Text = "Delete";
            this.deleteProjectButton.UseVisualStyleBackColor = true;
            this.deleteProjectButton.Click += new System.EventHandler(this.deleteProjectButton_Click);
            // 
            // LoadProjects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(711, 524);
            this.Controls.Add(this.deleteProjectButton);
            this.Controls.Add(this.projectIdLabel);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.projectNameLabel);
            this.Controls.Add(this.projectVersionLabel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.loadProjectsButton);
            this.Controls.Add(this.displayTextBox);
            this.Controls.Add(this.typeCheckBoxes);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.projectVersionCombobox);
            this.Controls.Add(this.projectNameCombobox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LoadProjects";
            this.Text = "LoadProjects";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox projectNameCombobox;
        private System.Windows.Forms.ComboBox projectVersionCombobox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckedListBox typeCheckBoxes;
        private System.Windows.Forms.RichTextBox displayTextBox;
        private System.Windows.Forms.Button loadProjectsButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label projectVersionLabel;
        private System.Windows.Forms.Label projectNameLabel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label projectIdLabel;
        private System.Windows.Forms.Button deleteProjectButton;
    }
}
