/*
 * Computes structural metrics for the project held by the ProjectStructure singleton. These are a
 * modularity-style coupling value (WSM) for the whole system and for each assembly, afferent and
 * efferent assembly coupling counts, inheritance depth, an assembly cohesion count and a per-type
 * CBO. The constructor builds a type-by-type weight matrix from the link table, together with a
 * sign matrix that is +1 for same-assembly links, -1 for cross-assembly links and 0 where no link
 * exists. Several public methods read only these two fields. Per-assembly WSM instead builds
 * member-level matrices on demand. Results are keyed by position in ProjectStructure.Types or
 * Assemblies, so they line up only while those lists keep the order they had at construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SYVEZA.LinearAlgebra;
using SYVEZA.Utility;
using SYVEZA.DataQuery;
using stdole;
using System.Data;


namespace SYVEZA.Indicator
{
    public class Modularity
    {
        /// <summary>
        /// Sum of link weights from type i (row) to type j (column), indexed by position in
        /// ProjectStructure.Types. Self links are never stored, so the diagonal stays 0.
        /// </summary>
        private Matrix m_wOutMatrix; 

        
        /// <summary>
        /// +1 when a counted link joins two types with the same assembly label, -1 when the labels
        /// differ, and 0 for any ordered pair with no counted link. CalcWSM multiplies by it, so
        /// unlinked pairs add nothing there.
        /// </summary>
        private MatrixINT m_sMatrix;


        /// <summary>
        /// Nested n by n ArrayList. Element [i][j] lists one LinkWeight per link row counted into
        /// cell (i, j); its weight is -1.0 when multi-links are off.
        /// </summary>
        private ArrayList m_arrOutLinkWeight; //矩阵中每个单元对应的各个边类型的权重

        /// <summary>
        /// Holds GetSystemWeightMatrix's result. False means a link had no weight, and the matrices
        /// then cover only the rows read before that link.
        /// </summary>
        private bool m_bIsMatrixGenerated; //权重矩阵和同程矩阵已经按要求生成

        /// <summary>
        /// True adds each link's weight into its cell; false just sets a linked cell to 1.0,
        /// however many links it has.
        /// </summary>
        private bool m_bMultiLinks;
        /// <summary>
        /// Passed to GetWeight; when false, every counted link weighs 1.0.
        /// </summary>
        private bool m_bIsWeighted;

        /// <summary>
        /// 构造函数，默认对构建权重矩阵，且权重是带有权的，类型之间的多重链接也要考虑进去
        /// </summary>
        public Modularity()
        {
            m_bMultiLinks = true;
            m_bIsWeighted = true;

            // The matrices are built once, here, from the current ProjectStructure. The project
            // must therefore be loaded before construction, and later changes are not picked up.
            m_bIsMatrixGenerated = GetSystemWeightMatrix();
        }

        /// <summary>
        /// 可根据用户选择，设置是否考虑多重链接以及是否带权
        /// </summary>
        /// <param name="bMultiLinks"></param>
        /// <param name="bIsWeighted"></param>
        public Modularity(bool bMultiLinks, bool bIsWeighted)
        {
            m_bMultiLinks = bMultiLinks;
            m_bIsWeighted = bIsWeighted;

            m_bIsMatrixGenerated = GetSystemWeightMatrix();
        }

        /// <summary>
        /// 得到系统的权重矩阵
        /// 目前系统的扁平类依赖图生成时，只有类之间会生成折叠边(CompoundNaryLink)
        /// </summary>
        /// <returns></returns>
        private bool GetSystemWeightMatrix()
        {
            bool bSucc = true;
            // n fixes the size of both matrices and of m_arrOutLinkWeight. Index k everywhere
            // means ProjectStructure.Types[k].
            int iCountOfTypes = ProjectStructure.GetInstance().Types.Count;


            m_wOutMatrix = new Matrix(iCountOfTypes);
            m_sMatrix = new MatrixINT(iCountOfTypes);

            m_arrOutLinkWeight = new ArrayList();

            //主要存储所有类型间的边类型和权值情况；
            //如果两个类型间的权值大于1则表明二者之间有复杂类型的依赖，如有多个继承、包含、函数调用等
            int i, j;
            ArrayList arrLineOfLinkWeight;
            // Pre-creates an empty list for every cell so that links can be appended by
            // [source][target] below without null checks.
            for (i = 0; i < iCountOfTypes; i++ )
            {
                arrLineOfLinkWeight = new ArrayList();
                for (j = 0; j < iCountOfTypes; j++ )
                {
                    arrLineOfLinkWeight.Add(new ArrayList());
                }
                m_arrOutLinkWeight.Add(arrLineOfLinkWeight);
            }


            ArrayList arrAllTypes = ProjectStructure.GetInstance().Types;
            ArrayList arrTypesID = new ArrayList(); 

            // IDs are stored as strings so that the SourceID, TargetID and iParentID values,
            // turned into strings, can be found with IndexOf. Position in this list equals
            // position in Types.
            for (int k = 0; k < iCountOfTypes; k++ )
            {
                arrTypesID.Add(((SType)arrAllTypes[k]).iNodeID.ToString());
            }

            Dictionary<Int64, SType> dicTypes = ProjectStructure.GetInstance().TypeDictionary;
            DataTable dtLinks = ProjectStructure.GetInstance().LinkTable;
            Dictionary<Int64, SMember> dicMembers = ProjectStructure.GetInstance().MemberDictionary;
            // Each link row is mapped to a (source type, target type) pair. A type endpoint maps
            // to its own index, and a member endpoint maps to the index of its parent type. Rows
            // with any other kind, or with a member ID that cannot be parsed or is not in the
            // dictionary, are skipped.
            foreach (DataRow row in dtLinks.Rows)
            {
                int iSource, iTarget;
                if (this.IsType(row["SourceKind"].ToString()))
                {
                    iSource = arrTypesID.IndexOf(row["SourceID"].ToString());
                    if (this.IsType(row["TargetKind"].ToString()))
                    {
                        iTarget = arrTypesID.IndexOf(row["TargetID"].ToString());
                    }
                    else if (this.IsMember(row["TargetKind"].ToString()))
                    {
                        SMember tempMemb;
                        try
                        {
                            // A parse failure and a missing key both throw into the catch, which
                            // drops this row and moves to the next.
                            tempMemb = dicMembers[Int64.Parse(row["TargetID"].ToString())];
                        }
                        catch (Exception e)
                        {
                            continue;
                        }
                        iTarget = arrTypesID.IndexOf(tempMemb.iParentID.ToString());
                    }
                    else
                    {
                        continue;  //包含IsUnknown()的情况
                    }
                }
                else if (this.IsMember(row["SourceKind"].ToString()))
                {
                    SMember tempMemb;
                    try{
                          tempMemb=dicMembers[Int64.Parse(row["SourceID"].ToString())] ;
                    }
                    catch(Exception e)
                    {
                        continue;
                    }
                    iSource = arrTypesID.IndexOf(tempMemb.iParentID.ToString());
                    if (this.IsType(row["TargetKind"].ToString()))
                    {
                        iTarget = arrTypesID.IndexOf(row["TargetID"].ToString());
                    }
                    else if (this.IsMember(row["TargetKind"].ToString()))
                    {
                        SMember tempMem;
                        try
                        {
                            tempMem = dicMembers[Int64.Parse(row["TargetID"].ToString())];
                        }
                        catch (Exception e)
                        {
                            continue;
                        }
                        iTarget = arrTypesID.IndexOf(tempMem.iParentID.ToString());
                    }
                    else
                    {
                        continue; //其他情况暂且不管了。
                    }
                }
                else
                {
                    continue;
                }

                // IndexOf returns -1 for an ID that is not among the types, so this drops links to
                // or from anything outside Types.
                if (iSource < 0 || iSource >= iCountOfTypes || iTarget < 0 || iTarget >= iCountOfTypes)
                {
                    continue;
                }
                //不考虑自链接的情况
                if (iSource != iTarget )
                {
                        // Example with weights of 1: two calls from members of type A to members
                        // of type B give w[A,B] = 2 and put two LinkWeight records in cell [A][B].
                        if (this.m_bMultiLinks) //表明类型间的多重边要考虑进去
                        {
                            double dWeight = 0.0;
                            if (this.GetWeight(m_bIsWeighted, row, out dWeight))
                            {
                                this.m_wOutMatrix[iSource, iTarget] =
                                    this.m_wOutMatrix[iSource, iTarget] + dWeight;
                                //存储各种边类型
                                LinkWeight link = new LinkWeight();
                                link.LinkCategory = row["Category"].ToString();
                                link.SourceKind = row["SourceKind"].ToString();
                                link.TargetKind = row["TargetKind"].ToString();
                                link.Weight = dWeight;
                                ((ArrayList)((ArrayList)m_arrOutLinkWeight[iSource])[iTarget]).Add(link);
                            }
                            else
                            {
                                // Stops at the first link that has no weight and returns false.
                                // Rows after it are never added, so the matrices stay partly
                                // filled.
                                bSucc = false;
                                MessageBox.Show("(" + row["SourceKind"].ToString() + ", " +
                                             row["TargetKind"].ToString() + ", " +
                                             row["Category"].ToString() +
                                             ") is not defined in WeightMapper!");
                                return bSucc;
                            }
                        }
                        else
                        {
                            // A repeated link leaves the cell at 1.0, but each one still appends a
                            // record to the cell's list.
                            this.m_wOutMatrix[iSource, iTarget] = 1.0;
                            //不考虑，所有的边赋权值都为-1代表该联系不是显式存在的；
                            LinkWeight link = new LinkWeight();
                            link.LinkCategory = row["Category"].ToString();
                            link.SourceKind = row["SourceKind"].ToString();
                            link.TargetKind = row["TargetKind"].ToString();
                            link.Weight = -1.0;
                            ((ArrayList)((ArrayList)m_arrOutLinkWeight[iSource])[iTarget]).Add(link);
                        }

                    // Set for every counted link, so s is nonzero exactly where a link was
                    // counted, even when that link's weight was 0.
                    this.m_sMatrix[iSource, iTarget] = this.AreTypesFromSameAssembly(((SType)arrAllTypes[iSource]).strFullPath, ((SType)arrAllTypes[iTarget]).strFullPath)? 1: -1;
                }
            }
            return bSucc;
        }

        //根据链接的权重算法来计算权重
        private bool GetWeight(bool bWeighted, DataRow row, out double dWeight)
        {

            bool bSucc = false;
            if (!bWeighted)
            {
                dWeight = 1.0;
                bSucc = true;
            }
            else
            {
                //如果目标是类型的话，类型间的多重边要考虑进去, 由于目前有的复杂类型全部是接口类型，所有暂没先提取这个接口实现细的数目(直接物理类型)，先计算类型(直接物理类型)包含的接口的个数
                dWeight = 1;
                bSucc = true;
                if (this.IsType(row["TargetKind"].ToString()))
                {

                    if (row["Category"].ToString() == LinkCategory.CompoundNaryLink_Include.ToString() ||
                             row["Category"].ToString() == LinkCategory.CompoundNaryLink_FlatInterfaceAllUses.ToString()
                                )
                    {
                        int iCountOfPubMemb = 0;
                        if (SpecificDataQuery.GetCountOfPublicMembersOfType(row["TargetID"].ToString(), out iCountOfPubMemb))
                        {

                            dWeight = iCountOfPubMemb;
                        }
                        else
                        {
                            bSucc = false;
                        }

                    }
                }


            }
            return bSucc;

        }

        /// <summary>
        /// True when the kind string equals the name of TypeKind Class, Interface, Struct, Enum or
        /// Delegate. The comparison is exact and case-sensitive.
        /// </summary>
        private bool IsType(string strKind)
        {
            bool bIsType = false;
            if(strKind == TypeKind.Class.ToString())
            {
                bIsType = true;
            }
            else if (strKind == TypeKind.Interface.ToString())
            {
                bIsType = true;
            }
            else if (strKind == TypeKind.Struct.ToString())
            {
                bIsType = true;
            }
            else if (strKind == TypeKind.Enum.ToString())
            {
                bIsType = true;
            }
            else if (strKind == TypeKind.Delegate.ToString())
            {
                bIsType = true;
            }
            else
            {
                bIsType = false;
            }
            return bIsType;
        }
        
        /// <summary>
        /// True when the kind string equals the name of MemberKind Property, Field, Constructor,
        /// Method or EnumValue. Any other string, including an empty one, gives false.
        /// </summary>
        private bool IsMember(string strKind)
        {
            bool bIsMember = false;
            if (strKind == MemberKind.Property.ToString())
            {
                bIsMember = true;
            }
            else if (strKind == MemberKind.Field.ToString())
            {
                bIsMember = true;
            }
            else if (strKind == MemberKind.Constructor.ToString())
            {
                bIsMember = true;
            }
            else if (strKind == MemberKind.Method.ToString())
            {
                bIsMember = true;
            }
            else if (strKind == MemberKind.EnumValue.ToString())
            {
                bIsMember = true;
            }
            else
            {
                bIsMember = false;
            }
            return bIsMember;
        }

        //两个类型是否来自同一个assembly
        private bool AreTypesFromSameAssembly(string strTypePathL, string strTypePathR)
        {
            // The assembly label is everything before the first '/'. A path without '/' makes
            // IndexOf return -1 and Substring throw, so both paths must contain one.
            string strAssemblyLabelL = strTypePathL.Substring(0, strTypePathL.IndexOf('/'));
            string strAssemblyLabelR = strTypePathR.Substring(0, strTypePathR.IndexOf('/'));

            return (strAssemblyLabelL == strAssemblyLabelR);
        }

        /// <summary>
        /// 计算某个Assembly的权重邻接矩阵，并存储类型的个数
        /// </summary>
        /// <param name="iCountOfTypes">Assembly包含的类型个数</param>
        /// <param name="wOutMatrix">Assembly的权重邻接矩阵</param>
        /// <param name="sMatrix">Assembly的同程矩阵</param>
        /// <returns></returns>
        private bool GetAssemblyMatrix(SAssembly assembly, out int iCountOfTypes, out Matrix wOutMatrix, out MatrixINT sMatrix)
        {
            bool bSucc = true;
            wOutMatrix = null;
            sMatrix = null;

            //找到assembly包含的所有类型
            ArrayList arrTypes = new ArrayList();
            // A type belongs to the assembly when its path starts with the label followed by '/'.
            // The trailing '/' keeps label "A" from matching paths under "AB".
            foreach (SType type in ProjectStructure.GetInstance().Types)
            {
                if (type.strFullPath.IndexOf(assembly.strLabel + "/") == 0)
                {
                    arrTypes.Add(type.Clone());
                }
            }

            // Set before any early return, so callers get the type count even when no members are
            // found.
            iCountOfTypes = arrTypes.Count;
            if (arrTypes.Count == 0)
            {
                return false;
            }
 
           

            ArrayList arrMembers = new ArrayList();

            foreach (SMember member in ProjectStructure.GetInstance().MemberDictionary.Values)
            {
                if (member.strFullPath.IndexOf(assembly.strLabel + "/") == 0)
                {
                    arrMembers.Add(member.Clone());
                }
            }
            // An assembly with types but no members returns false and leaves both matrices null.
            if (arrMembers.Count == 0)
            {
                return false;
            }

            ArrayList arrMembersID = new ArrayList();

            foreach (SMember member in arrMembers)
            {
                arrMembersID.Add(member.iNodeID);
            }

            // These matrices are member by member, not type by type: row i is arrMembers[i]. That
            // is why AssemblyWSM reports the row count as the member count.
            wOutMatrix = new Matrix(arrMembers.Count);
            sMatrix = new MatrixINT(arrMembers.Count);

            //建立权重邻接矩阵
            foreach (Link link in ProjectStructure.GetInstance().Links)
            {
                // Both endpoints must be members of this assembly. Links that touch types, or
                // members of other assemblies, give -1 here and are ignored.
                int i = arrMembersID.IndexOf(link.iSourceID);
                int j = arrMembersID.IndexOf(link.iTargetID);
                if (i >= 0 && j >= 0)
                {
                    if (this.m_bMultiLinks) //表明类型间的多重边要考虑进去
                    {
                        double dWeight = 0.0;
                        // WeightMapper.GetWeight returns 1.0 for any input, so each cell ends up
                        // counting the links between the two members.
                        if (WeightMapper.GetWeight(m_bIsWeighted, link.iSourceID.ToString(),
                                                link.iTargetID.ToString(), link.strLinkCategory, out dWeight))
                        {
                            wOutMatrix[i, j] = wOutMatrix[i, j] + dWeight;
                        }
                        else
                        {
                            bSucc = false;
                            MessageBox.Show("("+link.iSourceID.ToString()+", "+link.iTargetID.ToString()+", "+link.strLinkCategory+
                                            ") is not defined in WeightMapper!");
                            return bSucc;
                        }
                    }
                    else
                    {
                        wOutMatrix[i, j] = 1.0;
                    }
                    // Here the groups are parent types: +1 when both members belong to the same
                    // type, -1 otherwise.
                    sMatrix[i, j] = ((SMember)arrMembers[i]).iParentID == ((SMember)arrMembers[j]).iParentID ? 1: -1;
                }
            }

            return bSucc;
        }


        /// <summary>
        /// 计算Assembly的权重类别耦合度WSM值
        /// </summary>
        /// <param name="arrAssemblyWSM"></param>
        /// <returns></returns>
        public bool CalcAssemblyWSM(out ArrayList arrAssemblyWSM)
        {
            // Returns false only when there are no assemblies. Failures for a single assembly are
            // reported through bCalcSucc, with its dWSM left at 0.
            bool bSucc = true;
            arrAssemblyWSM = new ArrayList();

            ArrayList arrAssemblies = ProjectStructure.GetInstance().Assemblies;
            if (arrAssemblies == null || arrAssemblies.Count == 0)
            {
                return false;
            }

            foreach (SAssembly assembly in arrAssemblies)
            {
                double dWSM = 0.0;
                AssemblyWSM assemblyWSM = new AssemblyWSM();
                assemblyWSM.iNodeID = assembly.iNodeID;
                assemblyWSM.strLabel = assembly.strLabel;
                assemblyWSM.bCalcSucc = true;

                int iCountOfTypes = 0;
                Matrix wOutMatrix;
                MatrixINT sMatrix;
                if (!GetAssemblyMatrix(assembly, out iCountOfTypes, out wOutMatrix, out sMatrix))
                {
                    assemblyWSM.bCalcSucc = false;
                }
                else
                {
                    //计算assembly的WSM值
                    if (!CalcWSM(wOutMatrix, sMatrix, out dWSM))
                    {

                        assemblyWSM.bCalcSucc = false;

                    }
                }

                assemblyWSM.iCountTypes = iCountOfTypes;
                // wOutMatrix is null when GetAssemblyMatrix found no types or no members, which is
                // why the member count falls back to 0.
                assemblyWSM.iCountMembers = wOutMatrix != null ? wOutMatrix.rows : 0;
                assemblyWSM.dWSM = dWSM;
                arrAssemblyWSM.Add(assemblyWSM);

            }
            return bSucc;
        }


        //计算整个系统的WSM值
        public bool CalcSystemWSM(out double dWSM)
        {
            // Uses the type-level matrices built by the constructor, with assemblies as the
            // groups.
            bool bSucc = true;
            dWSM = 0.0;
            bSucc=CalcWSM(m_wOutMatrix, m_sMatrix, out dWSM);
            return bSucc;

        }

        /// <summary>
        /// 计算给定的权重矩阵,同程矩阵所对应的权重类别耦合系数(Weight Conducted)
        /// 当该assembly从包含多个类型, 但每个类型所依赖的类型都是无权的且自己是一个独立的类型时，CWBC值为0
        /// 目前在计算一个assemly而不是整个软件系统时，对于依赖交给其他模块而不是自己的类型的权重不考虑(可在计算出来的耦合值的基础上结合这些信息进行综合分析)。
        /// </summary>
        /// <param name="wOutMatrix"></param>
        /// <param name="sMatrix"></param>
        /// <param name="dWSM"></param>
        /// <returns></returns>
        private bool CalcWSM(Matrix wOutMatrix, MatrixINT sMatrix, out double dWSM)
        {
            // With m the total weight, out_i the row sums and in_j the column sums, this returns
            // WSM = (1/m)·Σ over i≠j of (w_ij − out_i·in_j/m)·s_ij. Example: A→B and B→A within
            // one assembly and A→C into another, each with weight 1, give m = 3, out = (2,1,0) and
            // in = (1,1,1). The pairs contribute (A,B) 1/3, (B,A) 2/3 and (A,C) −1/3, for a sum of
            // 2/3 and WSM = 2/9 ≈ 0.22.
            bool bSucc = true;
            dWSM = 0.0;

            // Matrices of different shapes return false with dWSM at 0.
            if (wOutMatrix.rows != sMatrix.rows || wOutMatrix.cols != sMatrix.cols)
            {
                return false;
            }
            int iCountOfTypes = wOutMatrix.rows;

            double[] OutLinks = new double[iCountOfTypes];
            double[] InLinks = new double[iCountOfTypes];
            double dTotalLinks = 0.0;


            int i, j;
            for (i = 0; i < iCountOfTypes; i++ )
            {
                OutLinks[i] = InLinks[i] = 0.0;
                for (j = 0; j < iCountOfTypes; j++)
                {
                    OutLinks[i] = OutLinks[i] + wOutMatrix[i, j];
                    InLinks[i] = InLinks[i] + wOutMatrix[j, i];
          
                }

                // The sum of all row sums, which is the total weight in the matrix.
                dTotalLinks = dTotalLinks + OutLinks[i];
            }

            double dSum = 0.0;
            for (i = 0; i < iCountOfTypes; i++)
            {
                for (j = 0; j < iCountOfTypes; j++)
                {
                    if (i == j) //类型Ti不可能和自身发生关系，即权值为0
                    {
                        continue;
                    }
                    else
                    {
                        // When dTotalLinks is 0, this division yields NaN, but dSum is used only
                        // when the total is nonzero.
                        dSum = dSum + (wOutMatrix[i, j] - (OutLinks[i] * InLinks[j] / dTotalLinks)) * sMatrix[i, j];
                    }

                }
            }




            // A total of (nearly) zero leaves dWSM at 0 whether the matrix has one row or several.
            // Only a nonzero total is divided.
            if (Math.Abs(dTotalLinks - 0) < 1E-6)
            {
                if (wOutMatrix.rows == 1)
                {
                    //在该Assembly中只有一个孤立类型的情况下，其WSM值为0，这种情况在本程序中专门处理的，当成类型计算。(因该处时Assembly级的，所以无法识别出来，归为WSM的情况也有可能是多个采集的程序不可解析的类导致的。)
                    dWSM = 0.0;
                }
            }
            else
            {
                dWSM = dSum / dTotalLinks;
            }

            return bSucc;

        }

        #region //assembly的数据耦合度和特征耦合度计算,这些概念注定要适合于在phi架构上的判定，所以目前暂不考虑
          /// <summary>
        /// 由于没有一套合适的数据耦合和特征耦合算法，目前定义Ca和Ce计算起来不是很合适
        /// </summary>
        /// <param name="assemblyDependency"></param>
        /// <returns></returns>
        private bool CalcAssemblyDependcy(out MatrixINT assemblyDependency)
        {
            // For each ordered pair of assemblies (i, j), counts the type pairs that have positive
            // weight from a type in i to a type in j and s = -1, which means links that cross
            // assemblies. Every path returns true.
            bool bSucc = true;

            int iCountOfAssemblies = ProjectStructure.GetInstance().Assemblies.Count;
            ArrayList arrAssemblies = ProjectStructure.GetInstance().Assemblies;
            ArrayList arrAllTypes = ProjectStructure.GetInstance().Types;

            int iCountOfAllTypes = arrAllTypes.Count;

            assemblyDependency = new MatrixINT(iCountOfAssemblies);
            int i = 0;
            int j = 0;

            for (int iSource = 0; iSource < iCountOfAllTypes; iSource++)
            {
                for (int iTarget = 0; iTarget < iCountOfAllTypes; iTarget++)
                {

                    // s < 0 means the two path prefixes differ, so the result's diagonal stays 0
                    // as long as assembly labels are distinct.
                    if ((iSource != iTarget) && (this.m_wOutMatrix[iSource, iTarget] > 0) && (this.m_sMatrix[iSource, iTarget] <0))
                    {
                        // The owning assembly is the first one whose label equals the type's path
                        // prefix. -1 means no assembly has that label.
                        i = -1;
                        for (int k = 0; k < iCountOfAssemblies; k++)
                        {
                            if (this.IsTypeInAssembly((SType)arrAllTypes[iSource], (SAssembly)arrAssemblies[k]))
                            {
                                i = k;
                                break;
                            }
                        }


                        j = -1;
                        for (int k = 0; k < iCountOfAssemblies; k++)
                        {
                            if (this.IsTypeInAssembly((SType)arrAllTypes[iTarget], (SAssembly)arrAssemblies[k]))
                            {
                                j = k;
                                break;
                            }
                        }

                        if (i >= 0 && j >=0)
                        {
                            assemblyDependency[i, j] = assemblyDependency[i, j] + 1;
                        }
                        else
                        {
                            // A type whose prefix matches no assembly shows both indices in a
                            // message box, and that pair is not counted.
                            MessageBox.Show(i.ToString() + " , " + j.ToString()); 
                        }
                    }
                }
             }


            return bSucc;
        }


        public bool CalcAfferentCouplings(out ArrayList arrCa)
        {
            bool bSucc = false;
            arrCa = new ArrayList();

            MatrixINT MatrixAss;
            bSucc = this.CalcAssemblyDependcy(out MatrixAss);

            if (!bSucc)
            {
                return bSucc;
            }

            int iCountOfAssemblies = MatrixAss.rows;

    

            // Column sums: for assembly j, the number of cross-assembly type links coming in.
            // Example: two links from types in X into types in Y plus one from Z into Y give Y a
            // count of 3.
            for (int j = 0; j < iCountOfAssemblies; j++)
            {
                AssemblyDependency Ad = new AssemblyDependency();
                Ad.iCountOfDependency = 0;
                Ad.strAssemblyLabel = ((SAssembly)ProjectStructure.GetInstance().Assemblies[j]).strLabel;
                Ad.iNodeID = ((SAssembly)ProjectStructure.GetInstance().Assemblies[j]).iNodeID;

               
                for (int i = 0; i < iCountOfAssemblies; i++)
                {
                    Ad.iCountOfDependency = Ad.iCountOfDependency + MatrixAss[i,j];
                }
                arrCa.Add(Ad);
            }            



            return bSucc;

        }


        public bool CalcEfferentCouplings(out ArrayList arrCe)
        {
            bool bSucc = false;
            arrCe = new ArrayList();

            MatrixINT MatrixAss;
            bSucc = this.CalcAssemblyDependcy(out MatrixAss);

            if (!bSucc)
            {
                return bSucc;
            }

            int iCountOfAssemblies = MatrixAss.rows;



            // Row sums: for assembly i, the number of cross-assembly type links going out to other
            // assemblies.
            for (int i = 0; i < iCountOfAssemblies; i++)
            {
                AssemblyDependency Ad = new AssemblyDependency();
                Ad.iCountOfDependency = 0;
                Ad.strAssemblyLabel = ((SAssembly)ProjectStructure.GetInstance().Assemblies[i]).strLabel;
                Ad.iNodeID = ((SAssembly)ProjectStructure.GetInstance().Assemblies[i]).iNodeID;

                for (int j = 0; j < iCountOfAssemblies; j++)
                {
                    Ad.iCountOfDependency = Ad.iCountOfDependency + MatrixAss[i,j];
                }
                arrCe.Add(Ad);
            }



            return bSucc;

        }

        #endregion





        //判断类型是否在指定的assembly中
        private bool IsTypeInAssembly(SType type, SAssembly assembly)
        {
            // Uses the same prefix rule as AreTypesFromSameAssembly, so the path must contain '/'.
            string strAssemblyLabel = type.strFullPath.Substring(0, type.strFullPath.IndexOf('/'));
            if (strAssemblyLabel != assembly.strLabel)
            {
                return false;
            }
            return true;
        }



        //计算每个Component提供服务的成员的个数和依赖其他成员的个数
      
        public bool CalcComponentDependencies(out int[] arrCountOfProviderComponents, out int[] arrCountOfClientComponents)
        {
            bool bSucc = false;
            ArrayList arrAssemblies = ProjectStructure.GetInstance().Assemblies;
            arrCountOfProviderComponents = new int[arrAssemblies.Count];
            arrCountOfClientComponents = new int[arrAssemblies.Count];

            MatrixINT MatrixAss;
            bSucc = this.CalcAssemblyDependcy(out MatrixAss);

            if (!bSucc)
            {
                return bSucc;
            }

            int iCountOfAssemblies = MatrixAss.rows;

            // arrCountOfProviderComponents[i] counts the distinct assemblies that i has at least
            // one link into, so extra links add nothing. Example: 4 links from X into Y and 1 into
            // Z give X a count of 2.
            for (int i = 0; i < iCountOfAssemblies; i++)
            {
                for (int j = 0; j < iCountOfAssemblies; j++)
                {
                    if (MatrixAss[i, j] > 0)
                    {
                        arrCountOfProviderComponents[i]++;
                    }
                }
            }


            // arrCountOfClientComponents[j] counts the distinct assemblies with at least one link
            // into j.
            for (int j = 0; j < iCountOfAssemblies; j++)
            {
                for (int i = 0; i < iCountOfAssemblies; i++)
                {
                    if (MatrixAss[i, j] > 0)
                    {
                        arrCountOfClientComponents[j]++;
                    }
                }
            }

            return bSucc;
        }


        public bool CalcComponentDependencies(out ArrayList arrComponentDependencies)
        {
            bool bSucc = false;
            arrComponentDependencies = new ArrayList();

            MatrixINT MatrixAss;
            bSucc = this.CalcAssemblyDependcy(out MatrixAss);

            if (!bSucc)
            {
                return bSucc;
            }

            ArrayList arrAssemblies = ProjectStructure.GetInstance().Assemblies;

            int iCountOfComponents = MatrixAss.rows;

            for (int i = 0; i < iCountOfComponents; i++)
            {
                ComponentDependencies componentDependencies = new ComponentDependencies();
                componentDependencies.iNodeID = ((SAssembly)arrAssemblies[i]).iNodeID;
                componentDependencies.strLabel = ((SAssembly)arrAssemblies[i]).strLabel;
                // A struct made with the default constructor has a null list, so one is created
                // here. iCountProviders and iCountClients stay 0.
                if (componentDependencies.arrDependentComponents == null)
                {
                    componentDependencies.arrDependentComponents = new ArrayList();
                }

                for (int j = 0; j < iCountOfComponents; j++)
                {
                    // Each assembly that i links into is added once, in Assemblies order, however
                    // many links there are.
                    if (MatrixAss[i, j] > 0)
                    {
                        componentDependencies.arrDependentComponents.Add(((SAssembly)arrAssemblies[j]).strLabel);
                    }
                }

                arrComponentDependencies.Add(componentDependencies);
            }

            return bSucc;
        }

        //计算Assembly之间的耦合强度
        public void CalcCouplingStrengthBtwAssemblies(out Matrix matrixAssemblyCouplings)
        {
            int iCountOfAssemblies = ProjectStructure.GetInstance().Assemblies.Count;
            ArrayList arrAssemblies = ProjectStructure.GetInstance().Assemblies;
            ArrayList arrAllTypes = ProjectStructure.GetInstance().Types;

            // Holds the type count, which matches the dimension of m_wOutMatrix and m_sMatrix.
            int iCountOfAllMemb = arrAllTypes.Count;


            matrixAssemblyCouplings = new Matrix(iCountOfAssemblies);

            int i = 0;
            int j = 0;
            for (int iSource = 0; iSource < iCountOfAllMemb; iSource++)
            {
                // Starts at iSource+1 so that each pair is visited only once, whichever way its link
                // points.
                for (int iTarget = iSource+1; iTarget < iCountOfAllMemb; iTarget++)
                {
                    // A pair counts once whether its link runs one way or both ways, so A→B plus
                    // B→A adds 1, not 2.
                    if ((this.m_wOutMatrix[iSource, iTarget] > 0) || (this.m_wOutMatrix[iTarget, iSource] > 0))
                    {
                        if (this.m_sMatrix[iSource, iTarget] < 0 || this.m_sMatrix[iTarget, iSource] < 0)
                        {
                            i = -1;
                            for (int k = 0; k < iCountOfAssemblies; k++)
                            {
                                if (this.IsTypeInAssembly((SType)arrAllTypes[iSource], (SAssembly)arrAssemblies[k]))
                                {
                                    i = k;
                                    break;
                                }
                            }


                            j = -1;
                            for (int k = 0; k < iCountOfAssemblies; k++)
                            {
                                if (this.IsTypeInAssembly((SType)arrAllTypes[iTarget], (SAssembly)arrAssemblies[k]))
                                {
                                    j = k;
                                    break;
                                }
                            }

                            if (i >= 0 && j >= 0)
                            {
                                // Both cells are incremented, so the result is symmetric and cell
                                // [i,j] equals cell [j,i].
                                matrixAssemblyCouplings[i, j] = matrixAssemblyCouplings[i, j] + 1;
                                matrixAssemblyCouplings[j, i] = matrixAssemblyCouplings[j, i] + 1;
                            }
                            else
                            {
                                MessageBox.Show(i.ToString() + " , " + j.ToString()); 
                            }
                        }
                    }
              }
            }


        }

        /// <summary>
        /// 计算系统DIT节点的继承树的长度，该方法目前只查找只有一个父类的类型
        /// 目前返回的长度等于深度减一
        /// 2012-9-8
        /// </summary>
        /// <param name="arrDITNodes"></param>
        public void CalcDITNode(out ArrayList arrDITNodes)
        {
           
            arrDITNodes = new ArrayList();
            DataTable dtLinks = ProjectStructure.GetInstance().LinkTable;
            ArrayList arrTypes = new ArrayList();
            // Maps a child ID to a single parent ID, both as strings.
            Hashtable hsLinks = new Hashtable();
            // Only InheritsFrom rows are read; no other link category affects the depth.
            string strQuery = "Category='InheritsFrom'";
            DataRow[] MatchedRows = dtLinks.Select(strQuery);
            if (MatchedRows == null || MatchedRows.Length == 0)
            {
                return;
            }
            foreach (DataRow row in MatchedRows)
            {  
                // Only the first parent of a type is followed.
                if (hsLinks.ContainsKey(row["SourceID"].ToString()))
                    continue;
                //source存储的是我自己，target存储是我的父类
                hsLinks.Add(row["SourceID"].ToString(), row["TargetID"].ToString());
                arrTypes.Add(row["SourceID"].ToString());
            }

            int[] arrIHSizes = new int[arrTypes.Count];

            if (arrTypes.Count == 0)
            {
                return;
            }
            // For each child, follows parent entries until it reaches an ID with no entry,
            // counting the steps. Example: A→B→C, where C has no InheritsFrom row, gives A 2 and B
            // 1. The walk stops only on a missing entry, so the inheritance rows must contain no
            // cycle.
            foreach (string strTypeID in arrTypes)
            {
                string strPreTypeId = strTypeID;
                bool bLoop = false;
                int iIndex = arrTypes.IndexOf(strTypeID);
                do
                {
                    bLoop = false;
                    bool bContains = hsLinks.ContainsKey(strPreTypeId);
                    if (bContains)
                    {
                        strPreTypeId = (string)hsLinks[strPreTypeId];
                        arrIHSizes[iIndex]++;
                        bLoop = true;
                    }

                } while (bLoop);

                DITNode ditNode = new DITNode();
                // Only types that appear as the source of an InheritsFrom row get a node, so a
                // root such as C gets none. SourceID must parse as Int64.
                ditNode.iNodeID = Int64.Parse(strTypeID);
                ditNode.iInheritanceCount = arrIHSizes[iIndex];

                arrDITNodes.Add(ditNode);
            }

            return;
        }



        /// <summary>
        /// 计算整个系统继承树的深度，最大值，并减1
        /// 2012-10-8
        /// </summary>
        /// <param name="arrDITNodes"></param>
        public int GetDITOfWholeSystem(ArrayList arrDITNodes)
        {
            if (arrDITNodes == null || arrDITNodes.Count == 0)
            {
                return 0;
            }
            // Counts are never negative, so starting at 0 gives the true maximum and also gives 0
            // when every count is 0.
            int iIHMax = 0;
            foreach (DITNode node in arrDITNodes)
            {

                if (node.iInheritanceCount > iIHMax)
                {
                    iIHMax = node.iInheritanceCount;
                }
            }

            return iIHMax;
        }

        public void CalcDITAssembly()
        {
                        
        }


        //计算LCOC(Lack of Cohesion in classes)，2012-9-8    
        /// <summary>
        /// 对同一Assembly中存在依赖关系的每对类型，比较其依赖的Assembly集合：无交集计入Cp，否则计入Cq，LCOC = max(Cp - Cq, 0)
        /// </summary>
        /// <param name="arrLCOC"></param>
        public void CalcLackOfCohesionInClasses(out ArrayList arrLCOC)
        {
            arrLCOC = new ArrayList();

            ArrayList arrTypes = ProjectStructure.GetInstance().Types;
            int iCountOfTypes = ProjectStructure.GetInstance().Types.Count;
            ArrayList arrAllAssemblies = ProjectStructure.GetInstance().Assemblies;

            ArrayList arrAssemblies = new ArrayList();
            int i;
            for (i = 0; i < arrAllAssemblies.Count;i++ )
            {
                arrAssemblies.Add(((SAssembly)arrAllAssemblies[i]).strLabel);
            }

            ArrayList arrTypeDependentAssemblies;

            // Entry k lists the distinct assembly labels that type k has nonzero-weight links
            // into, in Types order.
            this.FindDependentAssembliesOfTypes(out arrTypeDependentAssemblies);
           

            int[] arrCp = new int[arrAllAssemblies.Count];
            int[] arrCq= new int[arrAllAssemblies.Count];

            for (int tType = 0; tType < iCountOfTypes; tType++)
            {
                ArrayList arrSetTp = (ArrayList)arrTypeDependentAssemblies[tType];
                for (int nType = tType + 1; nType < iCountOfTypes; nType++)
                {
                    // s > 0 in either direction means the two types are linked and share an
                    // assembly. Unordered pairs are visited once because nType starts after tType.
                    if (this.m_sMatrix[tType, nType] > 0 || this.m_sMatrix[nType, tType] > 0)
                    {
                        ArrayList arrSetTn = (ArrayList)arrTypeDependentAssemblies[nType];
                        bool bLackCohesion = true;
                        foreach (string str in arrSetTp)
                        {
                            if (arrSetTn.Contains(str))
                            {
                                bLackCohesion = false;
                                break;
                            }
                        }
                        // The assembly comes from nType's path, and both types share it because s
                        // > 0. The label must be in Assemblies, since an IndexOf of -1 would fail
                        // as an array index.
                        string strAssemblyLabel = ((SType)arrTypes[nType]).strFullPath.Remove(((SType)arrTypes[nType]).strFullPath.IndexOf('/'));
                        int iAssemblyIndex = arrAssemblies.IndexOf(strAssemblyLabel);
                        if (bLackCohesion)
                        {
                            // Example: if A links only to B and B has no outgoing links, A's set
                            // is A's own assembly and B's set is empty. They share nothing, so the
                            // pair counts toward Cp.
                            arrCp[iAssemblyIndex]++;
                        }
                        else
                        {
                            arrCq[iAssemblyIndex]++;
                        }
                    }

                }
            }

            for (i = 0; i < arrAllAssemblies.Count; i++)
            {
               
                AssemblyLCOC lcoc = new AssemblyLCOC();

                // Negative differences are clamped: Cp 3 and Cq 5 give 0, while Cp 5 and Cq 2 give
                // 3.
                lcoc.iLCOC = (arrCp[i] - arrCq[i]) > 0 ? arrCp[i] - arrCq[i] : 0;
                lcoc.iNodeID = ((SAssembly)arrAllAssemblies[i]).iNodeID;
                lcoc.strLabel = ((SAssembly)arrAllAssemblies[i]).strLabel;

                arrLCOC.Add(lcoc);
           }

        }



        /// <summary>
        /// 查找每个type依赖的Assembly
        /// 1、类型-方法，类型-域，类型-属性，类型-构造函数等
        /// 2、类型-类型
        /// 2012-9-8、回顾：现在类型和类型之间最大的问题还是多接口的问题。
        /// </summary>
        /// <returns></returns>
        private void FindDependentAssembliesOfTypes(out ArrayList arrTypeDependentAssemblies)
        {
            ArrayList arrAllTypes = ProjectStructure.GetInstance().Types;
            int iCountOfAllTypes = arrAllTypes.Count;

            ArrayList arrAssemblies = ProjectStructure.GetInstance().Assemblies;

            arrTypeDependentAssemblies = new ArrayList();

            for (int j = 0; j < iCountOfAllTypes; j++)
            {
                ArrayList arrOneRawDependency = new ArrayList();
                for (int i = 0; i < iCountOfAllTypes; i++)
                {
                    // Row j holds type j's outgoing weights, so this collects the assemblies that
                    // j depends on. That includes j's own assembly when it links to a type in it.
                    // A zero-weight link is skipped.
                    if (this.m_wOutMatrix[j, i] != 0)
                    {
                        SType type = (SType)arrAllTypes[i];
                        string strAssemblyLabel = type.strFullPath.Remove(type.strFullPath.IndexOf('/'));
                        if (!arrOneRawDependency.Contains(strAssemblyLabel))
                        {
                            arrOneRawDependency.Add(strAssemblyLabel);
                        }
                    }
                }

                arrTypeDependentAssemblies.Add(arrOneRawDependency);

            }
        }


        /// <summary>
        /// 计算每个类型的CBO值（类型的合法性对CBO值的影响）
        /// </summary>
        /// <param name="arrCBO">一个数组元素对应一个类型的CBO值，顺序和ProjectStructure.GetInstance().Types的元素顺序一致</param>
        public void CalcCBO(out int[] arrCBO)
        {
            int iCountOfTypes = ProjectStructure.GetInstance().Types.Count;

            arrCBO = new int[iCountOfTypes];

            for (int i = 0; i < iCountOfTypes; i++)
            {
                for (int j = 0; j < iCountOfTypes; j++)
                {
                    // Counts the distinct types linked to i in either direction. A pair linked
                    // both ways counts once, and the diagonal never counts. Example: A→B, B→A and
                    // C→A give A a CBO of 2.
                    if (this.m_wOutMatrix[i, j] > 0 || this.m_wOutMatrix[j, i] > 0)
                    {
                        arrCBO[i]++;
                    }
                }
            }


        }


        /// <summary>
        /// 统计系统包含的assembly和type的数量
        /// </summary>
        public void CountComponentsAndTypes(out int iCountComponents, out int iCountTypes)
        {
            iCountComponents = ProjectStructure.GetInstance().Assemblies.Count;
            iCountTypes = ProjectStructure.GetInstance().Types.Count;
        }



        /// <summary>
        /// 统计每个Assembly包含的Types数量
        /// 2012-9-8
        /// </summary>
        /// <param name="arrCountTypesOfComponents">存储每个component包含的Types数量，与ProjectStructure.GetInstance().Assemblies的顺序是一致的</param>
        public void CountTypesOfComponents(out int[] arrCountTypesOfComponents)
        {
            arrCountTypesOfComponents = new int[ProjectStructure.GetInstance().Assemblies.Count];
            ArrayList arrAssemblies = new ArrayList();
            foreach (SAssembly assembly in ProjectStructure.GetInstance().Assemblies)
            {
                arrAssemblies.Add(assembly.strLabel);
            }

            foreach (SType type in ProjectStructure.GetInstance().Types)
            {
                // Each type is counted under the assembly whose label equals its path prefix. A
                // prefix that matches no label gives index -1, and the array access throws.
                string strAssemblyLabel = type.strFullPath;
                strAssemblyLabel = strAssemblyLabel.Remove(strAssemblyLabel.IndexOf('/'));
                arrCountTypesOfComponents[arrAssemblies.IndexOf(strAssemblyLabel)]++;
            }
        }


    }
}
