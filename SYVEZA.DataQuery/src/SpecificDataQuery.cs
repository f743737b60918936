/*
 * Counts the members marked Public whose ParentID is the given type ID, returning the number
 * through the out value and success as the result.
 */
using SYVEZA.DbHandler;
using System.Data;

namespace SYVEZA.DataQuery
{
    static public class SpecificDataQuery
    {
        static public bool GetCountOfPublicMembersOfType(string strTypeID, out int iCountOfPublicMembers)
        {
            bool bResult = true;
            iCountOfPublicMembers = 0;

            if (!SqlValue.IsNumber(strTypeID))
            {
                return false;
            }

            string strSQL = "SELECT COUNT(*) FROM Member WHERE Accessibility='Public' AND ParentID=" + strTypeID;

            DataSet dsTemp = new DataSet();
            bResult = MsAccess.GetInstance().ExecuteSQL(strSQL, ref dsTemp);
            if (bResult)
            {
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    // COUNT(*) yields a single row, so the first cell holds the count; for
                    // example, "3" parses to 3.
                    iCountOfPublicMembers = int.Parse(dsTemp.Tables[0].Rows[0][0].ToString());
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
