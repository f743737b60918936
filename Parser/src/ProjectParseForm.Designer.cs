using System.Windows.Forms;

namespace Parser
{
    public partial class ProjectParseForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button parseButton;
        private System.Windows.Forms.TextBox filePathBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button browsePrompt;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.BackgroundWorker runParse;
        private System.Windows.Forms.Label currentlyParsedLabel;
        private System.Windows.Forms.Label remainingParsedLabel;
        private System.Windows.Forms.Label estimatedLabel;
        private System.Windows.Forms.Timer estimatedRemainingCounter;
        private System.Windows.Forms.MainMenu mainMenu1;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectParseForm));
            this.parseButton = new System.Windows.Forms.Button();
            this.filePathBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.browsePrompt = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.runParse = new System.ComponentModel.BackgroundWorker();
            this.currentlyParsedLabel = new System.Windows.Forms.Label();
            this.remainingParsedLabel = new System.Windows.Forms.Label();
            this.estimatedLabel = new System.Windows.Forms.Label();
            this.estimatedRemainingCounter = new System.Windows.Forms.Timer(this.components);
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.horizontalLine = new System.Windows.Forms.Label();
            this.projectNameTextBox = new System.Windows.Forms.TextBox();
            this.versionTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.descriptionTextBox = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // parseButton
            // 
            this.parseButton.Location = new System.Drawing.Point(314, 376);
            this.parseButton.Name = "parseButton";
            this.parseButton.Size = new System.Drawing.Size(164, 23);
            this.parseButton.TabIndex = 0;
            this.parseButton.Text = "Parse";
            this.parseButton.UseVisualStyleBackColor = true;
            this.parseButton.Click += new System.EventHandler(this.parseButton_Click);
            // 
            // filePathBox
            // 
            this.filePathBox.AllowDrop = true;
            this.filePathBox.Location = new System.Drawing.Point(277, 339);
            this.filePathBox.Name = "filePathBox";
            this.filePathBox.Size = new System.Drawing.Size(235, 20);
            this.filePathBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(341, 301);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Please select a file to Parse";
            // 
            // browsePrompt
            // 
            this.browsePrompt.Location = new System.Drawing.Point(536, 336);
            this.browsePrompt.Name = "browsePrompt";
            this.browsePrompt.Size = new System.Drawing.Size(75, 23);
            this.browsePrompt.TabIndex = 3;
            this.browsePrompt.Text = "Browse";
            this.browsePrompt.UseVisualStyleBackColor = true;
            this.browsePrompt.Click += new System.EventHandler(this.browsePrompt_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.SystemColors.ControlText;
            this.progressBar1.Location = new System.Drawing.Point(211, 446);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(420, 23);
            this.progressBar1.TabIndex = 7;
            // 
            // runParse
            // 
            this.runParse.DoWork += new System.ComponentModel.DoWorkEventHandler(this.runParse_DoWork);
            this.runParse.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.runParse_RunWorkerCompleted);
            // 
            // currentlyParsedLabel
            // 
            this.currentlyParsedLabel.AutoSize = true;
            this.currentlyParsedLabel.Location = new System.Drawing.Point(311, 495);
            this.currentlyParsedLabel.Name = "currentlyParsedLabel";
            this.currentlyParsedLabel.Size = new System.Drawing.Size(0, 13);
            this.currentlyParsedLabel.TabIndex = 8;
            // 
            // remainingParsedLabel
            // 
            this.remainingParsedLabel.AutoSize = true;
            this.remainingParsedLabel.Location = new System.Drawing.Point(311, 421);
            this.remainingParsedLabel.Name = "remainingParsedLabel";
            this.remainingParsedLabel.Size = new System.Drawing.Size(0, 13);
            this.remainingParsedLabel.TabIndex = 9;
            // 
            // estimatedLabel
            // 
            this.estimatedLabel.AutoSize = true;
            this.estimatedLabel.Location = new System.Drawing.Point(247, 552);
            this.estimatedLabel.Name = "estimatedLabel";
            this.estimatedLabel.Size = new System.Drawing.Size(74, 13);
            this.estimatedLabel.TabIndex = 10;
            this.estimatedLabel.Text = "Estimated Left";
            // 
            // estimatedRemainingCounter
            // 
            this.estimatedRemainingCounter.Tick += new System.EventHandler(this.tick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(204, 132);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Project Name:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(204, 172);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Version:";
            // 
            // horizontalLine
            // 
            this.horizontalLine.AutoSize = true;
            this.horizontalLine.Location = new System.Drawing.Point(194, 271);
            this.horizontalLine.Name = "horizontalLine";
            this.horizontalLine.Size = new System.Drawing.Size(484, 13);
            this.horizontalLine.TabIndex = 16;
            this.horizontalLine.Text = "---------------------------------------------------------------------------------------------------------------------------------------------------------------";
            // 
            // projectNameTextBox
            // 
            this.projectNameTextBox.Location = new System.Drawing.Point(335, 129);
            this.projectNameTextBox.Name = "projectNameTextBox";
            this.projectNameTextBox.Size = new System.Drawing.Size(276, 20);
            this.projectNameTextBox.TabIndex = 17;
            // 
            // versionTextBox
            // 
            this.versionTextBox.Location = new System.Drawing.Point(335, 169);
            this.versionTextBox.Name = "versionTextBox";
            this.versionTextBox.Size = new System.Drawing.Size(276, 20);
            this.versionTextBox.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(204, 232);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Description";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Location = new System.Drawing.Point(335, 217);
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(276, 40);
            this.descriptionTextBox.TabIndex = 19;
            this.descriptionTextBox.Text = "";
            // 
            // ProjectParseForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(826, 594);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.descriptionTextBox);
            this.Controls.Add(this.versionTextBox);
            this.Controls.Add(this.projectNameTextBox);
            this.Controls.Add(this.horizontalLine);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.estimatedLabel);
            this.Controls.Add(this.remainingParsedLabel);
            this.Controls.Add(this.currentlyParsedLabel);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.browsePrompt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.filePathBox);
            this.Controls.Add(this.parseButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "ProjectParseForm";
            this.Text = "Create Project";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Label label3;
        private Label label4;
        private Label horizontalLine;
        private TextBox projectNameTextBox;
        private TextBox versionTextBox;
        private RichTextBox descriptionTextBox;
        private Label label2;
    }
}
