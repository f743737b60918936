using SYVEZA.DataQuery;
using SYVEZA.Utility;

namespace SYVEZA.Indicator
{
    /// <summary>
    /// 构件间耦合强度相关原始数据类
    /// </summary>
    public class CouplingStrengthBtwAssembly
    {
        /// <summary>
        /// 构件节点ID
        /// </summary>
        private long iNodeID;

        /// <summary>
        /// 构件的输出耦合强度
        /// </summary>
        private double dOutStrength;
    }
}
