using System;
using System.Collections;
using SYVEZA.LinearAlgebra;

namespace SYVEZA.Indicator
{
    /// <summary>
    /// 用于存储WSM算法计算的assembly的权重类别耦合系数
    /// </summary>
    public struct AssemblyWSM
    {
        public long iNodeID;
        public string strLabel;
        public double dWSM;
        /// <summary>
        /// Taken from the type count, while the matrix is sized by members.
        /// </summary>
        public int iCountTypes; //assembly包含的类型的数量, 小于权重矩阵行数
        /// <summary>
        /// Set to 0 when no matrix was built for the assembly.
        /// </summary>
        public int iCountMembers; //assembly包含的成员的数量, 等于权重矩阵的行数
        public bool bCalcSucc; //成功/失败计算
    } 

    public struct ComponentDependencies
    {
        public long iNodeID;
        public string strLabel;
        public int iCountProviders;
        public int iCountClients;
        /// <summary>
        /// The parameterless struct default leaves this null, so callers have to create the list
        /// before use.
        /// </summary>
        public ArrayList arrDependentComponents;


        public ComponentDependencies(long iNodeID, string strLabel, int iCountProviders,int iCountClients)
        {
            this.iNodeID = iNodeID;
            this.strLabel = strLabel;
            this.iCountProviders = iCountProviders;
            this.iCountClients = iCountClients;
            this.arrDependentComponents = new ArrayList();
        }
    }

    public struct DITNode
    {
       public Int64 iNodeID ;
       /// <summary>
       /// Counts parent links followed, for example 2 for C-&gt;B-&gt;A.
       /// </summary>
       public int iInheritanceCount ; //继承总长度，不包含自己和父类，如果为0，则表示与继承无关
    }

    /// <summary>
    /// 大粒度(第一层)内聚性计算方法-- LCOC(Lack Of Cohesion in Classes)
    /// 内部算法：扫描当前Assembly中的所有类型，不根据自己的父类引用了哪些类型后再与另一个类型计算，直接利用所有的类型
    /// </summary>
    public struct AssemblyLCOC
    {
        public Int64 iNodeID;
        public string strLabel;
        /// <summary>
        /// max(Cp - Cq, 0), so the value is never negative.
        /// </summary>
        public int iLCOC;
    }

    /// <summary>
    /// 软件的度量指标
    /// 分四个套：从大到小(大系统的度量方式不一样April、17,2013)
    ///SM	Shannon System Metric	软件系统的香农度量	是一个0~1的概率值，值越大代表软件系统的复杂性越高，反之则越小
    ///DITS	System DIT	为软件系统中所有类型中的最大继承链长度（总的节点数）	该指标越小反应了软件系统类之间的耦合值越小,复杂度也越小
    ///IIPU	inter-component incompatibility probability	组件之间具有潜在接口不兼容性的概率	组件之间具有潜在的接口不兼容性的概率，反应了不同组件之间的服务需求和提供之间的兼容性。取值范围[0,1]，值越大代表兼容性越差，则故障传播越容易
    ///IIPE	inter-component incompatibility probability	组件之间具有潜在接口不兼容性的概率	组件之间具有潜在的接口不兼容性的概率，反应了不同组件之间的服务需求和提供之间的兼容性。取值范围[0,1]，值越大代表兼容性越差，则故障传播越容易
    ///IPCI	Inter-Component Coupling Intensity	组件之间的耦合强度	表示软件系统组件之间的耦合强度，指该软件系统组件之间的直接特征指向和数据关联耦合包括显式和隐式的多少，该指标反应了组件之间的耦合强弱度。取值在[0,1]，该值越大，反应了组件之间的联系越紧密，则意味着故障传播将畅通无阻
    ///IIPUD	inter-component incompatibility probability	组件之间具有潜在接口不兼容性的概率	组件之间具有潜在的接口不兼容性的概率，反应了不同组件之间的服务需求和提供之间的兼容性。取值范围[0,1]，值越大代表兼容性越差，则故障传播越容易
    ///IIPED	inter-component incompatibility probability	组件之间具有潜在接口不兼容性的概率	组件之间具有潜在的接口不兼容性的概率，反应了不同组件之间的服务需求和提供之间的兼容性。取值范围[0,1]，值越大代表兼容性越差，则故障传播越容易
    ///IPGF	Global Fault Propagation Probability	软件系统的全局故障传播概率	同IIPE
    ///IIPUE	inter-component incompatibility probability	组件之间具有潜在接口不兼容性的概率	组件之间具有潜在的接口不兼容性的概率，反应了不同组件之间的服务需求和提供之间的兼容性。取值范围[0,1]，值越大代表兼容性越差，则故障传播越容易
    /// </summary>
    public enum SystemMetric { SM, WSM, DITS, IIPU, IIPE, IPCI, IIPUD, IIPED, IPGF, PF, IIPUE };

    /// <summary>
    /// CBO-PMC(Probability of Misusing Class) -- 两个类型直接相差其所包含方法的权重
    /// CBO-ICTD(Inter-class Type Dependency) -- 类型之间的类型权重
    /// </summary>
    public enum CouplingMetricType { CSBT, PMC, ICTD, CTD, SYVEZAMeasures, LinkedMeasures, NAIMeasures, NSIMeasures };//类级(封装级)软件度量指标

    /// <summary>
    /// 计算CaCe(Afferent&Efferent Couplings) -- 在ATD中可以手动添加到计算列表
    /// 计算CWBC(Weight-based coupling metric for a component) -- 在ATD中出于三套中计算
    ///CaCe	Afferent & Efferent Couplings	实现了软件度量的需求的第4条	量化软件系统的级软件结构中的层次性,并具有直观性，可以通过CaCe直接指出具有量化的与其相连的级。
    ///CWBC	Weight-based coupling metric for a component	同设计级的CWBC，但是子项的值考虑到用户单位程序集和第三方库程序集之间是依赖的强度比较各异	量化软件系统的级软件结构中的相干性，这是从工程角度或原理设计级的角度的特别主要的一条度量；在目前阶段可以在组件级的耦合度分析上进行，将来发展到开放式结构。
    ///PTA-CSBA	Property of Top Assembly	从理论上给出了为什么一个top assembly是根据三个度量上的表现来确定，而其它软件系统中的软件度量没有回答这个问题。
    ///DITA	System DIT	为assembly中的第二层的所有类型中的最大继承链长度（总的节点数）	用来量化和指示软件连结中的反应，其大小反映了软件连结中的软件层次的深度，从而量化了其复杂性和相干性；其较大的距离值可以简称特定层次的软件连结的高耦合性和较弱的相干性（封装性差）。
    ///ICAD	Inheritance Coupling between Assemblies	非父子类assembly之间的继承关系	量化了作为继承连结的晶体结构的软件机理连结，反应了软件连结之间的反应。
    ///CAD	Call & Argument Datum Dependency between Assemblies	直接父子类assembly之间的call& Argument依赖	相对于DITA和ICAD分别量化了软件连结中的连结间联系和非连结间的耦合性的传递，它则是量化了软件连结中由于引用产生的联系，表征了软件连结中高层为了维持其特有的功能而引用低层所附加的相干属性。
    /// </summary>
    public enum CouplingMetricAssembly { CaCe, CSBA, PTA , DITA, ICAD, CAD, SYVEZAMeasures, LinkedMeasures, NAIMeasures, NSIMeasures, NSIWCMeasures, NSDAStable};

    /// <summary>
    /// 大粒度(第一层)内聚性计算方法：暂用LCOC
    /// </summary>
    public enum CohesionMetricAssembly { LCOT, PLCA };

    /// <summary>
    /// 微观(类本身)内聚性计算方法：暂用LCOM
    /// </summary>
    public enum CohesionMetricType { LCOM, PLCT };//类级(封装级)软件度量指标

    public enum SoftwareGranularity {System, Assemblage, Component, ALL};

}
