/*
 * Looks up product names, their versions and a project's ID from the Project table for one user.
 * Unlike the Commit classes, these methods neither set FilePath nor open or close the shared
 * MsAccess instance, so they run against whatever connection state it already has. A name from
 * GetAllProducts and a version from GetVersionsByProject are the values GetProjectID matches on.
 */
using System;
using System.Collections;
using SYVEZA.DbHandler;
using System.Data;

namespace SYVEZA.DataQuery
{
    public class ProjectVersionInfo
    {
        static public bool GetAllProducts(string strUserID,ref ArrayList arrayProducts)
        {
            // The caller's list is reused and cleared, or created when null, so it is emptied even
            // when the validation below fails.
            if (arrayProducts == null)
            {
                arrayProducts = new ArrayList();
            }
            else
            {
                arrayProducts.Clear();
            }

            if (!SqlValue.IsNumber(strUserID))
            {
                return false;
            }
            
            bool bResult = true;
            // DISTINCT is needed because each version of a product is its own Project row with the
            // same Name.
            string strSQL = "SELECT DISTINCT(Name) FROM Project WHERE UserID=" + strUserID;

            DataSet dsTemp = new DataSet();
            bResult = MsAccess.GetInstance().ExecuteSQL(strSQL, ref dsTemp);
            if (bResult)
            {
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsTemp.Tables[0].Rows)
                    {
                        arrayProducts.Add(dr.ItemArray[0].ToString());
                    }
                }
            }
            else
            {
                return false;
            }

            return bResult;
        }

        static public bool GetVersionsByProject(string strUserID, string strProjectName, ref ArrayList arrayVersions)
        {
            if (arrayVersions == null)
            {
                arrayVersions = new ArrayList();
            }
            else
            {
                arrayVersions.Clear();
            }

            if (!SqlValue.IsNumber(strUserID))
            {
                return false;
            }

            bool bResult = true;
            // Rows flagged Invalid are skipped, and the list follows VersionSequence with ID
            // breaking ties. For example, sequences 2, 1, 1 with IDs 5, 9, 7 come back in ID order
            // 7, 9, 5.
            string strSQL = "SELECT Version FROM Project WHERE UserID=" + strUserID + " AND Name='" + SqlValue.Text(strProjectName) + "' AND Invalid=0 ORDER BY VersionSequence, ID ASC";

            DataSet dsTemp = new DataSet();
            bResult = MsAccess.GetInstance().ExecuteSQL(strSQL, ref dsTemp);
            if (bResult)
            {
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsTemp.Tables[0].Rows)
                    {
                        arrayVersions.Add(dr.ItemArray[0].ToString());
                    }
                }
            }
            else
            {
                return false;
            }

            return bResult;
        }

        static public bool GetProjectID(string strUserID, string strProjectName, string strVersion, ref string strProjectID)
        {
            strProjectID = "";

            if (!SqlValue.IsNumber(strUserID))
            {
                return false;
            }

            bool bResult = true;
            // TOP 1 without ORDER BY returns any one matching row if several share this name and
            // version.
            string strSQL = "SELECT TOP 1 ID FROM Project WHERE UserID=" + strUserID + " AND Name='" + SqlValue.Text(strProjectName) + "' AND Version='" + SqlValue.Text(strVersion) + "'";

            DataSet dsTemp = new DataSet();
            bResult = MsAccess.GetInstance().ExecuteSQL(strSQL, ref dsTemp);
            if (bResult)
            {
                // No match leaves strProjectID empty but still returns true, so callers must test
                // the string as well as the result.
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    strProjectID = dsTemp.Tables[0].Rows[0][0].ToString();
                }
            }
            else
            {
                return false;
            }

            return bResult;
        }
    }
}
