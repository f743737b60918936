/*
 * Exercises the CommitAnalysis window, and the parser and analyzer behind it, against data/svn.log
 * and a fresh test database. OpenWindow parses the log into project 1. Run sets the filter check
 * boxes and the analysis index, clicks Run and returns the list bound to the grid. Tests check the
 * status label, rows stored in the database or typed result rows. Some checks call
 * SVNCommitParser, SVNCommitAnalyzer and RootFolder directly rather than through the window.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SYVEZA.CommitParser;
using SYVEZA.DataQuery.Commit;
using Xunit;

namespace SYVEZA.Tests
{
    /// <summary>
    /// CommitAnalysis over data/svn.log: revisions 1 to 32 without 17 and 18; assemblies Shop,
    /// Data (deleted in 20), Store, Shop.Tests, Store.Tests and Examples/Demo under /trunk; tags
    /// 1.0, 2.0 and 2.1 copied from revisions 9, 24 and 30.
    /// </summary>
    public class CommitParserTests
    {
        /// <summary>
        /// A new instance, and so a new database, is made for each test.
        /// </summary>
        private TestDatabase db = new TestDatabase();

        private FormDriver OpenWindow(string strLogFile)
        {
            Environment.CurrentDirectory = db.Folder;
            FormDriver window = new FormDriver(new CommitAnalysis());
            // The log is read from the data folder next to the test assembly.
            window.Get<TextBox>("textBoxLogFile").Text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", strLogFile);
            window.Get<ComboBox>("comboBoxProject").Text = "Shop";
            window.Get<TextBox>("textBoxDescription").Text = "shop history";
            // Every window starts by parsing, so the project and its commits are stored before any
            // other button is clicked.
            window.Click("btnParse_Click");
            return window;
        }

        private static string Status(FormDriver window)
        {
            return window.Get<Label>("labelStatus").Text;
        }

        private static IList Run(FormDriver window, int iAnalysis, params string[] arrChecks)
        {
            // Each call sets all five boxes and checks only the ones named, so choices from an
            // earlier Run never carry over.
            foreach (string strCheck in new[] { "checkTestRoot", "checkExampleRoot", "checkFilterInvalid", "checkFilterLocal", "checkFilterDeletedProject" })
            {
                window.Get<CheckBox>(strCheck).Checked = arrChecks.Contains(strCheck);
            }
            // As used here, index 0 lists the tags, 1 and 2 the major revisions, 3 the modified
            // files per release and 4 the modified assemblies per release.
            window.Get<ComboBox>("comboBoxAnalysis").SelectedIndex = iAnalysis;
            window.Click("btnRun_Click");
            return (IList)window.Get<DataGridView>("dataGridView").DataSource;
        }

        [Fact]
        public void ParseStoresTheProjectAndItsCommits()
        {
            FormDriver window = OpenWindow("svn.log");
            // Revisions 1 to 32, less 17 and 18, make 30 commits with 2 missing.
            Assert.Equal("30 commits read, 2 revisions missing, stored as project 1", Status(window));
            Assert.Equal(new object[] { "Shop", "shop history" }, db.Query("SELECT Name, Description FROM Project WHERE ID=1").Rows[0].ItemArray);
            // The commits table holds file-level fields such as FileAction, so 30 revisions take
            // 51 rows; counts and integer columns come back as long.
            Assert.Equal(51L, db.Query("SELECT COUNT(*) FROM commits WHERE PID=1").Rows[0][0]);
            DataRow drCopy = db.Query("SELECT Author, Message, FileAction, CopyFromPath, CopyFromRevision FROM commits WHERE Revision=16").Rows[0];
            // A replaced path keeps the place it was copied from: Item.cs at revision 8.
            Assert.Equal(new object[] { "bob", "Restore item", "Replaced", "/trunk/Shop/Item.cs", 8L }, drCopy.ItemArray);
            // Message lines are joined with Environment.NewLine.
            Assert.Equal("Use cache" + Environment.NewLine + "in the cart", db.Query("SELECT Message FROM commits WHERE Revision=15").Rows[0][0]);

            window = OpenWindow("missing.log");
            // A missing log is reported in the status label rather than thrown.
            Assert.StartsWith("Cannot read the log file", Status(window));
        }

        [Fact]
        public void RootFoldersAreOfferedAndTheSelectionStored()
        {
            FormDriver window = OpenWindow("svn.log");
            // Index 1 selects TestRoot, as the status text below confirms.
            window.Get<ComboBox>("comboBoxRootKind").SelectedIndex = 1;
            ArrayList arrOffered = null;
            DialogResult drAfterNo = DialogResult.OK;
            // The callback gets each dialog the click opens: the configuration dialog and, from
            // inside it, the add-path dialog.
            window.Click("btnRootFolders_Click", dialog =>
            {
                if (dialog is AddingRootFolderPath)
                {
                    dialog.Controls.OfType<TextBox>().Single().Text = "/branches/exp/";
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                    return;
                }
                RootFolderConfiguration configuration = (RootFolderConfiguration)dialog;
                // Answering No to OK or to Cancel keeps the dialog open.
                FormDriver.Answer = DialogResult.No;
                FormDriver.PerformClick(configuration, "btnOK");
                FormDriver.PerformClick(configuration, "btnCancel");
                FormDriver.Answer = DialogResult.Yes;
                // Both No answers leave DialogResult at None, which is checked below.
                drAfterNo = configuration.DialogResult;
                // Taken before the add-path click, so it holds only the offered candidates.
                arrOffered = configuration.m_arrCandidateRootFolderPaths;
                FormDriver.PerformClick(configuration, "btnAddRootFolderPath");
                CheckBox checkTagsBranches = (CheckBox)configuration.Controls.Find("checkTagsBranches", true)[0];
                checkTagsBranches.Checked = true;
                checkTagsBranches.Checked = false;
                FormDriver.PerformClick(configuration, "btnOK");
            });
            Assert.Equal(DialogResult.None, drAfterNo);
            // The offered test roots are the two .Tests assemblies under /trunk.
            Assert.Equal(new[] { "/trunk/Shop.Tests/", "/trunk/Store.Tests/" }, arrOffered.Cast<string>());
            Assert.Equal("2 TestRoot folders stored", Status(window));
            Assert.Equal(new object[] { "/trunk/Shop.Tests/", "/trunk/Store.Tests/" },
                db.Query("SELECT FolderPath FROM ProjectFolderMap WHERE PID=1 AND FolderKind='TestRoot' ORDER BY FolderPath").Rows.Cast<DataRow>().Select(dr => dr[0]));

            // Source roots are the solutions' folders; example roots the demo and sample ones.
            ArrayList arrFolders;
            // These records are parsed straight from the log, without the window or the database.
            SVNCommitAnalyzer analyzer = new SVNCommitAnalyzer { CommitRecords = ParsedRecords() };
            analyzer.GetAllSlnRootFoldersFromCommitRecords(out arrFolders);
            // Only /trunk/ holds a solution, so it is the one source root.
            Assert.Equal(new[] { "/trunk/" }, arrFolders.Cast<string>());
            analyzer.GetAllExampleRootFoldersFromCommitRecords(out arrFolders);
            Assert.Equal(new[] { "/trunk/Examples/Demo/" }, arrFolders.Cast<string>());
        }

        private static ArrayList ParsedRecords()
        {
            ArrayList arrRecords;
            long iMissing;
            // Parse also returns the count of missing revisions, which is not needed here.
            Assert.True(new SVNCommitParser { FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "svn.log") }.Parse(out arrRecords, out iMissing));
            return arrRecords;
        }

        [Fact]
        public void VersionsComeFromTheTags()
        {
            FormDriver window = OpenWindow("svn.log");
            window.Click("btnVersions_Click");
            Assert.Equal("3 versions stored", Status(window));
            // Each range ends at a tag's copy source (9, 24, 30) and starts one after the previous
            // end, with the first starting at 0.
            Assert.Equal(new[] { "1.0 0 9", "2.0 10 24", "2.1 25 30" },
                db.Query("SELECT Version, StartRevision, EndRevision FROM ProjectVersionMap WHERE PID=1 ORDER BY EndRevision").Rows.Cast<DataRow>().Select(dr => string.Join(" ", dr.ItemArray)));
        }

        [Fact]
        public void AnalysesPerReleaseAndPerRevision()
        {
            FormDriver window = OpenWindow("svn.log");
            Run(window, 3);
            // With no versions stored, the per-release analysis only reports this status.
            Assert.Equal("No version map stored for the project", Status(window));
            window.Click("btnVersions_Click");
            // DBPath is static, so it must point at this test's database before SetRootFolders
            // writes to it.
            RootFolder.DBPath = db.FilePath;
            // Stored directly, so the checks below can filter out test and example files.
            Assert.True(RootFolder.SetRootFolders("1", "Shop", RootFolderKind.TestRoot, new ArrayList { "/trunk/Shop.Tests/", "/trunk/Store.Tests/" }));
            Assert.True(RootFolder.SetRootFolders("1", "Shop", RootFolderKind.ExampleRoot, new ArrayList { "/trunk/Examples/Demo/" }));

            // Analysis 0 lists the three tags in order.
            Assert.Equal(new[] { "1.0", "2.0", "2.1" }, Run(window, 0).Cast<RevisionTag>().Select(rt => rt.Tag));

            // Without .sln files, tag copies, test and example files: 7, 9 and 3 commits.
            Assert.Equal(new[] { "1.0 7 12", "2.0 9 18", "2.1 3 4" }, Run(window, 3, "checkFilterInvalid", "checkTestRoot", "checkExampleRoot").Cast<CommitNoOfModifiedFilesRelease>()
                .Select(r => r.Release + " " + r.NoOfValidCommits + " " + r.NoOfValidModifiedFiles));
            // Files outside every assembly (readme.txt, the solution, the tags) modify none.
            Assert.Equal(new[] { "1.0 9 11", "2.0 11 14", "2.1 4 5" }, Run(window, 4).Cast<CommitNoOfModifiedAssembliesRelease>()
                .Select(r => r.Release + " " + r.NoOfValidCommits + " " + r.NoOfValidModifiedComponents));

            // A record without a file list is dropped by the filter.
            SVNCommitAnalyzer analyzer = new SVNCommitAnalyzer { CommitRecords = new ArrayList { new CommitRecord { Revision = 33 } } };
            analyzer.FilterInvalidChangedFilesFoldersCommits();
            // The filtered result is read back through CommitRecords.
            Assert.Empty(analyzer.CommitRecords);

            // Revisions that touch two or more assemblies.
            long[] arrGlobal = { 4, 6, 15, 20, 22, 28 };
            // Either filter keeps the same six revisions.
            Assert.Equal(arrGlobal, Run(window, 1, "checkFilterLocal").Cast<MajorRevisionData>().Select(m => m.Revision));
            Assert.Equal(arrGlobal, Run(window, 1, "checkFilterDeletedProject").Cast<MajorRevisionData>().Select(m => m.Revision));
            // In revision 20, where the Data assembly is deleted, the counts are one deleted, none
            // added and one modified assembly, plus two deleted files and one modified file.
            MajorRevisionData mrdDrop = Run(window, 2, "checkFilterLocal").Cast<MajorRevisionData>().Single(m => m.Revision == 20);
            Assert.Equal(new[] { 1, 0, 1, 2, 1 }, new[] { mrdDrop.CountComponentDeletion, mrdDrop.CountComponentAddition, mrdDrop.CountComponentModification, mrdDrop.CountFileDeletion, mrdDrop.CountFileModification });
        }

        [Fact]
        public void OnlyCodeFilesMakeAMajorRevisionOfCsFiles()
        {
            FormDriver window = OpenWindow("svn.log");
            // Revision 24 changes readme.txt and Store.csproj: a modified assembly, but no .cs file.
            Assert.Equal(1, Run(window, 1).Cast<MajorRevisionData>().Single(m => m.Revision == 24).CountComponentModification);
            Assert.Equal(0, Run(window, 2).Cast<MajorRevisionData>().Single(m => m.Revision == 24).CountComponentModification);
            // Revision 1 adds Shop.csproj and Cart.cs: an added assembly, not a modified one.
            MajorRevisionData mrdImport = Run(window, 1).Cast<MajorRevisionData>().Single(m => m.Revision == 1);
            Assert.Equal(new[] { 1, 0, 1 }, new[] { mrdImport.CountComponentAddition, mrdImport.CountComponentModification, mrdImport.CountFileAddition });
        }
    }
}
