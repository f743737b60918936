/*
 * Abstract base for parsers: subclasses get settable strings for the input file, database path and
 * project details, and must implement parsing and storing.
 */
using System.Collections;
using SYVEZA.Indicator;

namespace SYVEZA.CommitParser
{
    public abstract class CommonCommitParser
    {
        public string FilePath
        {
            get;
            set;
        }

        public string DBPath
        {
            get;
            set;
        }

        public string ProjectName
        {
            get;
            set;
        }

        public string ProjectDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Returns success and, through out parameters, the parsed records and a count of missing
        /// revisions.
        /// </summary>
        public abstract bool Parse(out System.Collections.ArrayList arrCommitRecord, out long iMissingRevisions);

        public abstract bool StoreCommitRecord(System.Collections.ArrayList arrCommitRecord);

        public abstract bool StoreProjectName();
 
    }
}
