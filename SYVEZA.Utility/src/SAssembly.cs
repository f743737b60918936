/*
 * Value record for an assembly with a label, node ID and external flag; Clone copies all three
 * fields.
 */
namespace SYVEZA.Utility
{
    public struct SAssembly
    {
        public string strLabel;
        public long iNodeID;
        public bool bIsExternal;

        public SAssembly Clone()
        {
            return new SAssembly
            {
                bIsExternal = bIsExternal,
                iNodeID = iNodeID,
                strLabel = strLabel
            };
        }
    }
}
