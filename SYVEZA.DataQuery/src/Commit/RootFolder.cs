/*
 * Reads and writes the folder paths recorded per project and folder kind in the ProjectFolderMap
 * table. Both methods check the kind and the numeric PID first. They then point the shared
 * MsAccess instance at DBPath, open it, run their SQL and close it again on every exit after a
 * successful Open. Paths written by SetRootFolders are read back by GetRootFolders for the same
 * PID, project name and kind.
 */
using System.Data;
using SYVEZA.DbHandler;
using System.Collections;

namespace SYVEZA.DataQuery.Commit
{
    static public class RootFolder
    {
        static public string DBPath
        {
            get;
            set;
        }
        static public bool GetRootFolders(string strPID, string strProjectName, RootFolderKind rootkind, out ArrayList arrRootFolders)
        {
            arrRootFolders = new ArrayList();
            // Only these three kinds pass. The enum name itself is what gets stored in and matched
            // against the FolderKind column.
            if (rootkind != RootFolderKind.ExampleRoot && rootkind != RootFolderKind.SourceRoot && rootkind != RootFolderKind.TestRoot)
            {
                return false;
            }

            // PID goes into the SQL unquoted, so it must parse as a long: "42" passes and "4a"
            // fails.
            if (!SqlValue.IsNumber(strPID))
            {
                return false;
            }

            bool bResult = true;
            string strSQL = "";
            // DISTINCT collapses a path stored more than once, which SetRootFolders allows because
            // it inserts without checking for existing rows.
            strSQL = "SELECT DISTINCT(FolderPath) FROM ProjectFolderMap WHERE PID=" + strPID + " AND ProjectName='" + SqlValue.Text(strProjectName) + "' AND FolderKind='" + rootkind.ToString() +"'";

            MsAccess.GetInstance().FilePath = DBPath;
            bResult = MsAccess.GetInstance().Open();
            if (!bResult)
            {
                return false;
            }

            DataSet dsTemp = new DataSet();
            bResult = MsAccess.GetInstance().ExecuteSQL(strSQL, ref dsTemp);
            if (!bResult)
            {
                MsAccess.GetInstance().Close();
                return false;
            }

            if (dsTemp != null && dsTemp.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsTemp.Tables[0].Rows)
                {
                    arrRootFolders.Add(dr["FolderPath"].ToString());
                }
            }
            MsAccess.GetInstance().Close();

            return bResult;
        }

        static public bool SetRootFolders(string strPID, string strProjectName, RootFolderKind rootkind, ArrayList arrRootFolders)
        {
            // A null or empty list counts as failure rather than a no-op, and it is caught before
            // any connection is opened.
            if (arrRootFolders == null || arrRootFolders.Count == 0)
            {
                return false;
            }

            if (rootkind != RootFolderKind.ExampleRoot && rootkind != RootFolderKind.SourceRoot && rootkind != RootFolderKind.TestRoot)
            {
                return false;
            }

            if (!SqlValue.IsNumber(strPID))
            {
                return false;
            }

            bool bResult = true;
            MsAccess.GetInstance().FilePath = DBPath;
            bResult = MsAccess.GetInstance().Open();
            if (!bResult)
            {
                return false;
            }
            string strSQL = "";
            foreach (string strPath in arrRootFolders)
            {
                strSQL = "INSERT INTO ProjectFolderMap (PID, ProjectName, FolderKind, FolderPath) VALUES (" + strPID + ", '" + SqlValue.Text(strProjectName) + "', '" + rootkind.ToString() + "', '" + SqlValue.Text(strPath) + "')";
                bResult = MsAccess.GetInstance().ExecuteSQL(strSQL);
                // On a failed insert, rows already inserted by this loop stay in the table, and
                // the method only closes and returns false.
                if (!bResult)
                {
                    MsAccess.GetInstance().Close();
                    return false;
                }
            }

            MsAccess.GetInstance().Close();
            return bResult;
        }

    }
}
