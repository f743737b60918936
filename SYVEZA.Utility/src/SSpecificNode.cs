namespace SYVEZA.Utility
{
    /// <summary>
    /// A special node, which shows in the root diagram
    /// </summary>
    public struct SSpecificNode
    {
        public long iNodeID;
        /// <summary>
        /// Parent node ID, used to position this node within the root diagram.
        /// </summary>
        public long iParentID;
        public string strFullPath;
        public string strLabel;
        public bool bIsExternal;
    }
}
