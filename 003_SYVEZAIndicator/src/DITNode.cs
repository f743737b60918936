using SYVEZA.DataQuery;
using SYVEZA.Utility;

namespace SYVEZA.Indicator
{
    /// <summary>
    /// 继承树节点类
    /// </summary>
    public class DITNode
    {
        /// <summary>
        /// 类型的ID
        /// </summary>
        public long iNodeID { get; set; }

        /// <summary>
        /// 类型继承的次数
        /// </summary>
        public int iInheritanceCount { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DITNode()
        {

        }
    }
}
