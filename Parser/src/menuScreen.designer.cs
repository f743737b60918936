using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Parser
{

    partial class menuScreen : Form
    {
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem projectToolStripMenuItem;
        private ToolStripMenuItem createProjectToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem databaseSettingsToolStripMenuItem;
        private ToolStripMenuItem userSettingsToolStripMenuItem;
        private ToolStripMenuItem loginToolStripMenuItem;
        private ToolStripMenuItem registerToolStripMenuItem;
        private ToolStripMenuItem logoutToolStripMenuItem;
	private ToolStripMenuItem loadProjectToolStripMenuItem;
        private SplitContainer horizontalSplitContainer;
        private SplitContainer verticalSplitContainer;
        private FarsiLibrary.Win.FATabStrip tabControl;
        private TreeView projectsTreeView;
	    private RichTextBox logTextBox;
	    private ContextMenuStrip treeNodeVersionContextMenu;
	    private ToolStripMenuItem deleteToolStripMenuItem;
	    private ContextMenuStrip compareMenuStrip;
	    private ToolStripMenuItem compareToolStripMenuItem;
        private ToolStripMenuItem notEnabledToolStripMenuItem;

	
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Parser.menuScreen));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalSplitContainer = new System.Windows.Forms.SplitContainer();

            this.verticalSplitContainer = new System.Windows.Forms.SplitContainer();
            this.projectsTreeView = new System.Windows.Forms.TreeView();
            this.tabControl = new FarsiLibrary.Win.FATabStrip();
            this.logTextBox = new System.Windows.Forms.RichTextBox();
            this.treeNodeVersionContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
	        this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compareMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.compareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notEnabledToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalSplitContainer)).BeginInit();
            this.horizontalSplitContainer.Panel1.SuspendLayout();
            this.horizontalSplitContainer.Panel2.SuspendLayout();
            this.horizontalSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verticalSplitContainer)).BeginInit();
            this.verticalSplitContainer.Panel1.SuspendLayout();
            this.verticalSplitContainer.Panel2.SuspendLayout();
            this.verticalSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.treeNodeVersionContextMenu.SuspendLayout();
            this.compareMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			                                  	{
			                                  		this.fileToolStripMenuItem,
			                                  		this.settingsToolStripMenuItem,
			                                  		this.userSettingsToolStripMenuItem
			                                  	});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1119, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			                                                   	{
			                                                   		this.projectToolStripMenuItem,
			                                                   	});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // projectToolStripMenuItem
            // 
            this.projectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			                                                      	{
			                                                      		this.createProjectToolStripMenuItem,
                                                                        this.loadProjectToolStripMenuItem
			                                                      	});
            this.projectToolStripMenuItem.Image = global::Parser.Properties.Resources.powerpoint_k005_20111103114206_000012;
            this.projectToolStripMenuItem.Name = "projectToolStripMenuItem";
            this.projectToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.projectToolStripMenuItem.Text = "Project";
            // 
            // createProjectToolStripMenuItem
            // 
            this.createProjectToolStripMenuItem.Image = global::Parser.Properties.Resources._069596_blue_jelly_icon_alphanumeric_plus_sign_simple;
            this.createProjectToolStripMenuItem.Name = "createProjectToolStripMenuItem";
            this.createProjectToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.createProjectToolStripMenuItem.Text = "Create Project";
            this.createProjectToolStripMenuItem.Click += new System.EventHandler(this.createProjectToolStripMenuItemClick);
            // 
            // loadProjectToolStripMenuItem
            // 
            this.loadProjectToolStripMenuItem.Image = global::Parser.Properties.Resources.Double_J_Design_Super_Mono_3d_Load_upload_;
            this.loadProjectToolStripMenuItem.Name = "loadProjectToolStripMenuItem";
            this.loadProjectToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.loadProjectToolStripMenuItem.Text = "Load Project";
            this.loadProjectToolStripMenuItem.Click += new System.EventHandler(this.loadProjectToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			                                                   	{
			                                                   		this.databaseSettingsToolStripMenuItem,
			                                                   	});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // databaseSettingsToolStripMenuItem
            // 
            this.databaseSettingsToolStripMenuItem.Image = global::Parser.Properties.Resources.configuration;
    	    this.databaseSettingsToolStripMenuItem.Name = "databaseSettingsToolStripMenuItem";
 	        this.databaseSettingsToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
        	this.databaseSettingsToolStripMenuItem.Text = "Database Settings";
        	this.databaseSettingsToolStripMenuItem.Click += new System.EventHandler(this.databaseSettingsToolStripMenuItem_Click);
            // 
            // userSettingsToolStripMenuItem
            // 
            this.userSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			                                                   	{
			                                                   		this.loginToolStripMenuItem,
			                                                   		this.registerToolStripMenuItem,
                                                                    this.logoutToolStripMenuItem
			                                                   	});
            this.userSettingsToolStripMenuItem.Name = "userSettingsToolStripMenuItem";
            this.userSettingsToolStripMenuItem.Size = new System.Drawing.Size(97, 20);
            this.userSettingsToolStripMenuItem.Text = "User Settings";
            // 
            // loginToolStripMenuItem
            // 
            this.loginToolStripMenuItem.Image = global::Parser.Properties.Resources.Aha_Soft_Security_Secrecy;
            this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            this.loginToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.loginToolStripMenuItem.Text = "Login";
            this.loginToolStripMenuItem.Click += new System.EventHandler(this.loginToolStripMenuItem_Click);
            // 
            // registerToolStripMenuItem
            // 
            this.registerToolStripMenuItem.Image = global::Parser.Properties.Resources.add_user;
            this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
            this.registerToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.registerToolStripMenuItem.Text = "Register";
            this.registerToolStripMenuItem.Click += new System.EventHandler(this.registerToolStripMenuItem_Click);
            // 
            // logoutToolStripMenuItem
            // 
            this.logoutToolStripMenuItem.Image = global::Parser.Properties.Resources.Custom_Icon_Design_Pretty_Office_6_Logout;
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            this.logoutToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.logoutToolStripMenuItem.Text = "Logout";
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
            // 
            // horizontalSplitContainer
            // 
            this.horizontalSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.horizontalSplitContainer.Location = new System.Drawing.Point(0, 24);
            this.horizontalSplitContainer.Name = "horizontalSplitContainer";
            this.horizontalSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // horizontalSplitContainer.Panel1
            // 
            this.horizontalSplitContainer.Panel1.Controls.Add(this.verticalSplitContainer);
            // 
            // horizontalSplitContainer.Panel2
            // 
            this.horizontalSplitContainer.Panel2.Controls.Add(this.logTextBox);

            this.horizontalSplitContainer.Size = new System.Drawing.Size(1119, 638);
            this.horizontalSplitContainer.SplitterDistance = 572;
            this.horizontalSplitContainer.TabIndex = 1;
            // 
            // verticalSplitContainer
            // 
            this.verticalSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.verticalSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.verticalSplitContainer.Name = "verticalSplitContainer";
            // 
            // verticalSplitContainer.Panel1
            // 
            this.verticalSplitContainer.Panel1.Controls.Add(this.projectsTreeView);
            // 
            // verticalSplitContainer.Panel2
            // 
            this.verticalSplitContainer.Panel2.Controls.Add(this.tabControl);

            this.verticalSplitContainer.Size = new System.Drawing.Size(1119, 572);
            this.verticalSplitContainer.SplitterDistance = 222;
            this.verticalSplitContainer.TabIndex = 0;
            // 
            // projectsTreeView
            // 
            this.projectsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectsTreeView.Location = new System.Drawing.Point(0, 0);
            this.projectsTreeView.Name = "projectsTreeView";
            this.projectsTreeView.Size = new System.Drawing.Size(222, 572);
            this.projectsTreeView.TabIndex = 0;
            this.projectsTreeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.projectsTreeView_AfterExpand);
            this.projectsTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.projectsTreeView_NodeMouseClick);
            this.projectsTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.projectsTreeView_NodeMouseDoubleClick);
           
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(893, 572);
			this.tabControl.TabIndex = 0;
			this.tabControl.Text = "faTabStrip1";
            // 
            // logTextBox
            // 
            this.logTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logTextBox.Location = new System.Drawing.Point(0, 0);
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.Size = new System.Drawing.Size(1119, 62);
            this.logTextBox.TabIndex = 0;
            this.logTextBox.Text = "";
            //
            //contextMenuStrip = treeNodeVersionContextMenu
            //
            this.treeNodeVersionContextMenu.Items.AddRange
                (
                    new System.Windows.Forms.ToolStripItem[]{this.deleteToolStripMenuItem}
                );
            this.treeNodeVersionContextMenu.Name = "treeNodeVersionContextMenu";
            this.treeNodeVersionContextMenu.Size = new System.Drawing.Size(119, 26);

            // 
		    // deleteToolStripMenuItem
		    // 
		    this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
		    this.deleteToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
		    this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            //
            //contextMenuStrip = compareMenuStrip
            //
		    this.compareMenuStrip.Items.AddRange(
		                                    new System.Windows.Forms.ToolStripItem[]{ this.compareToolStripMenuItem});
		    this.compareToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]{this.notEnabledToolStripMenuItem});
            this.compareMenuStrip.Name = "compareMenuStrip";
            this.compareMenuStrip.Size = new System.Drawing.Size(131, 26);
            //
            //compareToolStripMenuItem
            //
            this.compareToolStripMenuItem.Name = "compareToolStripMenuItem";
            this.compareToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.compareToolStripMenuItem.Text = "Compare";
		    this.compareToolStripMenuItem.DropDownOpened += new System.EventHandler(this.compareToolStripMenuItem_DropDownOpened);
            //
            //notEnabledToolStripMenuItem
            //
		    this.notEnabledToolStripMenuItem.Enabled = false;
		    this.notEnabledToolStripMenuItem.Name = "notEnabledToolStripMenuItem";
		    this.notEnabledToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
		    this.notEnabledToolStripMenuItem.Text = "N/A";
            //
            //menuScreen
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1119, 662);
        	this.Controls.Add(this.horizontalSplitContainer);
        	this.Controls.Add(this.menuStrip1);
        	this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        	this.MainMenuStrip = this.menuStrip1;
        	this.Name = "menuScreen";
        	this.Text = "menuScreen";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.menuScreen_FormClosed);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.horizontalSplitContainer.Panel1.ResumeLayout(false);
            this.horizontalSplitContainer.Panel2.ResumeLayout(false);

            ((System.ComponentModel.ISupportInitialize)(this.horizontalSplitContainer)).EndInit();
            this.horizontalSplitContainer.ResumeLayout(false);
            this.verticalSplitContainer.Panel1.ResumeLayout(false);
            this.verticalSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.verticalSplitContainer)).EndInit();
            this.verticalSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.treeNodeVersionContextMenu.ResumeLayout(false);
            this.compareMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

}
