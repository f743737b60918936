/*
 * Value record for one node: a numeric ID, full path, label, kind text and external flag.
 */
namespace SYVEZA.Utility
{
    public struct Node
    {
        public long iNodeID;
        public string strFullPath;
        public string strLabel;
        public string strKind;
        public bool bIsExternal;

        /// <summary>
        /// Copies all five fields, giving the same result as ordinary struct assignment.
        /// </summary>
        public Node Clone()
        {
            return new Node
            {
                iNodeID = iNodeID,
                strFullPath = strFullPath,
                strLabel = strLabel,
                strKind = strKind,
                bIsExternal = bIsExternal
            };
        }
    }
}
