/*
 * Defines the link category enum and a Link record that pairs a source and a target node by ID,
 * full path, label and kind. A Link keeps its category as free text rather than as the enum, so
 * nothing here ties the two together.
 */
namespace SYVEZA.Utility
{
    public enum LinkCategory
    {
        Implements,
        InheritsFrom,
        References,
        AttributeUse,
        Calls,
        FieldRead,
        FieldWrite,
        FunctionPointer,
        ReturnTypeLink,
        CompoundNaryLink_Include,
        CompoundNaryLink_FlatInterfaceAllUses
    }
    
    public struct Link
    {
        public long iSourceID;
        public long iTargetID;

        public string strSourceFullPath;
        public string strTargetFullPath;

        public string strSourceLabel;
        public string strTargetLabel;

        public string strSourceKind;
        public string strTargetKind;

        public string strLinkCategory;

        /// <summary>
        /// Copies all nine fields; since they are longs and strings, the result equals plain
        /// assignment.
        /// </summary>
        public Link Clone()
        {
            return new Link
            {
                iSourceID = iSourceID,
                iTargetID = iTargetID,
                strSourceFullPath = strSourceFullPath,
                strTargetFullPath = strTargetFullPath,
                strSourceLabel = strSourceLabel,
                strTargetLabel = strTargetLabel,
                strSourceKind = strSourceKind,
                strTargetKind = strTargetKind,
                strLinkCategory = strLinkCategory
            };
        }
    }
}
