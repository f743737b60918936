using SYVEZA.Utility;
using SYVEZA.DataQuery;

namespace SYVEZA.Indicator
{
    /// <summary>
    /// 构件LCOC相关节点类
    /// </summary>
    public class AssemblyLCOC
    {
        /// <summary>
        /// 构件ID
        /// </summary>
        public long iNodeID { get; set; }

        /// <summary>
        /// 构件名称
        /// </summary>
        public string strLabel { get; set; }

        /// <summary>
        /// 构件LCOC值
        /// </summary>
        public int iLCOC { get; set; }
    }
}
