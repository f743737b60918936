/*
 * Holds the parsed commit list and the project's PID as form state. Parse fills both, and the
 * root-folder, version and analysis buttons each build a fresh SVNCommitAnalyzer over a copy of
 * that list. Until a parse succeeds, those buttons work on an empty list and an empty PID. Every
 * store call sets the shared database path on its class before running, and the results are shown
 * in the grid and the status label.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SYVEZA.DataQuery.Commit;
using SYVEZA.Utility;

namespace SYVEZA.CommitParser
{
    /// <summary>
    /// Main window: parses an SVN log into the Access file, sets the project's root folders and
    /// version map, and runs the analyses of SVNCommitAnalyzer on the parsed commits.
    /// </summary>
    public class CommitAnalysis : Form
    {
        /// <summary>
        /// The same Access file is used by CommitAnalysisData, the parser, VersionRevisionMap and
        /// RootFolder.
        /// </summary>
        private string strDBPath = Environment.CurrentDirectory + @"\DB\NodesDatabase.accdb";
        /// <summary>
        /// Set by GetPID after a parse; it keeps its old value when storing fails before that call.
        /// </summary>
        private string strPID = "";
        /// <summary>
        /// Parse replaces this list even when reading fails, leaving it empty.
        /// </summary>
        private ArrayList arrCommitRecords = new ArrayList();

        public CommitAnalysis()
        {
            InitializeComponent();
            // The path must be set before GetProjects runs.
            CommitAnalysisData.DBPath = strDBPath;
            ArrayList arrProjectNames;
            // Names are added only when the query succeeds; the project box still accepts a typed
            // name, so new projects can be entered.
            if (CommitAnalysisData.GetProjects(out arrProjectNames))
            {
                comboBoxProject.Items.AddRange(arrProjectNames.ToArray());
            }
            // The item order must match cases 0 to 4 in btnRun_Click.
            comboBoxAnalysis.Items.AddRange(new object[] { "Tags", "Major revisions", "Major revisions (.cs files)", "Modified files per release", "Modified assemblies per release" });
            comboBoxAnalysis.SelectedIndex = 0;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textBoxLogFile.Text = dialog.FileName;
            }
        }

        private void btnParse_Click(object sender, EventArgs e)
        {
            SVNCommitParser parser = new SVNCommitParser();
            parser.FilePath = textBoxLogFile.Text;
            parser.DBPath = strDBPath;
            parser.ProjectName = comboBoxProject.Text;
            parser.ProjectDescription = textBoxDescription.Text;
            long iMissingRevisions;
            if (!parser.Parse(out arrCommitRecords, out iMissingRevisions))
            {
                labelStatus.Text = "Cannot read the log file " + parser.FilePath;
                return;
            }
            VersionRevisionMap.DBPath = strDBPath;
            // && short-circuits: the PID is looked up only after the project row exists, and
            // commits are stored only when a PID was found.
            bool bStored = parser.StoreProjectName() && VersionRevisionMap.GetPID(parser.ProjectName, out strPID) && parser.StoreCommitRecord(arrCommitRecords);
            labelStatus.Text = arrCommitRecords.Count + " commits read, " + iMissingRevisions + " revisions missing" + (bStored ? ", stored as project " + strPID : ", not stored");
        }

        private SVNCommitAnalyzer CreateAnalyzer()
        {
            // The filters change the records, so the analyzer works on a copy of the parsed ones.
            ArrayList arrCopy = new ArrayList();
            foreach (CommitRecord cr in arrCommitRecords)
            {
                // Only the file list is copied; the CommitFileChange objects inside it are shared
                // with the parsed records.
                arrCopy.Add(new CommitRecord { Revision = cr.Revision, Author = cr.Author, Actions = cr.Actions, DateStamp = cr.DateStamp, BugID = cr.BugID, Message = cr.Message, FileList = new ArrayList(cr.FileList) });
            }
            SVNCommitAnalyzer analyzer = new SVNCommitAnalyzer();
            analyzer.FilePath = textBoxLogFile.Text;
            analyzer.DBPath = strDBPath;
            analyzer.ProjectName = comboBoxProject.Text;
            analyzer.PID = strPID;
            analyzer.CheckSourceRoot = checkSourceRoot.Checked;
            analyzer.CheckTestRoot = checkTestRoot.Checked;
            analyzer.CheckExampleRoot = checkExampleRoot.Checked;
            analyzer.CommitRecords = arrCopy;
            return analyzer;
        }

        private void btnRootFolders_Click(object sender, EventArgs e)
        {
            SVNCommitAnalyzer analyzer = CreateAnalyzer();
            ArrayList arrCandidates;
            // The selected index is cast directly, so the items Source, Test and Example must keep
            // the order of RootFolderKind's values.
            RootFolderKind kind = (RootFolderKind)comboBoxRootKind.SelectedIndex;
            if (kind == RootFolderKind.SourceRoot)
            {
                analyzer.GetAllSlnRootFoldersFromCommitRecords(out arrCandidates);
            }
            else if (kind == RootFolderKind.TestRoot)
            {
                analyzer.GetAllTestRootFoldersFromCommitRecords(out arrCandidates);
            }
            else
            {
                analyzer.GetAllExampleRootFoldersFromCommitRecords(out arrCandidates);
            }
            RootFolderConfiguration configuration = new RootFolderConfiguration();
            configuration.m_arrCandidateRootFolderPaths = arrCandidates;
            // The selected paths are stored only when the dialog closes with OK.
            if (configuration.ShowDialog() == DialogResult.OK)
            {
                RootFolder.DBPath = strDBPath;
                bool bStored = RootFolder.SetRootFolders(strPID, comboBoxProject.Text, kind, configuration.m_arrSelectedRootFolderPaths);
                labelStatus.Text = configuration.m_arrSelectedRootFolderPaths.Count + " " + kind + " folders " + (bStored ? "stored" : "not stored");
            }
        }

        private void btnVersions_Click(object sender, EventArgs e)
        {
            ArrayList arrTags;
            // The tags must arrive in revision order. For example, v1 at revision 100 and v2 at
            // 250 give v1 as 0–100 and v2 as 101–250.
            CreateAnalyzer().FindRevisionOfTags(out arrTags);
            // A tag's version ends at the revision the tag copies; the next starts after it.
            ArrayList arrVersionRevisionMap = new ArrayList();
            long iStartRevision = 0;
            foreach (RevisionTag rt in arrTags)
            {
                VersionRevision vr = new VersionRevision();
                vr.Version = rt.Tag;
                vr.StartRevision = iStartRevision;
                vr.EndRevision = rt.CopyFromRevision;
                arrVersionRevisionMap.Add(vr);
                iStartRevision = rt.CopyFromRevision + 1;
            }
            VersionRevisionMap.DBPath = strDBPath;
            bool bStored = VersionRevisionMap.AddVersionRevisionMap(strPID, comboBoxProject.Text, arrVersionRevisionMap);
            dataGridView.DataSource = arrTags;
            labelStatus.Text = arrTags.Count + " versions " + (bStored ? "stored" : "not stored");
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            SVNCommitAnalyzer analyzer = CreateAnalyzer();
            // Filters run in this fixed order on the copy, and the status count reflects what is
            // left after them.
            if (checkFilterInvalid.Checked)
            {
                analyzer.FilterInvalidChangedFilesFoldersCommits();
            }
            if (checkFilterLocal.Checked)
            {
                analyzer.FilterLocalRevisions();
            }
            if (checkFilterDeletedProject.Checked)
            {
                analyzer.FilterDeletedProjectRevisions();
            }

            ArrayList arrResults;
            bool bResult = true;
            // Tags and major revisions always report success; only the per-release counts can
            // fail, and then the status names the missing version map.
            switch (comboBoxAnalysis.SelectedIndex)
            {
                case 0:
                    analyzer.FindRevisionOfTags(out arrResults);
                    break;
                case 1:
                    analyzer.FindMajorRevisions(out arrResults);
                    break;
                case 2:
                    analyzer.FindMajorRevisions_FilteredCsprojChanges(out arrResults);
                    break;
                case 3:
                    bResult = analyzer.CalcNoOfModifiedFilesPerCommitPerRelease(out arrResults);
                    break;
                default:
                    bResult = analyzer.CalcNoOfModifiedAssembliesPerCommitPerRelease(out arrResults);
                    break;
            }
            dataGridView.DataSource = arrResults;
            labelStatus.Text = bResult ? arrResults.Count + " rows from " + analyzer.CommitRecords.Count + " commits" : "No version map stored for the project";
        }

        /// <summary>
        /// Builds and wires every control. The root-kind and analysis boxes are DropDownList, so
        /// only the listed items can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            ClientSize = new System.Drawing.Size(880, 550);
            textBoxLogFile = new TextBox { Location = new System.Drawing.Point(90, 10), Width = 500 };
            Button btnBrowse = new Button { Text = "Browse...", Location = new System.Drawing.Point(600, 8) };
            comboBoxProject = new ComboBox { Location = new System.Drawing.Point(90, 38), Width = 200 };
            textBoxDescription = new TextBox { Location = new System.Drawing.Point(390, 38), Width = 200 };
            Button btnParse = new Button { Text = "Parse", Location = new System.Drawing.Point(600, 36) };
            comboBoxRootKind = new ComboBox { Location = new System.Drawing.Point(90, 68), Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
            comboBoxRootKind.Items.AddRange(new object[] { "Source", "Test", "Example" });
            comboBoxRootKind.SelectedIndex = 0;
            Button btnRootFolders = new Button { Text = "Root Folders", Location = new System.Drawing.Point(220, 66), Width = 100 };
            Button btnVersions = new Button { Text = "Versions from Tags", Location = new System.Drawing.Point(330, 66), Width = 130 };
            checkSourceRoot = new CheckBox { Text = "Source roots", Location = new System.Drawing.Point(10, 98), Width = 110 };
            checkTestRoot = new CheckBox { Text = "Test roots", Location = new System.Drawing.Point(120, 98), Width = 100 };
            checkExampleRoot = new CheckBox { Text = "Example roots", Location = new System.Drawing.Point(220, 98), Width = 110 };
            checkFilterInvalid = new CheckBox { Text = "Filter invalid files", Location = new System.Drawing.Point(340, 98), Width = 130 };
            checkFilterLocal = new CheckBox { Text = "Filter local revisions", Location = new System.Drawing.Point(470, 98), Width = 150 };
            checkFilterDeletedProject = new CheckBox { Text = "Filter deleted-project revisions", Location = new System.Drawing.Point(620, 98), Width = 200 };
            comboBoxAnalysis = new ComboBox { Location = new System.Drawing.Point(90, 128), Width = 250, DropDownStyle = ComboBoxStyle.DropDownList };
            Button btnRun = new Button { Text = "Run", Location = new System.Drawing.Point(350, 126) };
            dataGridView = new DataGridView { Location = new System.Drawing.Point(10, 158), Size = new System.Drawing.Size(860, 360), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, ReadOnly = true };
            labelStatus = new Label { Location = new System.Drawing.Point(10, 525), Width = 860, Anchor = AnchorStyles.Bottom | AnchorStyles.Left, Text = "Ready" };
            btnBrowse.Click += btnBrowse_Click;
            btnParse.Click += btnParse_Click;
            btnRootFolders.Click += btnRootFolders_Click;
            btnVersions.Click += btnVersions_Click;
            btnRun.Click += btnRun_Click;
            Controls.AddRange(new Control[] {
                new Label { Text = "Log file:", Location = new System.Drawing.Point(10, 13), Width = 80 }, textBoxLogFile, btnBrowse,
                new Label { Text = "Project:", Location = new System.Drawing.Point(10, 41), Width = 80 }, comboBoxProject,
                new Label { Text = "Description:", Location = new System.Drawing.Point(300, 41), Width = 85 }, textBoxDescription, btnParse,
                new Label { Text = "Root folders:", Location = new System.Drawing.Point(10, 71), Width = 80 }, comboBoxRootKind, btnRootFolders, btnVersions,
                checkSourceRoot, checkTestRoot, checkExampleRoot, checkFilterInvalid, checkFilterLocal, checkFilterDeletedProject,
                new Label { Text = "Analysis:", Location = new System.Drawing.Point(10, 131), Width = 80 }, comboBoxAnalysis, btnRun, dataGridView, labelStatus });
            Text = "SYVEZA CommitParser";
        }

        private TextBox textBoxLogFile;
        private ComboBox comboBoxProject;
        private TextBox textBoxDescription;
        private ComboBox comboBoxRootKind;
        private CheckBox checkSourceRoot;
        private CheckBox checkTestRoot;
        private CheckBox checkExampleRoot;
        private CheckBox checkFilterInvalid;
        private CheckBox checkFilterLocal;
        private CheckBox checkFilterDeletedProject;
        private ComboBox comboBoxAnalysis;
        private DataGridView dataGridView;
        private Label labelStatus;
    }
}
