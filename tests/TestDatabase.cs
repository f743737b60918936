using System;
using System.Data;
using System.IO;
using SYVEZA.DbHandler;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SYVEZA.Tests
{
    /// <summary>
    /// A fresh Access stand-in file, made from DB/Schema.sql in a folder of its own, opened through
    /// MsAccess as the programs open it.
    /// </summary>
    public class TestDatabase
    {
        public string Folder { get; private set; }
        public string FilePath { get; private set; }

        public TestDatabase()
        {
            Folder = Path.Combine(Path.GetTempPath(), "syveza-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "DB"));
            FilePath = Path.Combine(Folder, "DB", "NodesDatabase.accdb");
            File.WriteAllBytes(FilePath, new byte[0]);
            MsAccess.GetInstance().FilePath = FilePath;
            Assert.True(MsAccess.GetInstance().Open());
            string strSchema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql"));
            foreach (string strStatement in strSchema.Split(';'))
            {
                if (strStatement.Contains("CREATE"))
                {
                    Assert.True(MsAccess.GetInstance().ExecuteSQL(strStatement));
                }
            }
        }

        /// <summary>Reopens the file (a program may have closed it) and reads a query's rows.</summary>
        public DataTable Query(string strSQL)
        {
            MsAccess.GetInstance().FilePath = FilePath;
            Assert.True(MsAccess.GetInstance().Open());
            DataSet dsResult = new DataSet();
            Assert.True(MsAccess.GetInstance().ExecuteSQL(strSQL, ref dsResult));
            return dsResult.Tables[0];
        }

        public void Insert(string strTable, params object[] arrValues)
        {
            string strMarks = string.Join(", ", Array.ConvertAll(arrValues, v => "?"));
            Assert.True(MsAccess.GetInstance().ExecuteSQL("INSERT INTO " + strTable + " VALUES (" + strMarks + ")", arrValues));
        }

        /// <summary>
        /// A node with its row in the kind table (Assembly, Namespace, Type or Member).
        /// </summary>
        public void Node(long iID, long iPID, string strKind, string strFullPath, long iParentID = 0, string strAccessibility = "Public")
        {
            string strLabel = strFullPath.Substring(strFullPath.LastIndexOf('/') + 1);
            Insert("Node", iID, iPID, strLabel, strKind, strFullPath, 0);
            if (strKind == "Assembly")
            {
                Insert("Assembly", iID, strLabel);
            }
            else if (strKind == "Namespace")
            {
                Insert("Namespace", iID, iParentID, strLabel);
            }
            else if (strKind == "Class" || strKind == "Interface")
            {
                Insert("Type", iID, iParentID, strLabel, strKind, strAccessibility);
            }
            else
            {
                Insert("Member", iID, iParentID, strLabel, strKind, strAccessibility);
            }
        }

        public void Link(long iID, long iPID, long iSourceID, long iTargetID, string strCategory)
        {
            Insert("Link", iID, iPID, iSourceID, iTargetID);
            Insert("LinkCategory", iID, iID, strCategory, 0);
        }

        /// <summary>
        /// Project "Shop" of user 1: Shop.dll holds Cart (Add, items) and Item, Data.dll holds Repo
        /// (Save) and IRepo. Add calls Item and Save, Item inherits Cart, Cart inherits Repo, Repo
        /// implements IRepo; bWithCache adds Cache, called by Save and inheriting Repo. IDs are
        /// offset by 100 per project.
        /// </summary>
        public string StoreShop(string strVersion, bool bWithCache = false)
        {
            // ProjectStructure keeps its data while the ProjectID stays the same, so every project
            // stored by the tests gets an ID of its own.
            long iPID = ++iLastPID;
            long o = iPID * 100;
            Insert("Project", iPID, "Shop", strVersion, "the shop", 1, iPID, 0);
            Node(o + 1, iPID, "Assembly", "Shop.dll");
            Node(o + 2, iPID, "Assembly", "Data.dll");
            Node(o + 3, iPID, "Namespace", "Shop.dll/Shop", o + 1);
            Node(o + 4, iPID, "Namespace", "Data.dll/Data", o + 2);
            Node(o + 5, iPID, "Class", "Shop.dll/Shop/Cart", o + 3);
            Node(o + 6, iPID, "Class", "Shop.dll/Shop/Item", o + 3);
            Node(o + 7, iPID, "Class", "Data.dll/Data/Repo", o + 4);
            Node(o + 8, iPID, "Interface", "Data.dll/Data/IRepo", o + 4);
            Node(o + 9, iPID, "Method", "Shop.dll/Shop/Cart/Add", o + 5);
            Node(o + 10, iPID, "Method", "Data.dll/Data/Repo/Save", o + 7);
            Node(o + 11, iPID, "Field", "Shop.dll/Shop/Cart/items", o + 5, "Private");
            Link(o + 1, iPID, o + 9, o + 6, "Calls");
            Link(o + 2, iPID, o + 9, o + 10, "Calls");
            Link(o + 3, iPID, o + 6, o + 5, "InheritsFrom");
            Link(o + 4, iPID, o + 5, o + 7, "InheritsFrom");
            Link(o + 5, iPID, o + 7, o + 8, "Implements");
            if (bWithCache)
            {
                Node(o + 12, iPID, "Class", "Data.dll/Data/Cache", o + 4);
                Link(o + 6, iPID, o + 10, o + 12, "Calls");
                Link(o + 7, iPID, o + 12, o + 7, "InheritsFrom");
            }
            return iPID.ToString();
        }

        private static long iLastPID;
    }
}
