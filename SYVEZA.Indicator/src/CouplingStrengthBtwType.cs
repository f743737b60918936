using SYVEZA.DataQuery;
using SYVEZA.Utility;

namespace SYVEZA.Indicator
{
    /// <summary>
    /// 类型间耦合强度相关原始数据类
    /// </summary>
    public class CouplingStrengthBtwType
    {
        /// <summary>
        /// 类型节点ID
        /// </summary>
        private long iNodeID;

        /// <summary>
        /// 类型的父节点ID
        /// </summary>
        private long iParentNodeID;

        /// <summary>
        /// 类型的输出耦合强度
        /// </summary>
        private double dOutStrength;
    }
}
