/*
 * Reads every project name from the Project table of the Access file at DBPath, highest ID first,
 * using the shared MsAccess instance, which it points at DBPath, opens and closes within the call.
 */
using SYVEZA.DbHandler;
using System.Collections;
using System.Data;
namespace SYVEZA.DataQuery.Commit
{
    static public class CommitAnalysisData
    {
        static public string DBPath
        {
            get;
            set;
        }
        static public bool GetProjects(out ArrayList arrProjectNames)
        {
            bool bResult = true;
            arrProjectNames = new ArrayList();
            string strSQL = "SELECT Name FROM Project ORDER BY ID DESC";

            // FilePath must be set before Open because the instance is shared, and RootFolder
            // points it at its own DBPath.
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

            // An empty table leaves the list empty and still returns true.
            if (dsTemp != null && dsTemp.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsTemp.Tables[0].Rows)
                {
                    arrProjectNames.Add(dr["Name"].ToString());
                }
            }
            MsAccess.GetInstance().Close();
            return bResult;
        }
    }
}
