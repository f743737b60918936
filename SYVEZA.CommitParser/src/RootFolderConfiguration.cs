/*
 * A dialog that lets the user choose root folder paths from a grid of checkbox rows. The caller
 * sets m_arrCandidateRootFolderPaths before showing it; Load turns each candidate into a ticked
 * row, and the Add button can append more. The Select All and tags/branches checkboxes tick or
 * untick rows in bulk. Confirming OK copies the path of each ticked row into
 * m_arrSelectedRootFolderPaths and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYVEZA.CommitParser
{
    public class RootFolderConfiguration : System.Windows.Forms.Form
    {
        /// <summary>
        /// Starts empty and is filled only by btnOK_Click, in grid row order, so it stays empty
        /// when the dialog is cancelled.
        /// </summary>
        public System.Collections.ArrayList m_arrSelectedRootFolderPaths { get; set; }
        /// <summary>
        /// Read once, on Load, so it must be set before the form is shown. Null leaves the grid
        /// empty, and any element that is not a string makes the foreach cast throw.
        /// </summary>
        public System.Collections.ArrayList m_arrCandidateRootFolderPaths { get; set; }

        public RootFolderConfiguration()
        {
            InitializeComponent();
            m_arrSelectedRootFolderPaths = new System.Collections.ArrayList();
        }


        /// <summary>
        /// Overwrites every row, including ones the user ticked or cleared by hand; unchecking
        /// clears them all.
        /// </summary>
        private void checkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            
            if (checkSelectAll.Checked)
            {
                foreach (DataGridViewRow dataRow in this.dataGridRootFolders.Rows)
                {
                      
                    dataRow.Cells[0].Value = true;
                }
            }
            else
            {
                foreach (DataGridViewRow dataRow in this.dataGridRootFolders.Rows)
                {
                     
                    dataRow.Cells[0].Value = false;
                }
            }
        }

        private void RootFolderConfiguration_Shown(object sender, EventArgs e)
        {
            
        }

        private void dataGridRootFolders_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // A new brush is created on every row paint and disposed after it.
            using (SolidBrush b = new SolidBrush(this.dataGridRootFolders.RowHeadersDefaultCellStyle.ForeColor))
            {

       
                // RowIndex is zero-based, so the first row is labelled 1.
                string rowNumber = (e.RowIndex + 1).ToString();
                e.Graphics.DrawString(rowNumber, e.InheritedRowStyle.Font ?? this.dataGridRootFolders.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + 5);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DialogResult re;
            re = System.Windows.Forms.MessageBox.Show("Are you sure to Set the selections?",
                    "Note", System.Windows.Forms.MessageBoxButtons.YesNo,
                     System.Windows.Forms.MessageBoxIcon.Question);
            // Answering No returns at once and leaves the form open with nothing collected.
            if (re == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            foreach (DataGridViewRow dataRow in this.dataGridRootFolders.Rows)
            {
                // Rows come only from Load and Add, both with a bool in column 0, and the handlers
                // write only bools there, so the cast holds. Column 1 holds the path.
                if ((bool)dataRow.Cells[0].Value)
                {
                    m_arrSelectedRootFolderPaths.Add(dataRow.Cells[1].Value.ToString());
                }
            }
            // The buttons set no result of their own, so answering No keeps the dialog open.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closing without setting DialogResult makes ShowDialog return Cancel, and the selected
        /// list stays empty. Answering No keeps the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DialogResult re;
            re = System.Windows.Forms.MessageBox.Show("Are you sure to Cancel the selections?",
                    "Note", System.Windows.Forms.MessageBoxButtons.YesNo,
                     System.Windows.Forms.MessageBoxIcon.Question);
            if (re == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            this.Close();
        }

        private void RootFolderConfiguration_Load(object sender, EventArgs e)
        {
            if (m_arrCandidateRootFolderPaths != null)
            {
                foreach (String candidate in m_arrCandidateRootFolderPaths)
                {
                    this.dataGridRootFolders.Rows.Add(true, candidate);
                }
                this.dataGridRootFolders.AutoResizeColumns();
            }
        }

        private void btnAddRootFolderPath_Click(object sender, EventArgs e)
        {
            AddingRootFolderPath adding = new AddingRootFolderPath();
            DialogResult dialogRe = adding.ShowDialog();
            // Accepts only an OK result with a non-empty path containing a '/': "/trunk/app" is
            // added as a ticked row, while "trunk" is ignored. A path already listed is added
            // again.
            if (dialogRe == System.Windows.Forms.DialogResult.OK && adding.NewRootFolderPath.Length > 0 && adding.NewRootFolderPath.IndexOf('/') >= 0 )
            {
                this.dataGridRootFolders.Rows.Add(true, adding.NewRootFolderPath);
                this.dataGridRootFolders.Update();
            }
            // The child dialog is disposed only after its path has been read.
            adding.Dispose();
            this.dataGridRootFolders.AutoResizeColumns();
        }

        private void checkTagsBranches_CheckedChanged(object sender, EventArgs e)
        {
            if (checkTagsBranches.Checked)
                {
                    foreach (DataGridViewRow dataRow in dataGridRootFolders.Rows)
                    {
                        // Matches only paths that start with "/tags/" or "/branches/" in any
                        // letter case: "/Tags/v1" matches, "/trunk/tags/x" does not. Other rows
                        // keep their state.
                        if (dataRow.Cells[1].Value.ToString().ToLower().IndexOf("/tags/") == 0 
                            || dataRow.Cells[1].Value.ToString().ToLower().IndexOf("/branches/") == 0)
                        {
                            dataRow.Cells[0].Value = true;
                        }
                    }
                }
                else
                {
                    foreach (DataGridViewRow dataRow in dataGridRootFolders.Rows)
                    {
                        if (dataRow.Cells[1].Value.ToString().ToLower().IndexOf("/tags/") == 0
                            || dataRow.Cells[1].Value.ToString().ToLower().IndexOf("/branches/") == 0)
                        {
                            dataRow.Cells[0].Value = false;
                        }
                    }
                }
            dataGridRootFolders.Update();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Users cannot add or delete rows, so rows come only from Load and the Add button. Column
        /// 0 is the checkbox and column 1 the path, the indexes every handler uses.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridRootFolders = new System.Windows.Forms.DataGridView();
            this.columnSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnRootFolderPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAddRootFolderPath = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.checkSelectAll = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkTagsBranches = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridRootFolders)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridRootFolders
            // 
            this.dataGridRootFolders.AllowUserToAddRows = false;
            this.dataGridRootFolders.AllowUserToDeleteRows = false;
            this.dataGridRootFolders.AllowUserToOrderColumns = true;
            this.dataGridRootFolders.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridRootFolders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridRootFolders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnSelected,
            this.columnRootFolderPath});
            this.dataGridRootFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridRootFolders.Location = new System.Drawing.Point(0, 0);
            this.dataGridRootFolders.Name = "dataGridRootFolders";
            this.dataGridRootFolders.Size = new System.Drawing.Size(777, 336);
            this.dataGridRootFolders.TabIndex = 0;
            this.dataGridRootFolders.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridRootFolders_RowPostPaint);
            // 
            // columnSelected
            // 
            this.columnSelected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnSelected.HeaderText = "Selected";
            this.columnSelected.Name = "columnSelected";
            this.columnSelected.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.columnSelected.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.columnSelected.Width = 74;
            // 
            // columnRootFolderPath
            // 
            this.columnRootFolderPath.HeaderText = "RootFolderPath";
            this.columnRootFolderPath.Name = "columnRootFolderPath";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkTagsBranches);
            this.panel1.Controls.Add(this.btnAddRootFolderPath);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.checkSelectAll);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 336);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(777, 33);
            this.panel1.TabIndex = 1;
            // 
            // btnAddRootFolderPath
            // 
            this.btnAddRootFolderPath.Location = new System.Drawing.Point(436, 4);
            this.btnAddRootFolderPath.Name = "btnAddRootFolderPath";
            this.btnAddRootFolderPath.Size = new System.Drawing.Size(75, 23);
            this.btnAddRootFolderPath.TabIndex = 3;
            this.btnAddRootFolderPath.Text = "Add";
            this.btnAddRootFolderPath.UseVisualStyleBackColor = true;
            this.btnAddRootFolderPath.Click += new System.EventHandler(this.btnAddRootFolderPath_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(658, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(546, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // checkSelectAll
            // 
            this.checkSelectAll.AutoSize = true;
            this.checkSelectAll.Location = new System.Drawing.Point(62, 7);
            this.checkSelectAll.Name = "checkSelectAll";
            this.checkSelectAll.Size = new System.Drawing.Size(70, 17);
            this.checkSelectAll.TabIndex = 0;
            this.checkSelectAll.Text = "Select All";
            this.checkSelectAll.UseVisualStyleBackColor = true;
            this.checkSelectAll.CheckedChanged += new System.EventHandler(this.checkSelectAll_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridRootFolders);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(777, 336);
            this.panel2.TabIndex = 2;
            // 
            // checkTagsBranches
            // 
            this.checkTagsBranches.AutoSize = true;
            this.checkTagsBranches.Location = new System.Drawing.Point(175, 7);
            this.checkTagsBranches.Name = "checkTagsBranches";
            this.checkTagsBranches.Size = new System.Drawing.Size(131, 17);
            this.checkTagsBranches.TabIndex = 4;
            this.checkTagsBranches.Text = "Select Tags &Branches";
            this.checkTagsBranches.UseVisualStyleBackColor = true;
            this.checkTagsBranches.CheckedChanged += new System.EventHandler(this.checkTagsBranches_CheckedChanged);
            // 
            // RootFolderConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(777, 369);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "RootFolderConfiguration";
            this.Text = "RootFolderConfiguration";
            this.Load += new System.EventHandler(this.RootFolderConfiguration_Load);
            this.Shown += new System.EventHandler(this.RootFolderConfiguration_Shown);
             ((System.ComponentModel.ISupportInitialize)(this.dataGridRootFolders)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DataGridView dataGridRootFolders;
        private Panel panel1;
        private CheckBox checkSelectAll;
        private DataGridViewCheckBoxColumn columnSelected;
        private DataGridViewTextBoxColumn columnRootFolderPath;
        private Button btnCancel;
        private Button btnOK;
        private Button btnAddRootFolderPath;
        private Panel panel2;
        private CheckBox checkTagsBranches;
    }
}
