namespace SYVEZA.Utility
{
    /// <summary>
    /// Retain the dependency information for assembly
    /// </summary>
    public struct AssemblyDependency
    {
        public long iNodeID;
        public string strAssemblyLabel;
        /// <summary>
        /// Number of dependencies counted for the assembly with this node ID.
        /// </summary>
        public long iCountOfDependency;
    }
}
