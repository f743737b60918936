/*
 * Metric record for a type, holding only its node ID.
 */
namespace SYVEZA.Utility
{
    public struct SMetricType
    {
        public long iNodeID;
    }
}
