/*
 * Value record for a namespace with a node ID, parent ID, full path, label and external flag.
 */
namespace SYVEZA.Utility
{
    public struct SNamespace
    {
        public long iNodeID;
        public long iParentID;
        public string strFullPath;
        public string strLabel;
        public bool bIsExternal;

        /// <summary>
        /// Copies all five fields, giving the same result as assignment.
        /// </summary>
        public SNamespace Clone()
        {
            return new SNamespace
            {
                bIsExternal = bIsExternal,
                iNodeID = iNodeID,
                iParentID = iParentID,
                strFullPath = strFullPath,
                strLabel = strLabel
            };
        }
    }
}
