using SYVEZA.DataQuery;
using SYVEZA.Utility;

using System.Collections;

namespace SYVEZA.Indicator
{
    /// <summary>
    /// 构件依赖度相关类
    /// </summary>
    public class ComponentDependencies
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
        ///被依赖的构件距离列表
        /// </summary>
        public ArrayList arrDependentComponents { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ComponentDependencies()
        {
            // Created empty so callers can add entries without a null check.
            arrDependentComponents = new ArrayList();            
        }
    }
}
