/*
 * Value record for a type with node and parent IDs, path, label, external flag, and kind and
 * accessibility stored as text rather than TypeKind.
 */
namespace SYVEZA.Utility
{
    public struct SType
    {
        public long iNodeID;
        public long iParentID;
        public string strFullPath;
        public string strLabel;
        public bool bIsExternal;
        public string strKind;
        public string strAccessibility;

        /// <summary>
        /// Copies all seven fields, equal to struct assignment.
        /// </summary>
        public SType Clone()
        {
            return new SType
            {
                iNodeID = iNodeID,
                iParentID = iParentID,
                strAccessibility = strAccessibility,
                strFullPath = strFullPath,
                strKind = strKind,
                strLabel = strLabel,
                bIsExternal = bIsExternal
            };
        }
    }
}
