/*
 * Analyzes a list of SVN commit records. It prunes file changes and commits that fall outside
 * configured source, test and example root folders. It maps each changed file to the "assembly"
 * folder that holds a .csproj, and from that derives per-release counts, tag creations and
 * per-commit component change summaries. Assembly folders are learned from .csproj paths in
 * CommitRecords, while source, test and example roots and release revision ranges come from
 * database queries that use DBPath, PID and ProjectName. Folder lists are cached per PID in lazily
 * built properties, and the filter methods rewrite CommitRecords in place, so later calls see the
 * reduced list.
 */
using System;
using System.Collections;

namespace SYVEZA.CommitParser
{

	//
	// This class contains analysis methods for SVNParser results
	//
	public class SVNCommitAnalyzer
	{
		#region Members

		public string FilePath { get; set; }     // The file path of the commit data source
        /// <summary>
        /// Copied into the static DBPath of the query classes right before each database lookup, so
        /// it must be set before any root-folder check or release count runs; being static, that
        /// value is shared by every user of those classes.
        /// </summary>
        public string DBPath { get; set; }
        public string ProjectName { get; set; }
        /// <summary>
        /// Key for every cached folder list: when it differs from the PID a list was built for, the
        /// next read of that list rebuilds it.
        /// </summary>
        public string PID { get; set; }
        /// <summary>
        /// Each flag turns on one check in IsFileUnderConsideration; with all three false only the
        /// path-shape test in IsFilePathValid applies.
        /// </summary>
        public bool CheckSourceRoot { get; set; }
        public bool CheckTestRoot { get; set; }
        public bool CheckExampleRoot { get; set; }
        /// <summary>
        /// Holds CommitRecord objects. FilterInvalidChangedFilesFoldersCommits,
        /// FilterLocalRevisions and FilterDeletedProjectRevisions remove items from this list, and
        /// from each record's FileList, in place, so the order of filter calls changes what the
        /// counting and summary methods see.
        /// </summary>
        public ArrayList CommitRecords { get; set; }


        ////////////////SVN工作目录中所有Assemblies组件文件夹的根目录列表////////////////
        private ArrayList _arrAssemblyFolderPath = null; // SVN工作目录中所有Assemblies组件文件夹的根目录列表
        /// <summary>
        /// Assembly roots come from CommitRecords, not the database, and are rebuilt only when PID
        /// changes; replacing or filtering CommitRecords under the same PID keeps the old list.
        /// </summary>
        private ArrayList AssemblyRootFolders
        {
            get
            {
                if (m_strAssemblyPID != PID)
                {
                    // The out parameter replaces the cached list wholesale with a fresh one built
                    // from the current CommitRecords.
                    GetAllAssemblyRootFoldersFromCommitRecords(out _arrAssemblyFolderPath);
                    m_strAssemblyPID = PID;
                }

                return _arrAssemblyFolderPath;
            }
        }

        private ArrayList _arrSourceRootFolderPaths = null; // SVN工作目录中Source代码文件夹的根目录列表
        private ArrayList SourceRootFolderPaths
        {
            get
            {
                // The key is stored only when the query succeeds, so a failed lookup is retried on
                // the next read, while a successful but empty result stays cached.
                if (m_strSourcePID != PID)
                {
                    SYVEZA.DataQuery.Commit.RootFolder.DBPath = DBPath;
                    bool bResult = SYVEZA.DataQuery.Commit.RootFolder.GetRootFolders(PID, ProjectName,
                        DataQuery.Commit.RootFolderKind.SourceRoot, out _arrSourceRootFolderPaths);
                    if (bResult)
                        m_strSourcePID = PID;
                }

                return _arrSourceRootFolderPaths;
            }
        }

        private ArrayList _arrTestRootFolderPaths = null; // SVN工作目录中Tests测试文件夹的根目录列表
        private ArrayList TestRootFolderPaths
        {
            get
            {
                // Same caching as SourceRootFolderPaths but for the test root kind; the key is
                // stored only after a successful query.
                if (m_strTestPID != PID)
                {
                    SYVEZA.DataQuery.Commit.RootFolder.DBPath = DBPath;
                    bool bResult = SYVEZA.DataQuery.Commit.RootFolder.GetRootFolders(PID, ProjectName,
                        DataQuery.Commit.RootFolderKind.TestRoot, out _arrTestRootFolderPaths);
                    if (bResult)
                        m_strTestPID = PID;
                }

                return _arrTestRootFolderPaths;
            }
        }

        private ArrayList _arrExampleRootFolderPaths = null; // SVN工作目录中Examples实例文件夹的根目录列表
        private ArrayList ExampleRootFolderPaths
        {
            get
            {
                // Same caching as SourceRootFolderPaths but for the example root kind; the key is
                // stored only after a successful query.
                if (m_strExamplePID != PID)
                {
                    SYVEZA.DataQuery.Commit.RootFolder.DBPath = DBPath;
                    bool bResult = SYVEZA.DataQuery.Commit.RootFolder.GetRootFolders(PID, ProjectName,
                        DataQuery.Commit.RootFolderKind.ExampleRoot, out _arrExampleRootFolderPaths);
                    if (bResult)
                        m_strExamplePID = PID;
                }

                return _arrExampleRootFolderPaths;
            }
        }
		#endregion

        #region Filter Invalid changed files,folders and commits
        //判断是否是考虑范围内的文件:(in source code || out of test code) && out of examples code
        private bool IsFileUnderConsideration(string strFilePath)
        {
            // Checks run in a fixed order: path shape first, then the source-root requirement,
            // then the test and example exclusions; the first failing check rejects the file.
            if (!IsFilePathValid(strFilePath))
                return false;


            if (CheckSourceRoot && !IsFileUnderSourceRootFolders(strFilePath))
                return false;

            if (CheckTestRoot && IsFileUnderTestRootFolders(strFilePath))
                return false;
            
            if (CheckExampleRoot &&  IsFileUnderExampleRootFolders(strFilePath))
                return false;

            return true;
        }

        //判断是否是正常包含函数的文件;是否满足判断文件为函数文件的条件
        private bool IsFilePathValid(string strFilePath)
        {
            bool bResult = true;

            if (strFilePath == null || strFilePath.Length == 0)
                return false;

            // Extract the file name from the file path
            int nLastIndex = strFilePath.LastIndexOf('/');
            // A path needs at least one '/' and a '.' after the last '/': '/trunk/src/Foo.cs'
            // passes with extension 'cs', '/trunk/Makefile' fails for lack of a dot, and
            // '/trunk.v2/README' fails because its only dot (index 6) comes before the last slash
            // (index 9).
            if (nLastIndex == -1)
                return false;

            // Extract the file extension from the file name
            int nDotIndex = strFilePath.LastIndexOf('.');
            if (nDotIndex == -1)
                return false;
            if (nDotIndex < nLastIndex)
                return false;

            // Everything after the last dot is the extension; it is lowercased before the compare
            // below, so 'App.SLN' is rejected as well.
            string strExtension = strFilePath.Substring(strFilePath.LastIndexOf('.') + 1);

            // Ignore all .sln files
            if (strExtension.ToLower() == "sln")
                return false;

            return bResult;
        }

        //是否在定义的代码源文件目录中
        private bool IsFileUnderSourceRootFolders(string strFilePath)
        {
            bool bResult = false;

            // With an empty or missing source list every file fails this check, so with
            // CheckSourceRoot set the filter then removes every file and every commit.
            if (SourceRootFolderPaths == null || SourceRootFolderPaths.Count == 0)
                return false;

            //判断路径字符串中是否有任意代码源文件夹名，如所有代码源文件夹名是bfgs，poisson,则任意文件路径下的字符串只要有，且该字符串的第一个
            foreach (string strPath in SourceRootFolderPaths)
            {
                // IndexOf == 0 is a prefix test: the file path must begin with the root path
                // itself, not merely contain it somewhere later.
                if (strFilePath.IndexOf(strPath) == 0)
                {
                    bResult = true;
                    break;
                }
            }

            return bResult;
        }

        //是否在定义的测试文件目录中
        private bool IsFileUnderTestRootFolders(string strFilePath)
        {
            bool bResult = false;
            // A null or empty test list means no file is treated as test code, so CheckTestRoot
            // then excludes nothing.
            if (TestRootFolderPaths == null || TestRootFolderPaths.Count == 0)
                return false;

            //判断路径字符串中是否有任意测试文件夹名，如所有测试文件夹名是test,tests;如某文件路径中包含/正式源代码/test/则此文件为测试文件
            foreach (string strPath in TestRootFolderPaths)
            {
                // Same prefix test as for source roots; the first matching root ends the loop.
                if (strFilePath.IndexOf(strPath) == 0)
                {
                    bResult = true;
                    break;
                }
            }

            return bResult;
        }

        //是否在定义的实例文件目录中
        private bool IsFileUnderExampleRootFolders(string strFilePath)
        {
            bool bResult = false;
            // A null or empty example list means no file is treated as example code, so
            // CheckExampleRoot then excludes nothing.
            if (ExampleRootFolderPaths == null || ExampleRootFolderPaths.Count == 0)
                return false;

            //判断路径字符串中是否有任意试验代码文件夹名，如所有试验代码文件夹名是tutorials,如某文件路径中包含/源代码/tutorials则此文件为试例代码文件
            foreach (string strPath in ExampleRootFolderPaths)
            {
                // Same prefix test as for source roots; the first matching root ends the loop.
                if (strFilePath.IndexOf(strPath) == 0)
                {
                    bResult = true;
                    break;
                }
            }

            return bResult;
        }

        //过滤掉不在代码源文件目录和测试源程序文件目录的文件（即实例或其他文件）及包含这些文件的提交记录
        public void FilterInvalidChangedFilesFoldersCommits()
        {
            // The early return keeps the first CommitRecords[i] access in the do-while from
            // running on an empty list.
            if (CommitRecords == null || CommitRecords.Count == 0)
                return;

            bool bIsCommitRecordEmpty = false;
            CommitRecord cr;
            CommitFileChange cfc;

            int i = 0;
            // Records are removed in place: i moves forward only when the current record is kept,
            // because RemoveAt shifts the next record into slot i.
            do
            {
                bIsCommitRecordEmpty = false;

                cr = (CommitRecord)CommitRecords[i];

                if (cr.FileList == null || cr.FileList.Count == 0)
                    bIsCommitRecordEmpty = true;
                else
                {
                    //如果修改过的文件不是设定范围的文件，则将文件从修改列表中移除，否则判断下个文件是否有效
                    int j = 0;
                    bool bIsToBeRemoved = false;

                    // Same in-place pattern for files: j advances past kept files, and removing a
                    // rejected file brings the next one into index j. The else branch guarantees
                    // FileList has at least one item when this loop starts.
                    do
                    {
                        bIsToBeRemoved = false;
                        cfc = (CommitFileChange)cr.FileList[j];

                        // Every file goes through the same consideration test, which may trigger
                        // the lazy database lookups of the root-folder properties on first use.
                        if (!IsFileUnderConsideration(cfc.FilePath)) // Not valid file
                        {
                            bIsToBeRemoved = true;
                        }
                        else // valid file
                        {
                            j++;
                        }

                        if (bIsToBeRemoved)
                            cr.FileList.RemoveAt(j);

                    } while (j < cr.FileList.Count);

                }

                // Checked again after filtering, since removing every file leaves the record empty
                // and then the record itself is dropped.
                if (cr.FileList == null || cr.FileList.Count == 0)
                    bIsCommitRecordEmpty = true;

                if (bIsCommitRecordEmpty)
                    CommitRecords.RemoveAt(i);
                else
                    i++; //判断下一个提交记录是否有效

            } while (i < CommitRecords.Count);
        }
        #endregion


        #region 验收指标统计，分 Release 或 Revision
        /// <summary>
        /// Filled by CalcModifiedAssembliesPerCommit with one entry per commit that touches at
        /// least one assembly folder, holding the revision and that commit's distinct folders.
        /// </summary>
        private ArrayList m_arrCommitModifiedAssemblies = null;
        
        //Release
        public bool CalcNoOfModifiedFilesPerCommitPerRelease(out ArrayList arrNoOfModifiedFilesPerRelease)
        {
            bool bResult = true;
            arrNoOfModifiedFilesPerRelease = new ArrayList();

            // Get version map beforehand
            DataQuery.Commit.VersionRevisionMap.DBPath = DBPath;
            ArrayList arrVersionRevMaps;
            // Release ranges are loaded first; on a failed or empty lookup the method returns
            // false and the out list stays empty.
            bResult = DataQuery.Commit.VersionRevisionMap.GetReleaseRevisionMap(PID, ProjectName, out arrVersionRevMaps);
            if (!bResult)
                return false;

            if (arrVersionRevMaps == null || arrVersionRevMaps.Count == 0)
                return false;

            /////获取版本信息并存储到arrNoOfValidCommitPerRelease中////////
            // Prepare release related data results
            ArrayList arrReleases = new ArrayList();
            CommitNoOfModifiedFilesRelease noOfMFRelease;
            // Builds one result entry per release range, in map order, plus a parallel list of
            // version strings, so IndexOf on a version yields the matching result index. If two
            // ranges share a version string, IndexOf finds the first and both ranges' commits add
            // to that entry.
            foreach (Utility.VersionRevision vrMap in arrVersionRevMaps)
            {
                noOfMFRelease = new CommitNoOfModifiedFilesRelease();
                noOfMFRelease.EndRevision = vrMap.EndRevision;
                noOfMFRelease.StartRevision = vrMap.StartRevision;
                noOfMFRelease.Release = vrMap.Version;
                
                arrNoOfModifiedFilesPerRelease.Add(noOfMFRelease);
                arrReleases.Add(vrMap.Version);
            }

            int nIndex;
            //Count
            foreach (CommitRecord cr in CommitRecords)
            {
                //Get the release version
                string strVersion = "";
                // Each commit goes to the first range with StartRevision <= Revision <=
                // EndRevision. With 1.0 = [1,50] and 1.1 = [51,120], revision 60 with 3 changed
                // files adds 1 to NoOfValidCommits and 3 to NoOfValidModifiedFiles of 1.1.
                foreach (Utility.VersionRevision vrMap in arrVersionRevMaps)
                {
                    if (cr.Revision <= vrMap.EndRevision &&
                            cr.Revision >= vrMap.StartRevision)
                    {
                        strVersion = vrMap.Version;
                        break;
                    }
                }
                // A revision outside every range keeps the empty version and is left out of all
                // totals.
                if (strVersion == null || strVersion.Length == 0)
                {
                    continue;
                }

                //Add the value to coordinated release version
                nIndex = arrReleases.IndexOf(strVersion);
                ((CommitNoOfModifiedFilesRelease)arrNoOfModifiedFilesPerRelease[nIndex]).NoOfValidCommits += 1;
                ((CommitNoOfModifiedFilesRelease)arrNoOfModifiedFilesPerRelease[nIndex]).NoOfValidModifiedFiles += cr.FileList.Count;
            }

            return true;
        }
        
        public bool CalcNoOfModifiedAssembliesPerCommitPerRelease(out ArrayList arrNoOfModifiedAssembliesPerRelease)
        {
            bool bResult = true;
            arrNoOfModifiedAssembliesPerRelease = new ArrayList();

            // Get version map beforehand
            DataQuery.Commit.VersionRevisionMap.DBPath = DBPath;
            ArrayList arrVersionRevMaps;
            // Same release-range setup and lookup as CalcNoOfModifiedFilesPerCommitPerRelease, but
            // the totals come from per-commit assembly folders instead of files.
            bResult = DataQuery.Commit.VersionRevisionMap.GetReleaseRevisionMap(PID, ProjectName, out arrVersionRevMaps);
            if (!bResult)
                return false;

            if (arrVersionRevMaps == null || arrVersionRevMaps.Count == 0)
                return false;
            //所有版本信息列表
            /////获取版本信息并存储到arrNoOfValidCommitPerRelease中////////
            // Prepare release related data results
            ArrayList arrReleases = new ArrayList();
            CommitNoOfModifiedAssembliesRelease noOfMARelease;
            foreach (Utility.VersionRevision vrMap in arrVersionRevMaps)
            {
                noOfMARelease = new CommitNoOfModifiedAssembliesRelease();
                noOfMARelease.EndRevision = vrMap.EndRevision;
                noOfMARelease.StartRevision = vrMap.StartRevision;
                noOfMARelease.Release = vrMap.Version;
                
                arrNoOfModifiedAssembliesPerRelease.Add(noOfMARelease);
                arrReleases.Add(vrMap.Version);
            }

            //获取每个提交前修改的组件个数列表
            CalcModifiedAssembliesPerCommit();

            // CalcModifiedAssembliesPerCommit has just rebuilt m_arrCommitModifiedAssemblies from
            // the current CommitRecords. Commits touching no assembly folder have no entry there,
            // so they add nothing, not even to NoOfValidCommits. A commit in range [51,120]
            // touching folders A and B adds 1 commit and 2 components to that release.
            int nIndex;
            //统计每个版本发布前修改的组件个数
            foreach (CommitModifiedAssemblies cma in m_arrCommitModifiedAssemblies)
            {
                //获取某个提交所对应的版本号
                string strVersion = "";
                foreach (Utility.VersionRevision vrMap in arrVersionRevMaps)
                {
                    if (cma.Revision <= vrMap.EndRevision &&
                            cma.Revision >= vrMap.StartRevision)
                    {
                        strVersion = vrMap.Version;
                        break;
                    }
                }
                if (strVersion == null || strVersion.Length == 0)
                {
                    continue;
                }

                //根据版本号统计每个发布版本前修改的组件数
                nIndex = arrReleases.IndexOf(strVersion);
                ((CommitNoOfModifiedAssembliesRelease)arrNoOfModifiedAssembliesPerRelease[nIndex]).NoOfValidCommits += 1;
                ((CommitNoOfModifiedAssembliesRelease)arrNoOfModifiedAssembliesPerRelease[nIndex]).NoOfValidModifiedComponents += cma.ModifiedComponents.Count;
            }

            return true;
        }
        #endregion

        #region Support Functions

        //Get the list of assemblies modified grouped by commits for further analysis
        public void CalcModifiedAssembliesPerCommit()
        {
            // Rebuilt from scratch on every call, so it reflects CommitRecords as filtered at that
            // moment; the first folder lookup may also build AssemblyRootFolders from
            // CommitRecords.
            m_arrCommitModifiedAssemblies = new ArrayList();

            //寻找每个提交中所有修改文件中近似户文件夹的最大替代文件夹，将其作为提交中修改的组件文件夹
            foreach (CommitRecord cr in CommitRecords)
            {
                ArrayList arrAssemblyFolders = new ArrayList();
                
                foreach (CommitFileChange cfc in cr.FileList)
                {
                    string strAssemblyFolder;
                    // Files with no matching assembly root are ignored, and each folder is listed
                    // once per commit, so ten changed files in one project count as one component.
                    if (GetAssemblyFolderOfFile(cfc.FilePath, out strAssemblyFolder))
                    {
                        if (!arrAssemblyFolders.Contains(strAssemblyFolder))
                            arrAssemblyFolders.Add(strAssemblyFolder);
                    }
                }

                // A commit whose files map to no folder gets no entry at all.
                if (arrAssemblyFolders.Count > 0)
                {
                    CommitModifiedAssemblies cma = new CommitModifiedAssemblies();
                    cma.Revision = cr.Revision;
                    cma.ModifiedComponents = arrAssemblyFolders;
                    m_arrCommitModifiedAssemblies.Add(cma);
                }
            }

        }
        
        //在执行的改动文件的类别列表AssemblyFolders()中，寻找某改动文件filepath最接近的那个文件夹名称
        private bool GetAssemblyFolderOfFile(string strFilePath, out string strAssemblyFolder)
        {
            // Picks the longest root that prefixes the path. With roots '/trunk/Poisson/' and
            // '/trunk/Poisson/DiscreteSolutions/', '/trunk/Poisson/DiscreteSolutions/Item.cs' maps
            // to the second and '/trunk/Poisson/Item.cs' to the first. Roots built from .csproj
            // paths end in '/', so '/trunk/Poisson/' does not match '/trunk/PoissonX/a.cs'.
            strAssemblyFolder = "";

            //AssemblyRootFolders中存储每个项目的根文件夹名
            foreach (string str in AssemblyRootFolders)
            {
                //例如根文件夹名是 /tagetClass/trunk/physics/common/BFGS，
                //则此项目下修改的文件strFilePath也必须以/tagetClass/trunk/physics/common/BFGS开头，
                //而且strAssemblyFolder对应替对strFilePath类别文件列表中最接近文件路径的那个文件夹路径（以避免出现下列问题：同一个版本发布中，直接修改了Poisson/Item.cs文件，但通过函数将其放在/Poisson/DiscreteSolutions/Item.cs目录下，从而导致文件列表中更新的Item.cs文件元数据度量值并没有被更新）
                if (strFilePath.IndexOf(str) == 0 && strAssemblyFolder.Length < str.Length)
                    strAssemblyFolder = str;
            }

            // When no root matches, strAssemblyFolder stays "" and this returns false.
            return strAssemblyFolder.Length > 0;
        }

        //获取所有组件的根目录名
        private void GetAllAssemblyRootFoldersFromCommitRecords(out ArrayList arrAssemblyRootFolders)
        {
            // Every .csproj path in any commit adds its directory with trailing slash, e.g.
            // '/trunk/BFGS/BFGS.csproj' gives '/trunk/BFGS/'; duplicates are skipped and
            // first-seen order is kept.
            arrAssemblyRootFolders = new ArrayList();

            foreach (CommitRecord cr in CommitRecords)
            {
                string strFilePath;
                string strTemp;
                foreach (CommitFileChange cfc in cr.FileList)
                {
                    strFilePath = cfc.FilePath;
                    // Paths no longer than the suffix are skipped first, so the Substring start
                    // index below cannot be negative.
                    if (strFilePath.Length <= ".csproj".Length)
                        continue;
                    // Lowercasing lets '.CSPROJ' match too; the file action is not looked at, so
                    // deleted project files also define roots.
                    if (strFilePath.ToLower().Trim().Substring(strFilePath.Length-".csproj".Length) != ".csproj")
                        continue;

                    //抽取类别名称
                    strTemp = strFilePath.Substring(0, strFilePath.LastIndexOf('/') + 1);

                    if (!arrAssemblyRootFolders.Contains(strTemp))
                        arrAssemblyRootFolders.Add(strTemp);
                }
            }
        }

        //获取所有解决方案的根目录名
        public void GetAllSlnRootFoldersFromCommitRecords(out ArrayList arrSlnRootFolders)
        {
            // Same scan as GetAllAssemblyRootFoldersFromCommitRecords but for paths ending in
            // '.sln'; each solution's directory, with trailing slash, is listed once.
            arrSlnRootFolders = new ArrayList();

            foreach (CommitRecord cr in CommitRecords)
            {
                string strFilePath;
                string strTemp;
                foreach (CommitFileChange cfc in cr.FileList)
                {
                    strFilePath = cfc.FilePath;
                    if (strFilePath.Length <= ".csproj".Length)
                        continue;
                    if (strFilePath.ToLower().Trim().Substring(strFilePath.Length - ".sln".Length) != ".sln")
                        continue;

                    //抽取类别名称
                    strTemp = strFilePath.Substring(0, strFilePath.LastIndexOf('/') + 1);

                    if (!arrSlnRootFolders.Contains(strTemp))
                        arrSlnRootFolders.Add(strTemp);
                }
            }
        }

        //求出所有PID项目中测试代码的根目录名
        public void GetAllTestRootFoldersFromCommitRecords(out ArrayList arrTestRootFolders)
        {
            ArrayList arrAssemblyFolders;
            GetAllAssemblyRootFoldersFromCommitRecords(out arrAssemblyFolders);

            ArrayList arrSlnFolder;
            GetAllSlnRootFoldersFromCommitRecords(out arrSlnFolder);

            // Candidates are every assembly folder and every solution folder seen in
            // CommitRecords, judged by name alone. '/trunk/Foo.Tests/' qualifies through '.test'
            // and '/trunk/UnitTest/' through the 'test/' ending, while '/trunk/Testing/' does not.
            // There is no duplicate check across the two lists, so a qualifying folder holding
            // both a .csproj and a .sln is added twice.
            arrTestRootFolders = new ArrayList();
            if (arrAssemblyFolders != null)
            {
                foreach (string folder in arrAssemblyFolders)
                {
                    //将包含tests、test的组件文件夹名称定义为测试代码目录
                    if (folder.ToLower().EndsWith("tests/") ||
                        folder.ToLower().EndsWith("test/") ||
                        folder.ToLower().Contains(".tests")||folder.ToLower().Contains("tests.")||folder.ToLower().Contains(".test") || folder.ToLower().Contains("test."))
                        arrTestRootFolders.Add(folder);
                }
            }

            //定义能生成包含tests、test测试代码的目录名的解决方案为测试目典名
            if (arrSlnFolder != null)
            {
                foreach (string folder in arrSlnFolder)
                {
                    if (folder.ToLower().EndsWith("tests/") ||
                        folder.ToLower().EndsWith("test/") ||
                        folder.ToLower().Contains(".tests") || folder.ToLower().Contains("tests.") || folder.ToLower().Contains(".test") || folder.ToLower().Contains("test."))
                        arrTestRootFolders.Add(folder);
                }
            }
        }

        //求出所有PID项目中实例代码的根目录名
        public void GetAllExampleRootFoldersFromCommitRecords(out ArrayList arrExampleRootFolders)
        {
            ArrayList arrAssemblyFolders;
            GetAllAssemblyRootFoldersFromCommitRecords(out arrAssemblyFolders);

            ArrayList arrSlnFolder;
            GetAllSlnRootFoldersFromCommitRecords(out arrSlnFolder);

            // Same pattern as GetAllTestRootFoldersFromCommitRecords with example, demo and sample
            // names; '/trunk/Foo.Samples/' qualifies through '.sample', and the same folder can
            // again be added from both lists.
            arrExampleRootFolders = new ArrayList();
            if (arrAssemblyFolders != null)
            {
                foreach (string folder in arrAssemblyFolders)
                {
                    //将包含examples、example的组件文件夹名称定义为实例代码目录
                    if (folder.ToLower().EndsWith("examples/") ||
                        folder.ToLower().EndsWith("example/") ||
                        folder.ToLower().EndsWith("demo/") ||
                        folder.ToLower().EndsWith("demos/") ||
                        folder.ToLower().EndsWith("samples/") ||
                        folder.ToLower().EndsWith("sample/") ||
                        folder.ToLower().Contains(".examples") || folder.ToLower().Contains("examples.") ||
                        folder.ToLower().Contains(".example") || folder.ToLower().Contains("example.") ||
                        folder.ToLower().Contains(".demo") || folder.ToLower().Contains("demo.") ||
                        folder.ToLower().Contains(".demos") || folder.ToLower().Contains("demos.") ||
                        folder.ToLower().Contains(".sample") || folder.ToLower().Contains("sample.")  ||
                        folder.ToLower().Contains(".samples") || folder.ToLower().Contains("samples."))
                        arrExampleRootFolders.Add(folder);
                }
            }

            //定义能生成包含examples、example示例代码的目录名的解决方案为示例目典名
            if (arrSlnFolder != null)
            {
                foreach (string folder in arrSlnFolder)
                {
                    if (folder.ToLower().EndsWith("examples/") ||
                        folder.ToLower().EndsWith("example/") ||
                        folder.ToLower().EndsWith("demo/") ||
                        folder.ToLower().EndsWith("demos/") ||
                        folder.ToLower().EndsWith("samples/") ||
                        folder.ToLower().EndsWith("sample/") ||
                         folder.ToLower().Contains(".examples") || folder.ToLower().Contains("examples.") ||
                        folder.ToLower().Contains(".example") || folder.ToLower().Contains("example.") ||
                        folder.ToLower().Contains(".demo") || folder.ToLower().Contains("demo.") ||
                        folder.ToLower().Contains(".demos") || folder.ToLower().Contains("demos.") ||
                        folder.ToLower().Contains(".sample") || folder.ToLower().Contains("sample.") ||
                        folder.ToLower().Contains(".samples") || folder.ToLower().Contains("samples."))
                    {
                        // Solution folders inside '/tags/' or '/branches/' are dropped here;
                        // assembly folders get no such check.
                        if(folder.ToLower().Contains("/tags/")||folder.ToLower().Contains("/branches/"))
                            continue;

                        arrExampleRootFolders.Add(folder);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Sets nothing; DBPath, PID, ProjectName, the Check flags and CommitRecords are all
        /// assigned through properties before use.
        /// </summary>
        public SVNCommitAnalyzer() {}

        #region Find Tagging revisions
        // Repository root/tags/branches
        public void FindRevisionOfTags(out ArrayList arrRevisionTags)
        {
            arrRevisionTags = new ArrayList();

            if (CommitRecords == null || CommitRecords.Count == 0)
                return;

            RevisionTag rt;
            foreach (CommitRecord cr in CommitRecords)
            {
                foreach (CommitFileChange cfc in cr.FileList)
                {
                    // Only added paths under '/tags/' whose text also carries 'Copy from path:'
                    // and 'Revision,' are taken, so FilePath here is expected to hold the whole
                    // change line with its copy-source note.
                    if (cfc.FileAction != CommitFileActionEnum.Added)
                        continue;

                    if (cfc.FilePath.IndexOf("/tags/") != 0)
                        continue;

                    if (!cfc.FilePath.Contains("Copy from path:") || !cfc.FilePath.Contains("Revision,"))
                        continue;

                    rt = new RevisionTag();

                    rt.CurrentRevision = cr.Revision;

                    // Tag is the text after '/tags/' cut one character before the first '(': for
                    // '/tags/v1.0 (Copy from path: /trunk, Revision, 120)' the rest is 'v1.0
                    // (Copy…', '(' sits at index 5, and Remove(4) leaves 'v1.0' without the space.
                    rt.Tag = cfc.FilePath.Substring("/tags/".Length);
                    rt.Tag = rt.Tag.Remove(rt.Tag.IndexOf('(')-1);
                    rt.FullFileChangeMessage = cfc.FilePath;
                    rt.Message = cr.Message;
                    rt.CopyFromRevision = cfc.CopyFromRevision;

                    arrRevisionTags.Add(rt);
                }
            }
        }
        #endregion

        #region Find Major revisions
        public void FindMajorRevisions(out ArrayList arrMajorRevisions)
        {
            // Produces one MajorRevisionData per commit in CommitRecords order, including commits
            // whose files match no assembly root; their counts stay zero.
            arrMajorRevisions = new ArrayList();

            if (CommitRecords == null || CommitRecords.Count == 0)
                return;

            MajorRevisionData mrd;
            ArrayList arrModifiedAssemblies;
            ArrayList arrAddedAssemblies;
            ArrayList arrDeletedAssemblies;
            string strAssemblyFolder = "";
            bool bResult;
            foreach (CommitRecord cr in CommitRecords)
            {
                mrd = new MajorRevisionData();
                mrd.Revision = cr.Revision;
                mrd.Message = cr.Message;
                arrModifiedAssemblies = new ArrayList();
                arrAddedAssemblies = new ArrayList();
                arrDeletedAssemblies = new ArrayList();
                strAssemblyFolder = "";
                foreach (CommitFileChange cfc in cr.FileList)
                {
                    // Files outside every assembly root are skipped and add to no count.
                    bResult = GetAssemblyFolderOfFile(cfc.FilePath, out strAssemblyFolder);
                    if (!bResult || strAssemblyFolder == null || strAssemblyFolder.Length == 0)
                        continue;

                    // A .csproj change is a component event: an added or deleted one bumps a
                    // component counter and records its folder for this commit, and a modified one
                    // marks its folder as modified.
                    if (cfc.FilePath.ToLower().LastIndexOf(".csproj") == cfc.FilePath.Length - ".csproj".Length)
                    {
                        if (cfc.FileAction == CommitFileActionEnum.Added)
                        {
                            mrd.CountComponentAddition += 1;
                            arrAddedAssemblies.Add(strAssemblyFolder);
                        }
                        else if (cfc.FileAction == CommitFileActionEnum.Deleted)
                        {
                            mrd.CountComponentDeletion += 1;
                            arrDeletedAssemblies.Add(strAssemblyFolder);
                        }
                        else if (cfc.FileAction == CommitFileActionEnum.Modified && !arrModifiedAssemblies.Contains(strAssemblyFolder))
                        {
                            // Modified assemblies count should not consider new added-assemblies
                            arrModifiedAssemblies.Add(strAssemblyFolder);
                        }
                    }
                    else
                    {
                        // Other files bump the file counters. An added or deleted file marks its
                        // folder modified only if no .csproj add or delete for that folder
                        // appeared earlier in this commit's FileList, so file order matters: a .cs
                        // listed before its new .csproj still marks the folder modified.
                        bool bIsCount = false;
                        if (cfc.FileAction == CommitFileActionEnum.Added)
                        {
                            mrd.CountFileAddition += 1;
                            if (!arrAddedAssemblies.Contains(strAssemblyFolder))
                                bIsCount = true;
                        }
                        else if (cfc.FileAction == CommitFileActionEnum.Deleted)
                        {
                            mrd.CountFileDeletion += 1;
                            if (!arrDeletedAssemblies.Contains(strAssemblyFolder))
                                bIsCount = true;
                        }
                        else if (cfc.FileAction == CommitFileActionEnum.Modified)
                        {
                            mrd.CountFileModification += 1;
                            bIsCount = true;
                        }

                        if (bIsCount && !arrModifiedAssemblies.Contains(strAssemblyFolder))
                        {
                            // Modified files count should not consider new added-files
                            arrModifiedAssemblies.Add(strAssemblyFolder);
                        }

                    }
                }

                // Counts distinct folders marked modified. An added '/A/A.csproj' followed by an
                // added '/A/x.cs' gives CountComponentAddition 1, CountFileAddition 1 and
                // CountComponentModification 0.
                mrd.CountComponentModification = arrModifiedAssemblies.Count;
                arrMajorRevisions.Add(mrd);
            }
        }
        #endregion


        #region Find Major revisions while filtering non-edited .csproj-changes
        public void FindMajorRevisions_FilteredCsprojChanges(out ArrayList arrMajorRevisions)
        {
            arrMajorRevisions = new ArrayList();

            if (CommitRecords == null || CommitRecords.Count == 0)
                return;

            MajorRevisionData mrd;
            ArrayList arrModifiedAssemblies;
            ArrayList arrAddedAssemblies;
            ArrayList arrDeletedAssemblies;
            ArrayList arrModifiedExtension;
            string strAssemblyFolder = "";
            bool bResult;
            // Same per-commit tally as FindMajorRevisions, except that only '.cs' files count as
            // files and a folder whose only change is a modified .csproj is not counted as a
            // modified component.
            foreach (CommitRecord cr in CommitRecords)
            {
                mrd = new MajorRevisionData();
                mrd.Revision = cr.Revision;
                mrd.Message = cr.Message;
                arrModifiedAssemblies = new ArrayList();
                arrAddedAssemblies = new ArrayList();
                arrDeletedAssemblies = new ArrayList();
                // Kept parallel to arrModifiedAssemblies: for each folder, the number of counted
                // .cs changes, starting at 0 when the folder entered through a modified .csproj.
                arrModifiedExtension = new ArrayList();
                strAssemblyFolder = "";
                foreach (CommitFileChange cfc in cr.FileList)
                {
                    bResult = GetAssemblyFolderOfFile(cfc.FilePath, out strAssemblyFolder);
                    if (!bResult || strAssemblyFolder == null || strAssemblyFolder.Length == 0)
                        continue;

                    // The .csproj test runs first, so a path ending in '.csproj' never reaches the
                    // '.cs' branch; files with any other extension count toward nothing.
                    if (cfc.FilePath.ToLower().LastIndexOf(".csproj") == cfc.FilePath.Length - ".csproj".Length)
                    {
                        if (cfc.FileAction == CommitFileActionEnum.Added)
                        {
                            mrd.CountComponentAddition += 1;
                            arrAddedAssemblies.Add(strAssemblyFolder);
                        }
                        else if (cfc.FileAction == CommitFileActionEnum.Deleted)
                        {
                            mrd.CountComponentDeletion += 1;
                            arrDeletedAssemblies.Add(strAssemblyFolder);
                        }
                        else if (cfc.FileAction == CommitFileActionEnum.Modified && !arrModifiedAssemblies.Contains(strAssemblyFolder))
                        {
                            // [ChangeLog] Modified assemblies count should not consider new added-assemblies
                            arrModifiedAssemblies.Add(strAssemblyFolder);
                            arrModifiedExtension.Add(0);
                        }
                    }
                    else if (cfc.FilePath.ToLower().LastIndexOf(".cs") == cfc.FilePath.Length - ".cs".Length)
                    {
                        bool bIsCount = false;
                        if (cfc.FileAction == CommitFileActionEnum.Added)
                        {
                            mrd.CountFileAddition += 1;
                            if (!arrAddedAssemblies.Contains(strAssemblyFolder))
                                bIsCount = true;
                        }
                        else if (cfc.FileAction == CommitFileActionEnum.Deleted)
                        {
                            mrd.CountFileDeletion += 1;
                            if (!arrDeletedAssemblies.Contains(strAssemblyFolder))
                                bIsCount = true;
                        }
                        else if (cfc.FileAction == CommitFileActionEnum.Modified)
                        {
                            mrd.CountFileModification += 1;
                            bIsCount = true;
                        }

                        if (bIsCount)
                        {
                            if (!arrModifiedAssemblies.Contains(strAssemblyFolder))
                            {
                                // [ChangeLog] Modified files count should not consider new added-files
                                arrModifiedAssemblies.Add(strAssemblyFolder);
                                arrModifiedExtension.Add(1);
                            }
                            else
                            {
                                int nIndex = arrModifiedAssemblies.IndexOf(strAssemblyFolder);
                                // The count is stored boxed in the ArrayList, so it is cast back
                                // to int before adding one.
                                arrModifiedExtension[nIndex] = (int)arrModifiedExtension[nIndex] + 1;
                            }
                        }
                    }

                }

                //Refining based on the modified extension counting
                int nIdx = 0;
                // Drops folders still at 0, whose only change was their .csproj. Modified
                // '/A/A.csproj', '/A/x.cs' and '/B/B.csproj' give A = 1 and B = 0, so only A
                // remains and CountComponentModification is 1. RemoveAt on both lists keeps them
                // aligned, and nIdx does not advance after a removal.
                while(arrModifiedAssemblies.Count > nIdx)
                {
                    if ((int)arrModifiedExtension[nIdx] == 0)
                    {
                        arrModifiedAssemblies.RemoveAt(nIdx);
                        arrModifiedExtension.RemoveAt(nIdx);
                        continue;
                    }

                    nIdx++;
                }


                mrd.CountComponentModification = arrModifiedAssemblies.Count;

                // Log all modified/added/deleted assemblies
                int nCount = 1;
                // Builds numbered logs like '(1) /A/; (2) /C/; ', each list numbered from 1; an
                // empty list leaves its string untouched.
                foreach (string strAssemblyPath in arrModifiedAssemblies)
                {
                    mrd.ModifiedAssemblies += "(" + nCount.ToString() + ") "+strAssemblyPath + "; ";
                    nCount++;
                }
                nCount = 1;
                foreach (string strAssemblyPath in arrAddedAssemblies)
                {
                    mrd.AddedAssemblies += "(" + nCount.ToString() + ") " + strAssemblyPath + "; ";
                    nCount++;
                }
                nCount = 1;
                foreach (string strAssemblyPath in arrDeletedAssemblies)
                {
                    mrd.DeletedAssemblies += "(" + nCount.ToString() + ") " + strAssemblyPath + "; ";
                    nCount++;
                }

                arrMajorRevisions.Add(mrd);
            }
        }
        #endregion

        #region Non-local commits filtering
        // 1. Only consider those revisions involving changes on multiple WorkingFileList
        public void FilterLocalRevisions()
        {
            if (CommitRecords == null || CommitRecords.Count == 0)
                return;

            // Keeps only commits whose files map to two or more distinct assembly folders, using
            // the same in-place removal loop as FilterInvalidChangedFilesFoldersCommits; later
            // calls see the reduced CommitRecords.
            int nIdx = 0;
            do
            {
                // 多于一个组件发生改变的提交记录是全局性的，故而过滤掉其他那些只涉及改变一个组件的提交记录；
                if (!IsRevisionInvolvingMultiComponents((CommitRecord)CommitRecords[nIdx]))
                    CommitRecords.RemoveAt(nIdx);
                else
                    nIdx++;

            } while (nIdx < CommitRecords.Count);
        }

        private bool IsRevisionInvolvingMultiComponents(CommitRecord cr)
        {
            bool bResult = true;
            ArrayList arrAssemblyFolders = new ArrayList();

            //寻找每个提交中近似文件夹的最大替代文件夹，将其作为提交中修改的组件文件夹
            string strAssemblyFolder = "";
            foreach (CommitFileChange cfc in cr.FileList)
            {
                // The boolean result is not needed here: a miss leaves strAssemblyFolder empty,
                // which the length test below skips.
                GetAssemblyFolderOfFile(cfc.FilePath, out strAssemblyFolder);
                if (strAssemblyFolder != null && strAssemblyFolder.Length > 0 &&
                    !arrAssemblyFolders.Contains(strAssemblyFolder))
                    arrAssemblyFolders.Add(strAssemblyFolder);
            }

            // Zero or one folder means the change stays inside a single component; edits to
            // '/A/x.cs' and '/A/y.cs' give one folder, so the commit is removed.
            if (arrAssemblyFolders.Count <= 1)
                bResult = false;

            return bResult;
        }
        #endregion

        #region Refactoring regression defect
        public void FilterDeletedProjectRevisions()
        {
            if (CommitRecords == null || CommitRecords.Count == 0)
                return;

            int nIdx = 0;
            do
            {
                // A commit stays only when IsRevisionDeletedProject returns true; removal is in
                // place as in FilterLocalRevisions.
                if (!IsRevisionDeletedProject((CommitRecord)CommitRecords[nIdx]))
                    CommitRecords.RemoveAt(nIdx);
                else
                    nIdx++;

            } while (nIdx < CommitRecords.Count);
        }

        private bool IsRevisionDeletedProject(CommitRecord cr)
        {
            bool bResult = true;
            int nCsprojCount = 0;
            ArrayList arrAssemblyFolders = new ArrayList();

            foreach (CommitFileChange cfc in cr.FileList)
            {
                if (cfc.FileAction != CommitFileActionEnum.Deleted && cfc.FilePath.LastIndexOf(".csproj") == cfc.FilePath.Length - ".csproj".Length)
                //  组件被删除但项目文件项目保留，这类版本提交也认为是全局性的修改；故而这种类型用掉；
                    nCsprojCount++;
                

                //寻找每个提交中近似文件夹的最大替代文件夹，将其作为提交中修改的组件文件夹
                string strAssemblyFolder = "";
                GetAssemblyFolderOfFile(cfc.FilePath, out strAssemblyFolder);
                if (strAssemblyFolder != null && strAssemblyFolder.Length > 0 &&
                    !arrAssemblyFolders.Contains(strAssemblyFolder))
                    arrAssemblyFolders.Add(strAssemblyFolder);
            }

            // The result depends on the distinct assembly-folder count alone, with the same
            // two-or-more rule as IsRevisionInvolvingMultiComponents.
            if (arrAssemblyFolders.Count <= 1)
                bResult = false;
            
            return bResult;
        }
        #endregion

        #region Member variables

        /// <summary>
        /// PID each cached folder list was last built for; one key per list, so each list refreshes
        /// on its own.
        /// </summary>
        private string m_strAssemblyPID = "";
        private string m_strSourcePID = "";
        private string m_strTestPID = "";
        private string m_strExamplePID = "";

        #endregion

    }
}
