/*
 * Value record for a member with its own node ID and a parent ID, plus path, label, external flag,
 * and kind and accessibility as text rather than MemberKind.
 */
namespace SYVEZA.Utility
{
    public struct SMember
    {
        public long iNodeID;
        public long iParentID;
        public string strFullPath;
        public string strLabel;
        public bool bIsExternal;
        public string strKind;
        public string strAccessibility;
        /// <summary>
        /// Copies all seven fields, the same as struct assignment.
        /// </summary>
        public SMember Clone()
        {
            return new SMember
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
