/*
 * Pairs a version string with a start and end revision number; Clone copies all three fields
 * unchanged.
 */
namespace SYVEZA.Utility
{
    public struct VersionRevision
    {
        public string Version;
        public long StartRevision;
        public long EndRevision;

        public VersionRevision Clone()
        {
            return new VersionRevision
            {
                Version = Version,
                StartRevision = StartRevision,
                EndRevision = EndRevision
            };
        }
    }
}
