/*
 * Builds type-level dependency matrices from the project's link table, folds them into
 * assembly-level count matrices, and computes modularity indicators from both levels. The
 * constructor fills four type matrices from ProjectStructure: all links, use links, inheritance
 * and implementation links, and a direction matrix marking same-assembly or cross-assembly pairs.
 * It then sums these into three assembly matrices. Every Calc method reads these fields together
 * with the current counts in ProjectStructure, so results only line up while Types and Assemblies
 * match what was read at construction. Type indices are positions in Types; assembly indices are
 * positions in Assemblies, matched through the text before the first '/' of a type's full path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections;
using SYVEZA.DataQuery;
using SYVEZA.LinearAlgebra;
using SYVEZA.Utility;
using System.Windows.Forms;

namespace SYVEZA.Indicator
{
    /// <summary>
    /// The type matrices are square with one row and column per entry of Types at construction, and
    /// the assembly matrices have one per entry of Assemblies; no member resizes them afterwards,
    /// while the loops in the Calc methods re-read the counts each time.
    /// </summary>
    public class ModularityInterPackage
    {
        #region 私有变量
        /// <summary>
        /// 类型关系连接矩阵
        /// </summary>
        private MatrixINT m_adjMatrix;

        /// <summary>
        /// 类型相对方向矩阵,1表示类型来自相同的构件,-1表示类型来自不同的构件,0表示类型间无连接
        /// </summary>
        private MatrixINT m_sMatrix;

        /// <summary>
        /// 类型关系使用矩阵
        /// </summary>
        private MatrixINT m_useMatrix;

        /// <summary>
        /// 类型关系继承和实现矩阵
        /// </summary>
        private MatrixINT m_extMatrix;

        /// <summary>
        /// 构件之间关系综合矩阵
        /// </summary>
        private MatrixINT m_assDependencyAll;

        /// <summary>
        /// 构件之间使用关系矩阵
        /// </summary>
        private MatrixINT m_assDependencyUse;

        /// <summary>
        /// 构件之间继承和实现关系矩阵
        /// </summary>
        private MatrixINT m_assDependencyExt;

        /// <summary>
        /// 是否成功创建关系矩阵
        /// </summary>
        private bool m_bIsMatrixGenerated;
        #endregion

        /// <summary>
        /// All indicator data is computed here in one pass. The public Calc methods only read the
        /// stored matrices, so calling them repeatedly or in any order gives the same values.
        /// </summary>
        public ModularityInterPackage()
        {
            #region 获取类型影响邻接矩阵m_adjMatrix、相对方向矩阵m_sMatrix,类型使用关系矩阵m_useMatrix,类型扩展关系矩阵m_extMatrix
            // GetSystemTypeMatrix has no path that returns false. A malformed path or lookup
            // surfaces as an exception from the constructor rather than through this flag.
            m_bIsMatrixGenerated = GetSystemTypeMatrix();
            #endregion

            #region 计算构件关系矩阵
            // The assembly matrices read m_sMatrix, so GetSystemTypeMatrix has to run first.
            CalcAssemblyDependcy(m_adjMatrix, out m_assDependencyAll);
            // Each call writes only its own out field and reads only m_sMatrix and its argument,
            // so these three calls can run in any order among themselves.
            CalcAssemblyDependcy(m_useMatrix, out m_assDependencyUse);
            CalcAssemblyDependcy(m_extMatrix, out m_assDependencyExt);
            #endregion
        }

        #region 获取原始指标值
        /// <summary>
        /// 获取系统的类型关系连接矩阵和方向矩阵
        /// </summary>
        /// <returns></returns>
        private bool GetSystemTypeMatrix()
        {
            bool result = true;
            // This count fixes the dimension of all four type matrices; a type's row and column
            // index is its position in the Types list.
            int iTypesCount = ProjectStructure.GetInstance().Types.Count;
            m_adjMatrix = new MatrixINT(iTypesCount);
            m_sMatrix = new MatrixINT(iTypesCount);

            // The use and extension matrices split the links that m_adjMatrix records as a whole,
            // so every set cell in either of them is also set in m_adjMatrix.
            m_useMatrix = new MatrixINT(iTypesCount);
            m_extMatrix = new MatrixINT(iTypesCount);

            //获取所有类型的节点ID放在一个数组里，以便在矩阵构造时查找定位该节点在矩阵中的序号
            ArrayList arrTypes = ProjectStructure.GetInstance().Types;
            // arrTypeIDs runs parallel to arrTypes, so IndexOf on an ID string gives the matrix
            // index directly. The search is linear, which makes each link lookup proportional to
            // the number of types.
            ArrayList arrTypeIDs = new ArrayList();

            for (int iType = 0; iType < iTypesCount; iType++)
            {
                // IDs are stored as strings because the link table values are compared through
                // ToString(); the list position is the type's row and column index in every
                // matrix.
                arrTypeIDs.Add(((SType)arrTypes[iType]).iNodeID.ToString());
            }

            Dictionary<long, SType> dicTypeByID = ProjectStructure.GetInstance().TypeDictionary;

            DataTable dtLinks = ProjectStructure.GetInstance().LinkTable;
            Dictionary<long, SMember> dicMemberByID = ProjectStructure.GetInstance().MemberDictionary;

            #region 对所有类型连接，更新类型连接邻接矩阵
            // Each row contributes at most one cell. Its two endpoints are first mapped to type
            // indices, where a member maps to its parent type, and rows whose kinds are neither
            // type nor member kinds are skipped by continue.
            foreach (DataRow drLink in dtLinks.Rows)
            {
                int iSourceIndex, iTargetIndex;

                if (IsType(drLink["SourceKind"].ToString()))
                {
                    // IndexOf returns -1 for an ID that is not among Types. Such a row is not
                    // rejected here; it falls through to the bounds check before the matrices are
                    // written, which drops it.
                    iSourceIndex = arrTypeIDs.IndexOf(drLink["SourceID"].ToString());
                    
                    if (IsType(drLink["TargetKind"].ToString()))
                    {
                        iTargetIndex = arrTypeIDs.IndexOf(drLink["TargetID"].ToString());
                    }
                    else if (IsMember(drLink["TargetKind"].ToString()))
                    {
                        SMember targetMember;
                        try
                        {
                            // Int64.Parse throws on a non-numeric ID and the dictionary indexer
                            // throws KeyNotFoundException for an unknown one. In either case the
                            // catch skips the whole link row.
                            targetMember = dicMemberByID[Int64.Parse(drLink["TargetID"].ToString())];
                        }
                        catch (Exception)
                        {
                            continue;
                        }

                        // A member endpoint is folded onto its parent type, so member-to-member
                        // calls become type-to-type links.
                        iTargetIndex = arrTypeIDs.IndexOf(targetMember.iParentID.ToString());
                    }
                    else
                    {
                        continue;
                    }
                }
                else if (IsMember(drLink["SourceKind"].ToString()))
                {
                    //对于类型的每个成员，其在类型关系矩阵中的序号与其父节点的一致

                    SMember sourceMember;
                    try
                    {
                        sourceMember = dicMemberByID[Int64.Parse(drLink["SourceID"].ToString())];
                    }
                    catch (Exception)
                    {
                        continue;
                    }                    
                    // The member's iParentID is looked up among the type IDs, so a member whose
                    // parent is not in Types gives -1 and the row is later dropped by the bounds
                    // check.
                    iSourceIndex = arrTypeIDs.IndexOf(sourceMember.iParentID.ToString());
                    
                    
                    if (IsType(drLink["TargetKind"].ToString()))
                    {
                        iTargetIndex = arrTypeIDs.IndexOf(drLink["TargetID"].ToString());
                    }
                    else if (IsMember(drLink["TargetKind"].ToString()))
                    {
                        SMember targetMember;
                        try
                        {
                            targetMember = dicMemberByID[Int64.Parse(drLink["TargetID"].ToString())];
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        iTargetIndex = arrTypeIDs.IndexOf(targetMember.iParentID.ToString());
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    continue;
                }

                //将类型连接添加到连接矩阵中
                if (iSourceIndex >= 0 && iSourceIndex < iTypesCount && iTargetIndex >= 0 && iTargetIndex < iTypesCount && iSourceIndex != iTargetIndex)
                {
                    //继承和实现关系记入类型扩展矩阵，其余关系记入类型使用矩阵
                    if (drLink["Category"].ToString() == "Implements" || drLink["Category"].ToString() == "InheritsFrom")
                    {
                        // Only the exact, case-sensitive Category strings "Implements" and
                        // "InheritsFrom" reach this branch.
                        m_extMatrix[iSourceIndex, iTargetIndex] = 1;
                    }
                    else
                    {
                        // Every other Category value, including an empty one, counts as a use
                        // link.
                        m_useMatrix[iSourceIndex, iTargetIndex] = 1;
                    }
                    // Cells are only ever set to 1, so repeated links between the same two types
                    // leave one mark. Because source and target must differ, a member calling
                    // another member of its own type never sets a diagonal cell.
                    m_adjMatrix[iSourceIndex, iTargetIndex] = 1;

                    //类型连接方向距阵赋值--根据类型路径中第一个子构件间是否相等来确定类型连接的方向
                    //构件相同则为1;不同则为-1
                    m_sMatrix[iSourceIndex, iTargetIndex] = AreTypesFromSameAssembly(((SType)arrTypes[iSourceIndex]).strFullPath, ((SType)arrTypes[iTargetIndex]).strFullPath) ? 1 : -1;
                }
            }
            #endregion

            // The method always ends by returning true; rows that cannot be resolved are skipped
            // instead of failing the build.
            return result;
        }

        /// <summary>
        /// 判断某类型是否为一个真正的类型
        /// </summary>
        /// <param name="strKind">类型种类</param>
        /// <returns>为真表示真正的类型</returns>
        private bool IsType(string strKind)
        {
            bool bRet = false;
            // string.Equals here compares ordinally and case-sensitively, so a kind string must
            // spell the enum member name exactly; "class" would not count as Class.
            if ((TypeKind.Class.ToString()).Equals(strKind))
                bRet = true;
            else if ((TypeKind.Enum.ToString()).Equals(strKind))
                bRet = true;
            else if ((TypeKind.Struct.ToString()).Equals(strKind))
                bRet = true;
            else if ((TypeKind.Delegate.ToString()).Equals(strKind))
                bRet = true;
            else if ((TypeKind.Interface.ToString()).Equals(strKind))
                bRet = true;
            else
                bRet = false;
            return bRet;
        }

        /// <summary>
        /// 判断某个节点是否是类型的成员
        /// </summary>
        /// <param name="strKind"></param>
        /// <returns>为真表示类型的成员</returns>
        private bool IsMember(string strKind)
        {
            bool bRet = false;
            // The same exact-name comparison as IsType applies. A row whose kind matches neither
            // list is skipped by the callers in GetSystemTypeMatrix.
            if ((MemberKind.Constructor.ToString()).Equals(strKind))
                bRet = true;
            else if ((MemberKind.Field.ToString()).Equals(strKind))
                bRet = true;
            else if ((MemberKind.Method.ToString()).Equals(strKind))
                bRet = true;
            else if ((MemberKind.Property.ToString()).Equals(strKind))
                bRet = true;
            else if ((MemberKind.Event.ToString()).Equals(strKind))
                bRet = true;
            else
                bRet = false;
            return bRet;
        }
        #endregion

        /// <summary>
        /// 类型是否来自同一个构件，这2个类型通过类型相对路径判断
        /// </summary>
        /// <param name="strTypePathL">左边类型路径</param>
        /// <param name="strTypePathR">右边类型路径</param>
        /// <returns>构件值相等为真</returns>
        private bool AreTypesFromSameAssembly(string strTypePathL, string strTypePathR)
        {            
            //获取左边类型所属的构件名称
            string strLeftAssemblyName = strTypePathL.Substring(0, strTypePathL.IndexOf('/'));

            //获取右边类型所属的构件名称
            string strRightAssemblyName = strTypePathR.Substring(0, strTypePathR.IndexOf('/'));

            // Only the text before the first '/' is compared, ordinally. For example
            // "Core/Net/Foo" and "Core/Bar" both give "Core" and return true, while "Core/Foo" and
            // "UI/Foo" return false.
            if (strLeftAssemblyName == strRightAssemblyName)
                return true;
            else
                return false;
        }

        /// <summary>
        ///  相对标准的构造算法获取构件之间的依赖矩阵，一般的实现可能会有自关系，且会存在重复的关系  
        /// </summary>
        /// <param name="typeMatrix">类型邻接矩阵</param>
        /// <param name="assemblyDependency">构件依赖矩阵</param>
        /// <returns>是否创建成功</returns>
        private bool CalcAssemblyDependcy(MatrixINT typeMatrix, out MatrixINT assemblyDependency)
        {
            // The method always returns true; only the out matrix carries the result.
            bool result = true;

            //根据构件数量构造构件依赖矩阵
            int iAssemblyCount = ProjectStructure.GetInstance().Assemblies.Count;
            // Assemblies and Types are read fresh from ProjectStructure, so the type-matrix size
            // assumed in the loops is the current Types count rather than the one used at
            // construction.
            ArrayList arrAssemblies = ProjectStructure.GetInstance().Assemblies;
            ArrayList arrTypes = ProjectStructure.GetInstance().Types;

            //构件间的依赖由类型级的依赖关系累加得到
            assemblyDependency = new MatrixINT(iAssemblyCount);

            #region 考虑构件关系的方向性创建构件依赖矩阵
            int iLNAssemblyIndex = 0;
            int iRNAssemblyIndex = 0;

            int iTypesCount = ProjectStructure.GetInstance().Types.Count;

            // Every ordered pair of types is visited, and each qualifying pair runs a linear
            // search over the assemblies. The work therefore grows with the square of the type
            // count times the assembly count.
            for (int i = 0; i < iTypesCount; i++)
            {
                for (int j = 0; j < iTypesCount; j++)
                {
                    // Only cells whose direction entry is nonzero are counted; m_sMatrix is set
                    // for exactly the same cells as m_adjMatrix, and both use and extension links
                    // also set m_adjMatrix.
                    if (i != j && typeMatrix[i,j] > 0 && m_sMatrix[i, j]!=0)
                    {
                        //从类型关系邻接矩阵中获得两个类型所在的构件
                        iLNAssemblyIndex = -1;
                        // The first assembly whose label equals the path prefix wins, so the order
                        // of Assemblies decides the match when labels repeat.
                        for (int iLINA = 0; iLINA < iAssemblyCount; iLINA++)
                        {
                            if (IsTypeInAssembly((SType)arrTypes[i], (SAssembly)arrAssemblies[iLINA]))
                            {
                                iLNAssemblyIndex = iLINA;
                                break;
                            }
                        }

                        // A direction of 1 means both types share the first path segment, so the
                        // target assembly is taken to be the source's and the second search is
                        // skipped.
                        if (m_sMatrix[i, j] < 0)
                        {
                            // This search only runs for cross-assembly pairs, where the direction
                            // entry is -1.
                            iRNAssemblyIndex = -1;
                            for (int iRINA = 0; iRINA < iAssemblyCount; iRINA++)
                            {
                                if (IsTypeInAssembly((SType)arrTypes[j], (SAssembly)arrAssemblies[iRINA]))
                                {
                                    iRNAssemblyIndex = iRINA;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Because a pair with direction 1 shares the prefix, it lands on the
                            // diagonal cell of the source's assembly. For example, if types A1 and
                            // A2 in assembly 0 both link to B1 in assembly 1, cell [0,1] ends at
                            // 2.
                            iRNAssemblyIndex = iLNAssemblyIndex;
                        }

                        //赋值关系矩阵:累加构件间的类型依赖次数
                        if (iLNAssemblyIndex >= 0 && iRNAssemblyIndex >= 0)
                        {
                            // Each assembly cell accumulates the number of distinct type pairs, so
                            // the cell value is a link count, not a 0/1 flag; intra-assembly pairs
                            // land on the diagonal.
                            assemblyDependency[iLNAssemblyIndex, iRNAssemblyIndex] = assemblyDependency[iLNAssemblyIndex, iRNAssemblyIndex] + 1;
                        }
                        else
                        {
                            // An index of -1 means a type path's first segment matched no assembly
                            // label; that pair is shown in a message box and left out of the
                            // matrix.
                            MessageBox.Show(iLNAssemblyIndex.ToString() + " , " + iRNAssemblyIndex.ToString());
                        }
                    }
                }
            }
            
            #endregion
            
            // assemblyDependency is assigned before the loops, so the out parameter is set on
            // every return.
            return result;
        }

        /// <summary>
        ///  判断类型是否属于某构件
        /// </summary>
        /// <param name="type">类型节点</param>
        /// <param name="assembly"> 构件节点 </param>
        /// <returns></returns>
        private bool IsTypeInAssembly(SType type, SAssembly assembly)
        {
            // Membership is decided only by comparing the first path segment with the assembly
            // label, so two assemblies with equal labels would both match.
            String strAssemblyPath = type.strFullPath.Substring(0, type.strFullPath.IndexOf('/'));

            // The label is compared ordinally and case-sensitively with the path prefix, following
            // the same prefix rule as AreTypesFromSameAssembly.
            String strAssemblyName = assembly.strLabel;

            if (strAssemblyPath == strAssemblyName)
                return true;
            else
                return false;
        }



        /// <summary>
        /// 计算构件之间依赖关系指标IIPU
        /// </summary>
        /// <returns>IIPU指标值</returns>
        public double CalcIIPU()
        {
            // The result lies in [0, 1], where 1 means no use link crosses an assembly boundary.
            double dModularityIIPU = 0.0;

            int iTypesCount = ProjectStructure.GetInstance().Types.Count;

            long lAllUse = 0;
            long lSingularAssemblyUse = 0;

            // IIPU counts every cross-assembly use link against all type-level use links; each
            // matrix cell holds 0 or 1, so duplicate links between the same pair of types count
            // once. Example: 10 use links with 3 crossing assemblies give 1 - 3/10 = 0.7.
            for (int i = 0; i < iTypesCount; i++)
            {
                for (int j = 0; j < iTypesCount; j++)
                {
                    lAllUse += m_useMatrix[i, j];
                    
                    // Any set use cell also set its direction cell, so -1 here marks a use link
                    // between different assembly prefixes. The diagonal is never set and is never
                    // counted.
                    if (m_sMatrix[i, j] < 0 && m_useMatrix[i,j]>0)
                        lSingularAssemblyUse++;
                }
            }

            // With no use links at all the result stays 0.0, unlike IIPE and IIPUE, which default
            // to 1.0 when they have nothing to count.
            if (lAllUse != 0)
                dModularityIIPU = 1 - (lSingularAssemblyUse / (double)lAllUse);

            return dModularityIIPU;
        }

        /// <summary>
        /// 计算构件之间依赖关系指标IIPE
        /// </summary>
        /// <returns>IIPE指标值</returns>
        public double CalcIIPE()
        {
            // This starts at 1.0, so a system with no inheritance or implementation links scores
            // as fully modular on this indicator.
            double dModularityIIPE = 1.0;

            int iTypesCount = ProjectStructure.GetInstance().Types.Count;

            long lAllExtends = 0;
            long lSingularAssemblyExtends = 0;

            for (int i = 0; i < iTypesCount; i++)
            {
                for (int j = 0; j < iTypesCount; j++)
                {
                    lAllExtends += m_extMatrix[i, j];

                    // The logic mirrors CalcIIPU on the extension matrix. For example, 4 extension
                    // links with 1 crossing assemblies give 1 - 1/4 = 0.75.
                    if (m_sMatrix[i, j] < 0 && m_extMatrix[i, j] > 0)
                        lSingularAssemblyExtends++;
                }
            }

            if (lAllExtends != 0)
                dModularityIIPE = 1 - (lSingularAssemblyExtends / (double)lAllExtends);

            return dModularityIIPE;
        }

        /// <summary>
        /// 计算构件之间依赖关系指标IIPUE
        /// </summary>
        /// <returns>IIPUE指标值</returns>
        public double CalcIIPUE()
        {
            // Without any type link the value stays 1.0.
            double dModularityIIPUE = 1.0;

            int iTypesCount = ProjectStructure.GetInstance().Types.Count;

            long lAllAssembly = 0;
            long lSingularAssembly = 0;

            for (int i = 0; i < iTypesCount; i++)
            {
                for (int j = 0; j < iTypesCount; j++)
                {
                    // m_adjMatrix holds a flag per pair, so a pair linked by both a use and an
                    // extension link counts once here but once in each of IIPU and IIPE.
                    lAllAssembly += m_adjMatrix[i, j];

                    if (m_sMatrix[i, j] < 0 && m_adjMatrix[i, j] > 0)
                        lSingularAssembly++;
                }
            }

            if (lAllAssembly!= 0)
                dModularityIIPUE = 1 - (lSingularAssembly / (double)lAllAssembly);

            return dModularityIIPUE;
        }

        /// <summary>
        /// 计算构件之间依赖关系指标IPCI
        /// </summary>
        /// <returns>IPCI指标值</returns>
        public double CalcIPCI()
        {
            int iAssemblyCount = ProjectStructure.GetInstance().Assemblies.Count;

            long lRelationCount = 0;

            for (int i = 0; i < iAssemblyCount; i++)
            {
                for (int j = 0; j < iAssemblyCount; j++)
                {
                    // Only whether a dependency exists between two distinct assemblies matters;
                    // the cell's link count and the diagonal are ignored.
                    if (m_assDependencyAll[i, j] > 0 && i != j)
                        lRelationCount++;
                }
            }

            // lRelationCount ranges from 0 to n*(n-1), so the result lies in [0, 1].
            double dModularityIPCI = 1.0;

            // The denominator n*(n-1) is the number of possible ordered pairs of distinct
            // assemblies. Example: 4 assemblies with 3 dependent pairs give 1 - 3/12 = 0.75. A
            // single assembly keeps the value 1.0.
            if (iAssemblyCount > 1)
                dModularityIPCI = 1 - lRelationCount / ((iAssemblyCount - 1.0) * iAssemblyCount);

            // Because the denominator is a double expression, the division is floating point even
            // though lRelationCount is a long.
            return dModularityIPCI;

        }

        /// <summary>
        /// 计算构件之间依赖关系指标IIPUD
        /// </summary>
        /// <returns>IIPUD指标值</returns>
        public double CalcIIPUD()
        {
            //根据构件的使用关系矩阵统计构件依赖
            int iAssemblyCount = ProjectStructure.GetInstance().Assemblies.Count;

            // For each assembly i, dDependentCount holds how many other assemblies it uses, and
            // dDependentTotal holds the sum of the type-pair counts to those assemblies.
            double[] dDependentCount = new double[iAssemblyCount];
            double[] dDependentTotal = new double[iAssemblyCount];

            for (int i = 0; i < iAssemblyCount; i++)
            {
                for (int j = 0; j < iAssemblyCount; j++)
                {
                    if (m_assDependencyUse[i, j] > 0 && i != j)
                    {
                        dDependentCount[i]++;
                        // Each counted cell is at least 1, so dDependentTotal[i] is never smaller
                        // than dDependentCount[i] and never zero when the count is positive.
                        dDependentTotal[i] += m_assDependencyUse[i, j];
                    }
                }
            }

            //构件系统是低内聚松耦合系统的条件为：构件被较少的构件依赖会较多的使用让系数整体稍大；构件依赖构件会较少的使用让你系数整体稍小
            double dModularityIIPUD = 0.0;
            // As a worked example, an assembly using two others with counts 3 and 1 gives (1/2) *
            // (1 - 1/4) = 0.375. With a single dependency the value is 1 / 1 * (1 - 0) = 1.0
            // whatever its count.
            double[] dModularityIIPUDSingle = new double[iAssemblyCount];

            for (int i = 0; i < iAssemblyCount; i++)
            {
                //若构件不依赖（）任何构件则IIPUD值为1表示没有与其它构件耦合，这样当某个构件完全没有依赖任何构件时不会影响指标值
                if (dDependentCount[i] < 1)
                    dModularityIIPUDSingle[i] = 1.0;
                else
                    dModularityIIPUDSingle[i] = (1 / dDependentCount[i]) * (1 - ((dDependentCount[i] - 1) / dDependentTotal[i]));

                       // Each single value lies in (0, 1], because (count - 1) / total is below 1,
                       // so the average also stays within (0, 1].
                       dModularityIIPUD += dModularityIIPUDSingle[i];
            }
            // Assemblies with no outgoing use dependency contribute 1.0 each. With zero assemblies
            // this divides 0 by 0 and returns NaN.
            dModularityIIPUD /= iAssemblyCount;
            // The diagonal, which holds intra-assembly use counts, never affects this indicator.
            return dModularityIIPUD;
        }

        /// <summary>
        /// 计算构件之间依赖关系指标IIPED
        /// </summary>
        /// <returns>IIPED指标值</returns>
        public double CalcIIPED()
        {
            //根据构件的继承和实现关系矩阵统计构件依赖
            int iAssemblyCount = ProjectStructure.GetInstance().Assemblies.Count;

            // The counting is the same as in CalcIIPUD, but over the inheritance and
            // implementation counts between assemblies.
            double[] dDependentCount = new double[iAssemblyCount];
            double[] dDependentTotal = new double[iAssemblyCount];

            for (int i = 0; i < iAssemblyCount; i++)
            {
                for (int j = 0; j < iAssemblyCount; j++)
                {
                    if (m_assDependencyExt[i, j] > 0 && i != j)
                    {
                        dDependentCount[i]++;
                        // Each counted cell is at least 1, so the total is at least the count and
                        // the ratio below stays under 1.
                        dDependentTotal[i] += m_assDependencyExt[i, j];
                    }
                }
            }

            //构件系统是低内聚松耦合系统的条件为：构件被较少的构件依赖会较多的使用让系数整体稍大；构件依赖构件会较少的使用让你系数整体稍小
            double dModularityIIPED = 0.0;
            // As a worked example, an assembly extending types in three others with counts 1, 1
            // and 2 gives (1/3) * (1 - 2/4), about 0.167.
            double[] dModularityIIPEDSingle = new double[iAssemblyCount];

            for (int i = 0; i < iAssemblyCount; i++)
            {
                //若构件不依赖（）任何构件则IIPED值为1表示没有与其它构件耦合，这样当某个构件完全没有依赖任何构件时不会影响指标值
                if(dDependentCount[i]<1)
                    dModularityIIPEDSingle[i]= 1.0;
                else
                    dModularityIIPEDSingle[i] = (1 / dDependentCount[i]) * (1 - ((dDependentCount[i]-1) / dDependentTotal[i]));

                       // Assemblies without extension dependencies add 1.0, which pulls the
                       // average toward 1.
                       dModularityIIPED += dModularityIIPEDSingle[i];
            }

            // With zero assemblies this division yields NaN.
            dModularityIIPED /= iAssemblyCount;
            return dModularityIIPED;
        }

        /// <summary>
        /// 计算服务向量指标算法
        /// </summary>
        public void CalcProviderClientTypes(out ArrayList[,] arrServiceProviderTypes, out ArrayList[,] arrServiceClientTypes)
        {
            // In the out arrays, cell [a, b] lists the indices of types in assembly b that types
            // of assembly a link to (provider side), and the types of a that make those links
            // (client side).
            int iAssemblyCount = ProjectStructure.GetInstance().Assemblies.Count;
            int iTypesCount = ProjectStructure.GetInstance().Types.Count;
            ArrayList arrAssemblies = ProjectStructure.GetInstance().Assemblies;
            ArrayList arrTypes = ProjectStructure.GetInstance().Types;

            arrServiceProviderTypes = new ArrayList[iAssemblyCount, iAssemblyCount];
            arrServiceClientTypes = new ArrayList[iAssemblyCount, iAssemblyCount];

            for (int i = 0; i < iAssemblyCount; i++)
            {
                for (int j = 0; j < iAssemblyCount; j++)
                {
                    // Every cell gets its own empty list, so callers can read Count on any cell
                    // without a null check.
                    arrServiceProviderTypes[i, j] = new ArrayList();
                    arrServiceClientTypes[i, j] = new ArrayList();
                }
            }

            int iLNAssemblyIndex = 0;
            int iRNAssemblyIndex = 0;

            for (int i = 0; i < iTypesCount; i++)
            {
                for (int j = 0; j < iTypesCount; j++)
                {
                    // Only cross-assembly pairs are taken. Since their path prefixes differ, the
                    // two first-match lookups below land on assemblies with different labels, so
                    // diagonal cells always stay empty.
                    if (i != j && m_adjMatrix[i, j] > 0 && m_sMatrix[i,j] < 0)
                    {
                        //从类型关系邻接矩阵中获得两个类型所在的构件
                        iLNAssemblyIndex = -1;
                        for (int iLINA = 0; iLINA < iAssemblyCount; iLINA++)
                        {
                            if (IsTypeInAssembly((SType)arrTypes[i], (SAssembly)arrAssemblies[iLINA]))
                            {
                                iLNAssemblyIndex = iLINA;
                                break;
                            }
                        }

                        iRNAssemblyIndex = -1;
                        for (int iRINA = 0; iRINA < iAssemblyCount; iRINA++)
                        {
                            if (IsTypeInAssembly((SType)arrTypes[j], (SAssembly)arrAssemblies[iRINA]))
                            {
                                iRNAssemblyIndex = iRINA;
                                break;
                            }
                        }

                        if (iLNAssemblyIndex >= 0 && iRNAssemblyIndex >= 0)
                        {
                            //根据连接方向判断类型的服务提供者和使用者,并将类型添加到合适的集合中
                            if (!arrServiceProviderTypes[iLNAssemblyIndex, iRNAssemblyIndex].Contains(j))
                                arrServiceProviderTypes[iLNAssemblyIndex, iRNAssemblyIndex].Add(j);

                            if (!arrServiceClientTypes[iLNAssemblyIndex, iRNAssemblyIndex].Contains(i))
                                arrServiceClientTypes[iLNAssemblyIndex, iRNAssemblyIndex].Add(i);
                        }
                        else
                        {
                            // As in CalcAssemblyDependcy, a pair with an unmatched assembly is
                            // reported and added to neither list.
                            MessageBox.Show( iLNAssemblyIndex.ToString()+" , "+iRNAssemblyIndex.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 计算构件重用性指标
        /// </summary>
        /// <returns>返回重用指标值</returns>
        public double CalcPF()
        {
            //构件重用性指标（PF）由各构件的独立性指标（LOE(i)）求平均得到。
            double dModularityPF = 0;

            //构件个数
            int iAssemblyCount = ProjectStructure.GetInstance().Assemblies.Count;

            //声明对应构件i的服务提供者和服务调用者列表
            ArrayList[,] arrServiceProviderTypes;
            ArrayList[,] arrServiceClientTypes;
            // Only the provider lists are used below; arrServiceProviderTypes[k, c] holds the
            // types of assembly c that assembly k links to.
            CalcProviderClientTypes(out arrServiceProviderTypes, out arrServiceClientTypes);

            //用于保存每个构件的LOE指标值的数组
            double[] dLOEAssemblies = new double[iAssemblyCount];

            //计算独立性指标
            for (int iCountAssembly = 0; iCountAssembly < iAssemblyCount; iCountAssembly++)
            {
                //声明一个数组列表，用于获取总的服务提供者类型的不同的类型节点数量
                ArrayList arrDistinctNodes = new ArrayList();

                //初始化相应的构件的LOE指标值
                dLOEAssemblies[iCountAssembly] = 1.0;

                //服务提供者供给本构件不同类型的构件个数
                int iProviderCount = 0;
                //服务提供者供给本构件总的次数
                long lTotalProvideCount = 0;
                //从所有的构件中找出向本构件i提供服务的服务提供者并计算iLOE(i)值
                for (int iTotalProviders = 0; iTotalProviders < iAssemblyCount; iTotalProviders++)
                {
                    //如果第j个构件存在向构件i提供服务的服务提供者类型则进行下列的计算
                    if (arrServiceProviderTypes[iTotalProviders, iCountAssembly].Count > 0)
                    {
                        // iProviderCount counts the other assemblies that use at least one type of
                        // this assembly.
                        iProviderCount++;
                        // lTotalProvideCount adds the size of each such list, so a type used by
                        // several assemblies is counted once per assembly.
                        lTotalProvideCount += arrServiceProviderTypes[iTotalProviders, iCountAssembly].Count;

                        // arrDistinctNodes collects each used type of this assembly once, across
                        // all using assemblies.
                        foreach (int iAType in arrServiceProviderTypes[iTotalProviders, iCountAssembly])
                        {
                            if (!arrDistinctNodes.Contains(iAType))
                                arrDistinctNodes.Add(iAType);
                        }
                    }
                }

                // The total lies between the distinct count and distinct count times
                // iProviderCount, so LOE lies in [1/iProviderCount, 1]. For example, with assembly
                // 0 using types {5, 6} and assembly 1 using {5}, LOE is 3 / (2 * 2) = 0.75.
                if (iProviderCount > 0)
                {
                    //全部构件向该构件提供服务的次数除以提供服务的全部不同类型个数再除以提供服务的构件数量
                    dLOEAssemblies[iCountAssembly] = (lTotalProvideCount / ((double)arrDistinctNodes.Count * iProviderCount));
                }
            }

            //计算本系统的PF指标值
            for (int iCount = 0; iCount < iAssemblyCount; iCount++)
            {
                // An assembly whose types no other assembly links to keeps its initial LOE of 1.0.
                dModularityPF += dLOEAssemblies[iCount];
            }
            // Assemblies with no providers count as 1.0; with zero assemblies the average is NaN.
            dModularityPF /= iAssemblyCount;

            return dModularityPF;
        }

        /// <summary>
        /// 计算构件供应商和消费者指标
        /// </summary>
        /// <returns>返回指标值</returns>
        public double CalcIPSC()
        {
            //该指标预留
            double dModularityPSC = 0;
            // This always returns 0.
            return dModularityPSC;
        }

        /// <summary>
        /// 统计组成系统的构件的类型数量，类型数量的多寡对系统的内聚度有决定性作用;
        /// 增加类型的数量会增加子系统的LCOM值,采用构件自主设计和构件复用相对移除一定数量类型的构件而言能够明显降低LCOM值
        /// </summary>
        /// <param name="arrCountTypesOfComponents">保存构件包含类型数量的数组</param>
        public void CountTypesOfComponents(out int[] arrCountTypesOfComponents)
        {
            // Slot k counts the types whose path prefix matches the label at position k in
            // Assemblies.
            arrCountTypesOfComponents = new int[ProjectStructure.GetInstance().Assemblies.Count];
            ArrayList arrayAssemblyNames = new ArrayList();

            foreach (SAssembly assembly in ProjectStructure.GetInstance().Assemblies)
            {
                // Labels are added in the order of Assemblies, so IndexOf positions line up with
                // the output array. With repeated labels, IndexOf returns the first one, which
                // receives all of their counts.
                arrayAssemblyNames.Add(assembly.strLabel);
            }

            foreach (SType type in ProjectStructure.GetInstance().Types)
            {
                string assemblyName = type.strFullPath;
                // Remove from the first '/' keeps only the assembly prefix, the same rule that
                // IsTypeInAssembly applies.
                assemblyName = assemblyName.Remove(assemblyName.IndexOf('/'));
                // A type whose assembly prefix matches no label gets index -1 and throws
                // IndexOutOfRangeException.
                arrCountTypesOfComponents[arrayAssemblyNames.IndexOf(assemblyName)]++;
            }
        }
    }
}
