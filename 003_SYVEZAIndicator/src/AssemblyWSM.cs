using SYVEZA.DataQuery;
using SYVEZA.Utility;
using System;

namespace SYVEZA.Indicator
{
    /// <summary>
    /// Per-assembly WSM result record. When bCalcSucc is false, dWSM should not be read as a valid
    /// value; the type and member counts are stored alongside.
    /// </summary>
    public class AssemblyWSM
    {
        /// <summary>
        /// 构件ID
        /// </summary>
        public long iNodeID
        {
            get;
            set;
        }

        /// <summary>
        /// 构件名称
        /// </summary>
        public string strLabel
        {
            get;
            set;
        }

        /// <summary>
        /// 构件WSM值
        /// </summary>
        public double dWSM
        {
            get;
            set;
        }

        /// <summary>
        /// 构件WSM计算是否成功
        /// </summary>
        public bool bCalcSucc
        {
            get;
            set;
        }

        /// <summary>
        /// 构件包含类型数量
        /// </summary>
        public Int32 iCountTypes
        {
            get;
            set;
        }

        /// <summary>
        /// 构件包含成员数量
        /// </summary>
        public Int32 iCountMembers
        {
            get;
            set;
        }
    }
}
