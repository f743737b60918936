/*
 * Runs the metrics form: it opens an Access database of parsed projects, fills the project,
 * version, granularity and metric pickers, and on Start either puts one metric into the grid
 * (debug mode) or writes a system-metrics workbook covering every version. Each metric routine
 * follows the same order: look up the project ID for a version into the shared strProjectID field,
 * copy it into the ProjectStructure singleton, and only then create a Modularity or
 * ModularityInterPackage object and read results and counts from the singleton. Choosing a project
 * reloads the version list and adds a trailing "ALL" entry; with "ALL" chosen, the routines loop
 * over arrVersions and add one row per version that has a project ID. All work runs on the UI
 * thread, so the status box is repainted by hand before each long run.
 */
namespace SYVEZA.Assessment
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using SYVEZA.Utility;
    using SYVEZA.Indicator;
    using SYVEZA.DbHandler;
    using SYVEZA.DataQuery;
    using SYVEZA.CSExcel;

    public partial class SYVEZADisplay : Form
    {
        /// <summary>
        /// Order matters here: InitializeComponent wires the event handlers, so the SelectedIndex
        /// assignments below already run cbGranularity_SelectedIndexChanged and
        /// comboBoxProject_SelectedIndexChanged while the constructor is still executing.
        /// </summary>
        public SYVEZADisplay()
        {
            //指定UserID
            arrProducts = new ArrayList();
            arrVersions = new ArrayList();
            strUserID = "1";
            strProjectID = "";
            InitializeComponent();
            this.textBoxAdditionalInfo.Text = "Ready";
            this.cbGranularity.Items.Add(SoftwareGranularity.System.ToString());
            this.cbGranularity.Items.Add(SoftwareGranularity.Assemblage.ToString());
            this.cbGranularity.Items.Add(SoftwareGranularity.Component.ToString());
            this.cbGranularity.Items.Add("ALL");
            // Selecting index 0 (System) raises cbGranularity_SelectedIndexChanged, which fills
            // comboBoxMetric with WSM, DITS and ALL and selects WSM.
            this.cbGranularity.SelectedIndex = 0;
            // Environment.CurrentDirectory is the process working directory, not the executable's
            // folder, so the database is found only when the program starts from the folder that
            // contains DB.
            MsAccess.GetInstance().FilePath = Environment.CurrentDirectory + @"\DB\NodesDatabase.accdb";
            // The connection is opened once here and stays open for the life of the form. It is
            // closed only in SYVEZADisplay_FormClosing.
            MsAccess.GetInstance().Open();
            ProjectStructure.GetInstance().FilterTypes = false;
            //添加产品名称
            bool bResult = ProjectVersionInfo.GetAllProducts(strUserID, ref arrProducts);
            // With no products the project box stays empty and no version list is loaded, so the
            // lookup below throws on a null SelectedItem and goes to the catch branch.
            if (bResult && arrProducts.Count > 0)
            {
                this.comboBoxProject.Items.AddRange(arrProducts.ToArray());
                // Raises comboBoxProject_SelectedIndexChanged, which loads arrVersions and fills
                // comboBoxVersion before the project ID lookup on the next lines reads it.
                this.comboBoxProject.SelectedIndex = 0;
            }
            bool bExit = false;
            try
            {
                // SelectedItem.ToString() throws when either box has no selection, such as when
                // the first product has no versions; the catch treats any exception as an empty
                // database.
                ProjectVersionInfo.GetProjectID(strUserID, this.comboBoxProject.SelectedItem.ToString(), this.comboBoxVersion.SelectedItem.ToString(), ref strProjectID);
            }
            catch (Exception)
            {
                MessageBox.Show("No project is stored in the DB. This application cannot be used. Please parse code maps using CodeMapParser first!");
                bExit = true;
                // Application.Exit only posts the shutdown and returns, so the constructor keeps
                // running; bExit keeps the failed lookup's value out of the singleton.
                Application.Exit();
            }

            if (!bExit)
            {
                ProjectStructure.GetInstance().ProjectID = strProjectID;
            }

            // The checkbox starts unchecked, so this assignment raises no CheckedChanged event;
            // the pickers keep the enabled state and selections set above.
            this.checkDebugMode.Checked = false;
        }

        /// <summary>
        /// Product names from GetAllProducts; they become the items of comboBoxProject.
        /// </summary>
        ArrayList arrProducts;

        /// <summary>
        /// Real version names for the selected project, filled through ref on each project change;
        /// unlike comboBoxVersion it never holds the "ALL" entry, so loops over it visit only real
        /// versions.
        /// </summary>
        ArrayList arrVersions;

        /// <summary>
        /// Passed to every ProjectVersionInfo lookup.
        /// </summary>
        string strUserID;

        /// <summary>
        /// Shared scratch value that every GetProjectID call overwrites; after an "ALL" run it
        /// holds the ID of the last version processed, not the one shown in the version box.
        /// </summary>
        string strProjectID;

        /// <summary>
        /// Binds the singleton's LinkTable directly to the grid; the table itself is built outside
        /// this form.
        /// </summary>
        private void UpdateLinks()
        {
           ProjectVersionInfo.GetProjectID(strUserID, this.comboBoxProject.SelectedItem.ToString(), 
                this.comboBoxVersion.SelectedItem.ToString(), 
                ref strProjectID);
            // When the lookup gives null or empty, the grid keeps whatever it showed before.
            if (strProjectID != null && strProjectID !="")
            {
                ProjectStructure.GetInstance().ProjectID = strProjectID;
                this.dataGridView.DataSource = ProjectStructure.GetInstance().LinkTable;
            }
        }

        /// <summary>
        /// Builds a fresh table on each call, so old rows never carry over; the ten columns match
        /// the ten values in each row array below, in the same order.
        /// </summary>
        private void UpdateWSM()
        {
            //创建一个 DataTable  
            DataTable dataTable = new DataTable();
            DataColumn[] dc = {new DataColumn("ProjectName"),
                              new DataColumn("Version"),
                              new DataColumn("ProjectID"),
                              new DataColumn("Status"),
                              new DataColumn("CountOfComponents"),
                              new DataColumn("CountOfTypes"),
                              new DataColumn("CountOfMembers"),
                              new DataColumn("#TypesPerComponent"),
                              new DataColumn("#MembersPerType"),
                              new DataColumn("WSM")};
            dataTable.Columns.AddRange(dc);
            // "ALL" is the sentinel appended after the real versions in
            // comboBoxProject_SelectedIndexChanged.
            if (this.comboBoxVersion.SelectedItem.ToString() == "ALL")
            {
                // With "ALL" chosen and no versions loaded, the grid is not rebound and keeps its
                // previous contents.
                if (arrVersions != null && arrVersions.Count > 0)
                {
                    foreach (string strVersion in arrVersions)
                    {
                        ProjectVersionInfo.GetProjectID(strUserID, this.comboBoxProject.SelectedItem.ToString(),
                            strVersion,
                            ref strProjectID);
                        if (strProjectID != null && strProjectID != "")
                        {
                            // The singleton must point at this version before Modularity is
                            // created, because the counts read right after come from the
                            // singleton.
                            ProjectStructure.GetInstance().ProjectID = strProjectID;
                            Modularity modularity = new Modularity(false, false);
                            double dWSMSystem = 0;
                            bool bResult = modularity.CalcSystemWSM(out dWSMSystem);
                            // The averages use float division: 12 types in 3 assemblies gives
                            // "4.0000"; zero assemblies or types gives Infinity or NaN instead of
                            // an exception.
                            string[] strRow = {this.comboBoxProject.SelectedItem.ToString(), 
                                      strVersion, 
                                      strProjectID,
                                      bResult? "Succeed":"Fail",
                                      ProjectStructure.GetInstance().Assemblies.Count.ToString(), 
                                      ProjectStructure.GetInstance().Types.Count.ToString(), 
                                      ProjectStructure.GetInstance().MemberDictionary.Count.ToString(),
                                      (((float)ProjectStructure.GetInstance().Types.Count) /
                                      ProjectStructure.GetInstance().Assemblies.Count).ToString("F4"),
                                      ((float)ProjectStructure.GetInstance().MemberDictionary.Count /
                                      ProjectStructure.GetInstance().Types.Count).ToString("F4"),
                                      dWSMSystem.ToString("F4")};
                            dataTable.Rows.Add(strRow);
                        }
                    }
                    // Rebinding once after the loop keeps the grid from redrawing for each row.
                    this.dataGridView.DataSource = dataTable;
                }
            }
            else
            {
                // Single-version path: one row at most, and the grid is rebound even when the
                // table stays empty, which clears earlier results.
                ProjectVersionInfo.GetProjectID(strUserID, this.comboBoxProject.SelectedItem.ToString(),
                    this.comboBoxVersion.SelectedItem.ToString(),
                    ref strProjectID);
                if (strProjectID != null && strProjectID != "")
                {
                    ProjectStructure.GetInstance().ProjectID = strProjectID;
                    Modularity modularity = new Modularity(false, false);
                    double dWSMSystem = 0;
                    bool bResult = modularity.CalcSystemWSM(out dWSMSystem);
                    string[] strRow = {this.comboBoxProject.SelectedItem.ToString(), 
                                      this.comboBoxVersion.SelectedItem.ToString(), 
                                      strProjectID,
                                      bResult? "Succeed":"Fail",
                                      ProjectStructure.GetInstance().Assemblies.Count.ToString(),
                                      ProjectStructure.GetInstance().Types.Count.ToString(), 
                                      ProjectStructure.GetInstance().MemberDictionary.Count.ToString(),
                                      (((float)ProjectStructure.GetInstance().Types.Count) /
                                      ProjectStructure.GetInstance().Assemblies.Count).ToString("F4"),
                                      ((float)ProjectStructure.GetInstance().MemberDictionary.Count /
                                      ProjectStructure.GetInstance().Types.Count).ToString("F4"),
                                      dWSMSystem.ToString("F4")};
                    dataTable.Rows.Add(strRow);
                }
                this.dataGridView.DataSource = dataTable;
            }
        }

        /// <summary>
        /// Closes the connection opened in the constructor; nothing else in this form reopens or
        /// closes it.
        /// </summary>
        private void SYVEZADisplay_FormClosing(object sender, FormClosingEventArgs e)
        {
            //关闭MsAccess
            MsAccess.GetInstance().Close();
        }

        private void comboBoxProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The old versions are cleared first; when the new project has none, the version box
            // stays empty and later SelectedItem reads throw.
            this.comboBoxVersion.Items.Clear();
            //获取当前工程名字下所有版本
            bool bResult = ProjectVersionInfo.GetVersionsByProject(strUserID, this.comboBoxProject.SelectedItem.ToString(), ref arrVersions);
            if (bResult && arrVersions.Count > 0)
            {
                this.comboBoxVersion.Items.AddRange(arrVersions.ToArray());
                // Added after the real versions, so index 0 is always a real version when any
                // exist.
                this.comboBoxVersion.Items.Add("ALL");
                this.comboBoxVersion.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// In debug mode, only WSM, DITS and SYVEZAMeasures produce output. Any other metric leaves
        /// the grid unchanged but still reports "Completed".
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            // Update repaints the text box at once; without it "Running..." would never appear,
            // because the handler blocks the message loop until it returns.
            this.textBoxAdditionalInfo.Text = "Running...";
            this.textBoxAdditionalInfo.Update();
            if (checkDebugMode.Checked)
            {
                //更新WSM显示
                if (this.comboBoxMetric.SelectedItem.ToString() == SystemMetric.WSM.ToString())
                {
                    UpdateWSM();
                }
                else if (this.comboBoxMetric.SelectedItem.ToString() == SystemMetric.DITS.ToString())
                {
                    UpdateDITS();
                }
                else if (this.comboBoxMetric.SelectedItem.ToString() == CouplingMetricAssembly.SYVEZAMeasures.ToString())
                {
                    UpdateCaCe();
                }
            }
            else
            {
                // Outside debug mode the version and metric pickers are ignored: the report covers
                // every entry of arrVersions.
                GenerateMetricsReport();
            }

            // Set without a repaint call; it shows once the handler returns and the form paints
            // again.
            this.textBoxAdditionalInfo.Text = "Completed";
        }

        

        /// <summary>
        /// 计算DITS
        /// </summary>
        private void UpdateDITS()
        {
            //创建一个 DataTable  
            DataTable dataTable = new DataTable();
            // Four columns matching the four values built in UpdateDITSPerVersion.
            DataColumn[] dc = {new DataColumn("ProjectName"),
                              new DataColumn("Version"),
                              new DataColumn("ProjectID"),
                              new DataColumn("DITS")};
            dataTable.Columns.AddRange(dc);
            if (this.comboBoxVersion.SelectedItem.ToString() == "ALL")
            {
                if (arrVersions != null && arrVersions.Count > 0)
                {
                    foreach (string strVersion in arrVersions)
                    {
                        // UpdateDITSPerVersion does its own project ID lookup, so no lookup is
                        // needed here.
                        UpdateDITSPerVersion(dataTable, strVersion);
                    }
                    this.dataGridView.DataSource = dataTable;
                }
            }
            else
            {
                // This lookup only decides whether to add a row; UpdateDITSPerVersion looks the ID
                // up again itself.
                ProjectVersionInfo.GetProjectID(strUserID, this.comboBoxProject.SelectedItem.ToString(),
                    this.comboBoxVersion.SelectedItem.ToString(),
                    ref strProjectID);
                if (strProjectID != null && strProjectID != "")
                {
                    UpdateDITSPerVersion(dataTable, this.comboBoxVersion.SelectedItem.ToString());
                }
                this.dataGridView.DataSource = dataTable;
            }
        }

        /// <summary>
        /// Appends at most one row to dt; versions without a project ID add nothing, so the table
        /// can have fewer rows than there are versions.
        /// </summary>
        private void UpdateDITSPerVersion(DataTable dt, string strVersion)
        {
            ProjectVersionInfo.GetProjectID(strUserID, this.comboBoxProject.SelectedItem.ToString(),
                    strVersion,
                    ref strProjectID);
            if (strProjectID != null && strProjectID != "")
            {
                ProjectStructure.GetInstance().ProjectID = strProjectID;
                Modularity modularity = new Modularity(false, false);
                ArrayList arrDITNodes;
                modularity.CalcDITNode(out arrDITNodes);
                // The per-node DIT list from CalcDITNode is reduced to one whole-system integer.
                int iDITS = modularity.GetDITOfWholeSystem(arrDITNodes);
                string[] strRow = {this.comboBoxProject.SelectedItem.ToString(), 
                                      strVersion, 
                                      strProjectID,
                                      iDITS.ToString()};
                dt.Rows.Add(strRow);
            }
        }

        private void UpdateCaCe()
        {
            //创建一个 DataTable  
            DataTable dataTable = new DataTable();
            // Seven columns: each coupling value follows its own status column, matching the order
            // of the row below.
            DataColumn[] dc = {new DataColumn("ProjectName"),
                              new DataColumn("Version"),
                              new DataColumn("ProjectID"),
                              new DataColumn("Status Ca"),
                              new DataColumn("Ca"),
                              new DataColumn("Status Ce"),
                              new DataColumn("Ce")};
            dataTable.Columns.AddRange(dc);
            if (this.comboBoxVersion.SelectedItem.ToString() == "ALL")
            {
                if (arrVersions != null && arrVersions.Count > 0)
                {
                    foreach (string strVersion in arrVersions)
                    {
                        // The metric is fixed to SYVEZAMeasures whatever the metric picker holds.
                        UpdateCaCePerVersion(CouplingMetricAssembly.SYVEZAMeasures, dataTable, strVersion);
                    }
                    this.dataGridView.DataSource = dataTable;
                }
            }
            else
            {
                ProjectVersionInfo.GetProjectID(strUserID, this.comboBoxProject.SelectedItem.ToString(),
                    this.comboBoxVersion.SelectedItem.ToString(),
                    ref strProjectID);
                if (strProjectID != null && strProjectID != "")
                {
                    UpdateCaCePerVersion(CouplingMetricAssembly.SYVEZAMeasures, dataTable, this.comboBoxVersion.SelectedItem.ToString());
                }
                this.dataGridView.DataSource = dataTable;
            }
        }

        /// <summary>
        /// cma is not read in this method.
        /// </summary>
        private void UpdateCaCePerVersion(CouplingMetricAssembly cma, DataTable dt, string strVersion)
        {
            ProjectVersionInfo.GetProjectID(strUserID, this.comboBoxProject.SelectedItem.ToString(),
                    strVersion,
                    ref strProjectID);
            if (strProjectID != null && strProjectID != "")
            {
                ProjectStructure.GetInstance().ProjectID = strProjectID;
                Modularity modularity = new Modularity();
                double dCa = 0;
                ArrayList arrCa;
                bool bCaResult = modularity.CalcAfferentCouplings(out arrCa);
                // Ca is the mean iCountOfDependency over the returned entries: counts 2, 3 and 7
                // sum to 12, and 12 / 3 gives 4.0000.
                foreach (AssemblyDependency ad in arrCa)
                {
                    dCa += ad.iCountOfDependency;
                }
                // Double division by the entry count, so an empty list gives 0 / 0 = NaN rather
                // than an exception.
                dCa /= arrCa.Count;
                double dCe = 0;
                ArrayList arrCe;
                bool bCeResult = modularity.CalcEfferentCouplings(out arrCe);
                foreach (AssemblyDependency ad in arrCe)
                {
                    dCe += ad.iCountOfDependency;
                }
                dCe /= arrCe.Count;
                // "F4" and "f4" are the same fixed-point specifier, so both values show four
                // decimals.
                string[] strRow = {this.comboBoxProject.SelectedItem.ToString(), 
                                      strVersion, 
                                      strProjectID,
                                      bCaResult? "Succeed":"Fail",
                                      dCa.ToString("F4"),
                                      bCeResult? "Succeed":"Fail",
                                      dCe.ToString("f4")};
                dt.Rows.Add(strRow);
            }
        }

        /// <summary>
        /// Exports whatever the grid currently shows, named after the selected project and metric;
        /// no calculation runs here.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            SYVEZAExcel excel = new SYVEZAExcel();
            // The file name combines project and metric, so exporting the same pair again targets
            // the same file.
            excel.FilePath = @"E:\02SYVEZA\SYVEZAMetricsResults\" + comboBoxProject.SelectedItem.ToString() + "_" + comboBoxMetric.SelectedItem.ToString() + ".xlsx";
            excel.SaveDataToNewSheet(comboBoxMetric.SelectedItem.ToString(), this.dataGridView);
            excel.SaveAs();
            excel.Close();
        }

        private void comboBoxVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Links are shown for one version only, because UpdateLinks looks up a single project ID
        /// from the version box.
        /// </summary>
        private void btnVisualizeLinks_Click(object sender, EventArgs e)
        {
            if (this.comboBoxVersion.SelectedItem.ToString() == "ALL")
            {
                MessageBox.Show("Not applicable for \"ALL\", please select one specific version.");
                return;
            }

            this.textBoxAdditionalInfo.Text = "Running...";
            this.textBoxAdditionalInfo.Update(); 
            UpdateLinks();
            this.textBoxAdditionalInfo.Text = "Completed";
        }

        /// <summary>
        /// Unchecking locks the pickers on "ALL" for the report path; checking unlocks them and
        /// goes back to the first entry of each.
        /// </summary>
        private void checkDebugMode_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkDebugMode.Checked)
            {
                cbGranularity.SelectedItem = "ALL";
                cbGranularity.Enabled = false;
                comboBoxMetric.SelectedItem = "ALL"; 
                comboBoxMetric.Enabled = false;
                comboBoxVersion.Enabled = false;
                comboBoxVersion.SelectedItem = "ALL";
            }
            else
            {
                cbGranularity.Enabled = true;
                // Going back to index 0 (System) reloads the system metric list and selects WSM.
                cbGranularity.SelectedIndex = 0;
                comboBoxMetric.Enabled = true;
                comboBoxVersion.Enabled = true; 
                comboBoxVersion.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebuilds the metric list to match the chosen granularity and selects its first entry;
        /// "ALL" is always the last item.
        /// </summary>
        private void cbGranularity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For the ALL granularity the current metric list is kept and only its ALL entry is
            // selected.
            if (cbGranularity.SelectedItem.ToString() == SoftwareGranularity.ALL.ToString())
            {
                this.comboBoxMetric.SelectedItem = "ALL";
                return;
            }

            if (cbGranularity.SelectedItem.ToString() == SoftwareGranularity.System.ToString())
            {
                comboBoxMetric.Items.Clear();
                string[] sysMetrics = { SystemMetric.WSM.ToString(), SystemMetric.DITS.ToString(), "ALL" };
                comboBoxMetric.Items.AddRange(sysMetrics);
                comboBoxMetric.SelectedIndex = 0;
            }
            else if (cbGranularity.SelectedItem.ToString() == SoftwareGranularity.Assemblage.ToString())
            {
                comboBoxMetric.Items.Clear();
                string[] asmMetrics = { CouplingMetricAssembly.SYVEZAMeasures.ToString(), 
                                          CouplingMetricAssembly.LinkedMeasures.ToString(),
                                          CouplingMetricAssembly.NAIMeasures.ToString(),
                                          CouplingMetricAssembly.NSIMeasures.ToString(),
                                          CouplingMetricAssembly.NSIWCMeasures.ToString(),
                                          CouplingMetricAssembly.NSDAStable.ToString(),
                                          "ALL"};
                comboBoxMetric.Items.AddRange(asmMetrics);
                comboBoxMetric.SelectedIndex = 0;
            }
            else if (cbGranularity.SelectedItem.ToString() == SoftwareGranularity.Component.ToString())
            {
                comboBoxMetric.Items.Clear();
                string[] componentMetrics = { CouplingMetricType.SYVEZAMeasures.ToString(), 
                                          CouplingMetricType.LinkedMeasures.ToString(),
                                          CouplingMetricType.NAIMeasures.ToString(),
                                          CouplingMetricType.NSIMeasures.ToString(),
                                          "ALL" };
                comboBoxMetric.Items.AddRange(componentMetrics);
                comboBoxMetric.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Draws a 1-based row number into each row header after painting, so row index 0 shows
        /// "1".
        /// </summary>
        private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // A new brush is created and disposed for each painted row, using the row header text
            // color.
            using (SolidBrush b = new SolidBrush(this.dataGridView.RowHeadersDefaultCellStyle.ForeColor))
            {
                String rowNumber = (e.RowIndex + 1).ToString();
                // The text sits 15 px right and 5 px down from the row's top-left corner; when the
                // row style has no font, the grid's font is used.
                e.Graphics.DrawString(rowNumber, e.InheritedRowStyle.Font ?? this.dataGridView.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + 5);
            }
        }

        /// <summary>
        /// Writes one "SystemMetrics" sheet to an .xlsx named after the project, with a row for
        /// each version whose project ID is found.
        /// </summary>
        private void GenerateMetricsReport() 
        {
            // Returns before any workbook is created, so there is nothing to close on this path.
            if (arrVersions == null || arrVersions.Count == 0)
            {
                MessageBox.Show("Versions are invalid.");
                return;
            }

            SYVEZAExcel excel = new SYVEZAExcel();
            excel.FilePath = @"E:\02SYVEZA\SYVEZAMetricsResults\" + comboBoxProject.SelectedItem.ToString() + ".xlsx";
            try
            {
                string[] headers = { "ProjectName", 
                                        "Version", 
                                        "ProjectID",
                                        "Status",
                                        "NoOfAssemblies",
                                        "NoOfTypes", 
                                        "NoOfMembers",
                                        "AveNoOfTypesPerAssembly",
                                        "AveNoOfMembersPerType",
                                        SystemMetric.WSM.ToString(),
                                        SystemMetric.IIPU.ToString(),
                                        SystemMetric.IIPE.ToString(),
                                        SystemMetric.IPCI.ToString(),
                                        SystemMetric.IIPUD.ToString(),
                                        SystemMetric.IIPED.ToString(),
                                        SystemMetric.PF.ToString(),
                                        SystemMetric.IIPUE.ToString() };
                // The array has one column for each header above, in the same order. Rows for
                // versions without a project ID are never filled and remain null.
                string[,] contents = new string[arrVersions.Count, headers.Length];

                // Only versions that have a project ID advance iRowNo, so filled rows sit together
                // at the top: for v1, v2, v3 with no ID for v2, rows 0 and 1 hold v1 and v3.
                int iRowNo = 0;
                foreach (string strVersion in arrVersions)
                {
                    ProjectVersionInfo.GetProjectID(strUserID, this.comboBoxProject.SelectedItem.ToString(),
                            strVersion,
                            ref strProjectID);
                    if (strProjectID != null && strProjectID != "")
                    {
                        ProjectStructure.GetInstance().ProjectID = strProjectID;
                        // Both calculators are created after the singleton's ProjectID is set, in
                        // the same order as in UpdateWSM.
                        Modularity modularity = new Modularity(false, false);
                        ModularityInterPackage mip = new ModularityInterPackage();
                        //System-wise WSM
                        double dWSMSystem = 0;
                        bool bResult = modularity.CalcSystemWSM(out dWSMSystem);
                        contents[iRowNo, 0] = this.comboBoxProject.SelectedItem.ToString();
                        contents[iRowNo, 1] = strVersion;
                        contents[iRowNo, 2] = strProjectID;
                        contents[iRowNo, 3] = bResult ? "Succeed" : "Fail";
                        contents[iRowNo, 4] = ProjectStructure.GetInstance().Assemblies.Count.ToString();
                        contents[iRowNo, 5] = ProjectStructure.GetInstance().Types.Count.ToString();
                        contents[iRowNo, 6] = ProjectStructure.GetInstance().MemberDictionary.Count.ToString();
                        // Same float averages as in UpdateWSM: 12 types in 3 assemblies gives
                        // "4.0000".
                        contents[iRowNo, 7] = (((float)ProjectStructure.GetInstance().Types.Count) / ProjectStructure.GetInstance().Assemblies.Count).ToString("F4");
                        contents[iRowNo, 8] = ((float)ProjectStructure.GetInstance().MemberDictionary.Count / ProjectStructure.GetInstance().Types.Count).ToString("F4");
                        contents[iRowNo, 9] = dWSMSystem.ToString("F4");
                        // Columns 10 to 16 follow the order of the last seven headers.
                        contents[iRowNo, 10] = mip.CalcIIPU().ToString("F4");
                        contents[iRowNo, 11] = mip.CalcIIPE().ToString("F4");
                        contents[iRowNo, 12] = mip.CalcIPCI().ToString("F4");
                        contents[iRowNo, 13] = mip.CalcIIPUD().ToString("F4");
                        contents[iRowNo, 14] = mip.CalcIIPED().ToString("F4");
                        contents[iRowNo, 15] = mip.CalcPF().ToString("F4");
                        contents[iRowNo, 16] = mip.CalcIIPUE().ToString("F4");
                        iRowNo++;
                    }
                
                }
                // The whole array is passed, including any trailing rows that were never filled.
                excel.SaveDataToNewSheet("SystemMetrics", headers, contents, true);
                excel.SaveAs();
            }
            finally
            {
                // Excel is closed even when a metric or the save throws.
                excel.Close();
            }
        }
    }
}
