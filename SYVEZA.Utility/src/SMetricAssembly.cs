/*
 * Coupling metrics for one node ID; inner couplings are held as a double.
 */
namespace SYVEZA.Utility
{
    public struct SMetricAssembly
    {
        public long iNodeID;
        public long iAfferentCouplings;
        public long iEfferentCouplings;
        public double dInnerCouplings;
    }
}
