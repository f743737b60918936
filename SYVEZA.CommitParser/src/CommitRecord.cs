/*
 * Plain data holders for commit history: a commit's metadata, its per-path changes, per-revision
 * and per-release counts, per-revision change tallies, per-folder change counts and revision tags.
 * Each type here is a set of auto-properties with no logic, so fields read as null, 0 or
 * DateTime.MinValue until set. Only MajorRevisionData has a constructor, and it seeds its fields
 * with non-null defaults.
 */
using System;

namespace SYVEZA.CommitParser
{
    /// <summary>
    /// Holds one commit's data. With no constructor, FileList stays null until a caller assigns a
    /// list, so adding to it first would throw.
    /// </summary>
    public class CommitRecord

    {
        public long Revision
        {
            get;
            set;
        }

        public string Author
        {
            get;
            set;
        }

        public string Actions
        {
            get;
            set;
        }

        public DateTime DateStamp
        {
            get;
            set;
        }

        public string BugID
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }

        /// <summary>
        /// An untyped ArrayList, so nothing here fixes the element type; readers must cast each
        /// item.
        /// </summary>
        public System.Collections.ArrayList FileList
        {
            get;
            set;
        }

    }

    /// <summary>
    /// The action on a changed path, as the SVN log names it.
    /// </summary>
    public enum CommitFileActionEnum
    {
        Added,
        Modified,
        Deleted,
        Replaced
    }

    /// <summary>
    /// One changed path within a revision. CopyFromPath and CopyFromRevision read as null and 0
    /// unless something sets them.
    /// </summary>
    public class CommitFileChange
    {
        public long Revision
        {

            get;
            set;
        }

        public string FilePath
        {
            get;
            set;
        }

        /// <summary>
        /// Left unset, this reads as Added, the enum's first member with value 0, so an unset
        /// action looks the same as a real addition.
        /// </summary>
        public CommitFileActionEnum FileAction
        {
            get;
            set;
        }

        public string CopyFromPath
        {
            get;
            set;
        }

        public long CopyFromRevision
        {
            get;
            set;
        }
        

    }

    /// <summary>
    /// Pairs a revision with an untyped list that is null until assigned.
    /// </summary>
    public class CommitModifiedAssemblies
    {
        public long Revision
        {
            get;
            set;
        }

        public System.Collections.ArrayList ModifiedComponents
        {
            get;
            set;
        }
    }


    /// <summary>
    /// Counts for one release over a span of revisions. It matches CommitNoOfModifiedFilesRelease
    /// field for field except for the last counter.
    /// </summary>
    public class CommitNoOfModifiedAssembliesRelease
    {
        public string Release
        {
            get;
            set;
        }

        public long StartRevision
        {
            get;
            set;
        }

        public long EndRevision
        {
            get;
            set;
        }

        public int NoOfValidCommits
        {
            get;
            set;
        }

        public int NoOfValidModifiedComponents
        {
            get;
            set;
        }
    }

    public class CommitNoOfModifiedFilesRelease
    {
        public string Release
        {
            get;
            set;
        }

        public long StartRevision
        {
            get;
            set;
        }

        public long EndRevision
        {
            get;
            set;
        }

        public int NoOfValidCommits
        {
            get;
            set;
        }

        public int NoOfValidModifiedFiles
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Counts of component and file additions, deletions and modifications for one revision, plus a
    /// message and assembly lists kept as strings.
    /// </summary>
    public class MajorRevisionData
    {
        /// <summary>
        /// Revision starts at -1 instead of the default 0, and the strings start empty instead of
        /// null, so callers can read lengths or append at once. The int counters are set to 0,
        /// which they would be anyway.
        /// </summary>
        public MajorRevisionData()
        {
            Revision = -1;
            CountComponentDeletion = 0;
            CountComponentAddition = 0;
            CountComponentModification = 0;
            CountFileAddition = 0;
            CountFileDeletion = 0;
            CountFileModification = 0;
            Message = "";
            AddedAssemblies = "";
            DeletedAssemblies = "";
            ModifiedAssemblies = "";
        } 
        public long Revision
        {
            get;
            set;
        }

        public int CountComponentDeletion
        {
            get;
            set;
        }

        public int CountComponentAddition
        {
            get;
            set;
        }

        public int CountComponentModification
        {
            get;
            set;
        }

        public int CountFileAddition
        {
            get;
            set;
        }

        public int CountFileDeletion
        {
            get;
            set;
        }

        public int CountFileModification
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }

        public string AddedAssemblies
        {
            get;
            set;
        }

        public string DeletedAssemblies
        {
            get;
            set;
        }

        public string ModifiedAssemblies
        {
            get;
            set;
        }
    }

    

    /// <summary>
    /// Pairs a root folder with a count of changed code files under it.
    /// </summary>
    public class  ChangedFilesInAssembly
    {
        public string RootFolder
        {
            get;
            set;
        }

        public int CountChangedCodeFiles
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A tag at a revision, with its message, a full file-change message and the revision it was
    /// copied from. All fields default to 0 or null.
    /// </summary>
    public class RevisionTag
    {
        public long CurrentRevision
        {
            get;
            set;
        }

        public string Tag
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }

        public string FullFileChangeMessage
        {
            get;
            set;
        }

        public long CopyFromRevision
        {
            get;
            set;
        }
    }
}
