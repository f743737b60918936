/*
 * Reads and writes project records and version-to-revision ranges in an Access database through
 * the shared MsAccess instance. Each public method points that instance at DBPath, opens it, runs
 * its SQL and closes it again before returning. Results come back through out parameters, while
 * the bool return reports whether opening and querying succeeded, not whether data was found. Text
 * values pass through EscapeSqlText, and a project ID that is spliced into SQL unquoted is first
 * checked with IsSqlNumber.
 */
using System;
using System.Linq;
using SYVEZA.DbHandler;
using System.Data;
using System.Collections;
using SYVEZA.Utility;

namespace SYVEZA.DataQuery.Commit
{
    public enum RootFolderKind
    {
        SourceRoot = 0,
        TestRoot = 1,
        ExampleRoot = 2
    }
    public static class VersionRevisionMap
    {
        /// <summary>
        /// Copied into MsAccess FilePath before every Open, so it must be set before any method
        /// here is called.
        /// </summary>
        public static string DBPath { get; set; }
        /// <summary>
        /// A false return means the database could not be opened or queried; a missing project
        /// still returns true with bExist left false.
        /// </summary>
        public static bool ExistsProjectName(string strProjectName, out bool bExist)
        {
            bool bRet = true;
            bExist = false;
            MsAccess.GetInstance().FilePath = DBPath;
            bRet = MsAccess.GetInstance().Open();
            if (!bRet)
            {
                return false;
            }
            string strSql = "SELECT COUNT(*) FROM Project WHERE Name='" + EscapeSqlText(strProjectName) + "'";
            DataSet ds = new DataSet();
            bRet = MsAccess.GetInstance().ExecuteSQL(strSql, ref ds);
            if (!bRet)
            {
                MsAccess.GetInstance().Close();
                return false;
            }
            // The count arrives as an object and is parsed from its text, so a count of 2 from
            // duplicate names also sets bExist.
            if (null != ds && ds.Tables[0].Rows.Count > 0
                && int.Parse(ds.Tables[0].Rows[0][0].ToString()) > 0)
            {
                bExist = true;
            }
            MsAccess.GetInstance().Close();
            return bRet;
        }
        /// <summary>
        /// Returns true with strPID left empty when no row matches; if several rows share the name,
        /// the first one returned is used.
        /// </summary>
        public static bool GetPID(string strProjectName, out string strPID)
        {
            bool bRet = true;
            strPID = ""; 
            MsAccess.GetInstance().FilePath = DBPath;
            bRet = MsAccess.GetInstance().Open();
            if (!bRet)
            {
                return false;
            }
            string strSql = "SELECT ID FROM Project WHERE (Name='" + EscapeSqlText(strProjectName) + "')";
            DataSet ds = new DataSet();
            bRet = MsAccess.GetInstance().ExecuteSQL(strSql, ref ds);
            if (!bRet)
            {
                MsAccess.GetInstance().Close();
                return false;
            }
            if (null != ds && ds.Tables[0].Rows.Count > 0)
            {
                strPID = ds.Tables[0].Rows[0][0].ToString();
            }
            MsAccess.GetInstance().Close();
            return bRet;
        }

        /// <summary>
        /// Fails before opening the database on a null or empty list or a PID that is not a whole
        /// number; every list item must be a VersionRevision for the foreach cast to succeed.
        /// </summary>
        public static bool AddVersionRevisionMap(string strPID, string strProjectName, ArrayList arrVersionRevisionMap)
        {
            bool bRet = true;
            string strSql = "";
            if ((null == arrVersionRevisionMap)
                ||(0 == arrVersionRevisionMap.Count))
            {
                return false;
            }
            if (!IsSqlNumber(strPID))
            {
                return false;
            }
            MsAccess.GetInstance().FilePath = DBPath;
            bRet = MsAccess.GetInstance().Open();
            if (!bRet)
            {
                return false;
            }
            foreach (VersionRevision revision in arrVersionRevisionMap)
            {
                strSql = "INSERT INTO ProjectVersionMap (PID, ProjectName, Version, StartRevision, EndRevision) VALUES ("
                    + strPID + ", '"
                    + EscapeSqlText(strProjectName) + "', '"
                    + EscapeSqlText(revision.Version) + "', "
                    + revision.StartRevision.ToString() + ", "
                    + revision.EndRevision.ToString() + ")";
                // One INSERT per item; the loop stops at the first failed insert, and rows
                // inserted before it are not removed here.
                bRet = MsAccess.GetInstance().ExecuteSQL(strSql);
                if (!bRet)
                {
                    MsAccess.GetInstance().Close();
                    break;
                }
            }
            MsAccess.GetInstance().Close();
            return bRet;
        }

        public static bool GetReleaseRevisionMap(string strPID, string strProjectName, out ArrayList arrReleaseRevisionMap)
        {
            bool bRet = true;
            // Created before validation so callers get a non-null, possibly empty list even when
            // false is returned.
            arrReleaseRevisionMap = new ArrayList();
            if (!IsSqlNumber(strPID))
            {
                return false;
            }
            MsAccess.GetInstance().FilePath = DBPath;
            bRet = MsAccess.GetInstance().Open();
            if (!bRet)
            {
                return false;
            }
            // Only rows with Invalid=0 are read, and ordering by EndRevision lets each range begin
            // right after the previous end.
            string strSql = "SELECT Version, StartRevision, EndRevision FROM ProjectVersionMap WHERE PID="
                + strPID + " AND ProjectName='"
                + EscapeSqlText(strProjectName) + "' AND Invalid=0 ORDER BY EndRevision ASC";
            DataSet ds = new DataSet();
            bRet = MsAccess.GetInstance().ExecuteSQL(strSql, ref ds);
            if (!bRet)
            {
                MsAccess.GetInstance().Close();
                return false;
            }
            VersionRevision revisionMap;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                revisionMap = new VersionRevision();
                revisionMap.Version = row["Version"].ToString();
                // Only Version and EndRevision are taken from the row, so ranges are rebuilt purely
                // from the ordered end points.
                if (0==arrReleaseRevisionMap.Count)
                {
                    revisionMap.StartRevision = 0;
                }
                else
                {
                    // With earlier end points 100 and 250, this range starts at 251; the first
                    // range, handled above, starts at 0.
                    revisionMap.StartRevision = ((VersionRevision)arrReleaseRevisionMap[arrReleaseRevisionMap.Count-1]).EndRevision + 1;
                }
                revisionMap.EndRevision = long.Parse(row["EndRevision"].ToString());
                arrReleaseRevisionMap.Add(revisionMap);
            }
            MsAccess.GetInstance().Close();
            return bRet;
        }

        /// <summary>
        /// Doubles each single quote so text stays inside its SQL literal, e.g. it's becomes it''s;
        /// null turns into an empty literal.
        /// </summary>
        private static string EscapeSqlText(string strValue)
        {
            if (null == strValue)
            {
                return "";
            }
            return strValue.Replace("'", "''");
        }

        /// <summary>
        /// True only for text that parses as a long, so "42" passes while "42a" or an empty string
        /// fails.
        /// </summary>
        private static bool IsSqlNumber(string strValue)
        {
            long lValue;
            return long.TryParse(strValue, out lValue);
        }
    }
}
