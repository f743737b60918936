/*
 * Turns the log text into CommitRecord objects sorted by revision and counts the gaps between
 * revisions. It then writes the project row, and one commits row per changed path, into the Access
 * file through the shared MsAccess instance. Parse works only in memory. StoreProjectName must
 * succeed before StoreCommitRecord, which finds the project's PID by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using SYVEZA.DataQuery.Commit;
using SYVEZA.DbHandler;

namespace SYVEZA.CommitParser
{
    /// <summary>
    /// Reads an SVN log as TortoiseSVN's log dialog copies it: per revision the lines "Revision:",
    /// "Author:", "Date:", "Message:" and the message, "----", then one "Action : path" line per
    /// changed path.
    /// </summary>
    public class SVNCommitParser : CommonCommitParser
    {
        public override bool Parse(out ArrayList arrCommitRecord, out long iMissingRevisions)
        {
            arrCommitRecord = new ArrayList();
            iMissingRevisions = 0;
            string[] arrLines;
            try
            {
                // If the file cannot be read, the method returns false with an empty list and zero
                // missing revisions.
                arrLines = File.ReadAllLines(FilePath);
            }
            catch (Exception)
            {
                return false;
            }

            // Lines before the first Revision line are ignored.
            CommitRecord cr = null;
            bool bInMessage = false;
            foreach (string strLine in arrLines)
            {
                if (strLine.StartsWith("Revision: "))
                {
                    cr = new CommitRecord();
                    // long.Parse throws when the revision text is not a number.
                    cr.Revision = long.Parse(strLine.Substring("Revision: ".Length).Trim());
                    cr.FileList = new ArrayList();
                    arrCommitRecord.Add(cr);
                    bInMessage = false;
                }
                else if (cr == null)
                {
                    continue;
                }
                else if (bInMessage)
                {
                    // Message lines are checked before the other prefixes, so a message line that
                    // starts with "Author: " stays in the message.
                    if (strLine == "----")
                    {
                        bInMessage = false;
                    }
                    else
                    {
                        cr.Message = cr.Message == null ? strLine : cr.Message + Environment.NewLine + strLine;
                    }
                }
                else if (strLine.StartsWith("Author: "))
                {
                    cr.Author = strLine.Substring("Author: ".Length);
                }
                else if (strLine.StartsWith("Date: "))
                {
                    DateTime dtDate;
                    // An unparsable date leaves DateTime.MinValue.
                    DateTime.TryParse(strLine.Substring("Date: ".Length), out dtDate);
                    cr.DateStamp = dtDate;
                }
                else if (strLine == "Message:")
                {
                    bInMessage = true;
                }
                else if (strLine.Contains(" : "))
                {
                    CommitFileActionEnum action;
                    // Lines whose action text is not a CommitFileActionEnum name are skipped.
                    if (!Enum.TryParse(strLine.Substring(0, strLine.IndexOf(" : ")), out action))
                    {
                        continue;
                    }
                    // The path keeps the copy details, which FindRevisionOfTags reads.
                    CommitFileChange cfc = new CommitFileChange();
                    cfc.Revision = cr.Revision;
                    cfc.FileAction = action;
                    cfc.FilePath = strLine.Substring(strLine.IndexOf(" : ") + " : ".Length);
                    // For "/tags/1.0 (Copy from path: /trunk, Revision, 120)", CopyFromPath
                    // becomes "/trunk" and CopyFromRevision 120.
                    Match copy = Regex.Match(cfc.FilePath, @"\(Copy from path: (.*), Revision, (\d+)\)$");
                    if (copy.Success)
                    {
                        cfc.CopyFromPath = copy.Groups[1].Value;
                        cfc.CopyFromRevision = long.Parse(copy.Groups[2].Value);
                    }
                    cr.FileList.Add(cfc);
                    if (cr.Actions == null || !cr.Actions.Contains(action.ToString()))
                    {
                        // Each action name is listed once per commit, for example "Modified,
                        // Added".
                        cr.Actions = cr.Actions == null ? action.ToString() : cr.Actions + ", " + action;
                    }
                }
            }

            if (arrCommitRecord.Count > 0)
            {
                arrCommitRecord.Sort(Comparer<CommitRecord>.Create((crLeft, crRight) => crLeft.Revision.CompareTo(crRight.Revision)));
                long iFirst = ((CommitRecord)arrCommitRecord[0]).Revision;
                long iLast = ((CommitRecord)arrCommitRecord[arrCommitRecord.Count - 1]).Revision;
                // Revisions 10 to 19 with 7 records give 19 − 10 + 1 − 7 = 3 missing; repeated
                // revisions lower the count.
                iMissingRevisions = iLast - iFirst + 1 - arrCommitRecord.Count;
            }
            return true;
        }

        public override bool StoreProjectName()
        {
            bool bExist;
            VersionRevisionMap.DBPath = DBPath;
            if (!VersionRevisionMap.ExistsProjectName(ProjectName, out bExist))
            {
                return false;
            }
            // An existing project counts as stored, so no second row is inserted.
            if (bExist)
            {
                return true;
            }

            bool bResult = Open();
            DataSet dsMaxID = new DataSet();
            if (bResult && (bResult = MsAccess.GetInstance().ExecuteSQL("SELECT MAX(ID) FROM Project", ref dsMaxID)))
            {
                object oMaxID = dsMaxID.Tables[0].Rows[0][0];
                // An empty table yields a null MAX, so the first project gets ID 1.
                long iID = (oMaxID == DBNull.Value ? 0 : Convert.ToInt64(oMaxID)) + 1;
                bResult = MsAccess.GetInstance().ExecuteSQL("INSERT INTO Project (ID, Name, Description) VALUES (?, ?, ?)",
                    new object[] { iID, ProjectName, ProjectDescription });
            }
            // Closed even when opening failed.
            MsAccess.GetInstance().Close();
            return bResult;
        }

        public override bool StoreCommitRecord(ArrayList arrCommitRecord)
        {
            string strPID;
            VersionRevisionMap.DBPath = DBPath;
            // An empty PID returns false before the file is opened.
            if (!VersionRevisionMap.GetPID(ProjectName, out strPID) || strPID.Length == 0 || !Open())
            {
                return false;
            }

            bool bResult = true;
            foreach (CommitRecord cr in arrCommitRecord)
            {
                foreach (CommitFileChange cfc in cr.FileList)
                {
                    // After the first failed insert, && skips every remaining insert. Commits with
                    // no changed paths write no rows.
                    bResult = bResult && MsAccess.GetInstance().ExecuteSQL("INSERT INTO commits (PID, Revision, Author, Actions, DateStamp, BugID, Message, FilePath, FileAction, CopyFromPath, CopyFromRevision) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                        new object[] { strPID, cr.Revision, cr.Author, cr.Actions, cr.DateStamp, cr.BugID, cr.Message, cfc.FilePath, cfc.FileAction.ToString(), cfc.CopyFromPath, cfc.CopyFromRevision });
                }
            }
            MsAccess.GetInstance().Close();
            return bResult;
        }

        private bool Open()
        {
            // The path is set before each Open because the MsAccess instance is shared.
            MsAccess.GetInstance().FilePath = DBPath;
            return MsAccess.GetInstance().Open();
        }
    }
}
