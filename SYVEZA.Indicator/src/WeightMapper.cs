/*
 * Supplies the weight of a single link; Modularity.GetAssemblyMatrix calls GetWeight once for each
 * link it adds to a member matrix. The static table holds tuples of three strings and a weight.
 */
using System;
using SYVEZA.Utility;
using SYVEZA.LinearAlgebra;
using System.Windows.Forms;

namespace SYVEZA.Indicator
{
    /// <summary>
    /// 自定义两个实体的类型及其关系，来定义类型之间的权值
    /// </summary>
    public static class WeightMapper
    {
        private static Tuple<string, string, string, double>[] mapper = new Tuple<string, string, string, double>[]{
        new Tuple<string, string, string, double>("Assembly", "Class", "Contains", 1.0),
        new Tuple<string, string, string, double>("Assembly", "Enum", "Contains", 1.0),
        new Tuple<string, string, string, double>("Assembly", "Interface", "Contains", 1.0),
        new Tuple<string, string, string, double>("Assembly", "Delegate", "Contains", 1.0),
        new Tuple<string, string, string, double>("Assembly", "Struct", "Contains", 1.0),
        new Tuple<string, string, string, double>("Assembly", "Class", "AttributeUse", 1.0)};

        /// <summary>
        /// 将边类型转化为相应的权重，目前所有边类型的权重均为1.0
        /// </summary>
        /// <param name="strSourceKind"></param>
        /// <param name="strTargetKind"></param>
        /// <param name="strLinkCategory"></param>
        /// <param name="dWeight"></param>
        /// <returns></returns>
        public static bool GetWeight(bool bWeighted,string strSourceKind, string strTargetKind, string strLinkCategory, out double dWeight)
        {
            // Both branches yield 1.0 and true, and the kind and category arguments are not read.
            // Every link therefore gets the same weight, and callers never see a failure.
            bool bSucc = false;
            if (!bWeighted)
            {
                dWeight = 1.0;
                bSucc = true;
            }
            else
            {
                dWeight = 1.0;
                bSucc = true;
            }

            return bSucc;
        }

    }
}
