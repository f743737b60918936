using System.Collections;
using SYVEZA.DataQuery;
using SYVEZA.Indicator;
using SYVEZA.LinearAlgebra;
using SYVEZA.Utility;
using Xunit;

namespace SYVEZA.Tests
{
    public class IndicatorTests
    {
        private static void UseShop()
        {
            TestDatabase db = new TestDatabase();
            ProjectStructure.GetInstance().ProjectID = db.StoreShop("1.0");
        }

        [Fact]
        public void MetricsOfAStoredProject()
        {
            UseShop();
            Modularity modularity = new Modularity(false, false);

            // Types Cart, Item, Repo, IRepo; links Cart->Item, Cart->Repo (across), Item->Cart,
            // Repo->IRepo: (0.5 - 0.5 + 0.75 + 0.75) / 4.
            double dWSM;
            Assert.True(modularity.CalcSystemWSM(out dWSM));
            Assert.Equal(0.375, dWSM, 6);

            ArrayList arrDITNodes;
            modularity.CalcDITNode(out arrDITNodes);
            Assert.Equal(2, modularity.GetDITOfWholeSystem(arrDITNodes));

            ArrayList arrCa, arrCe;
            Assert.True(modularity.CalcAfferentCouplings(out arrCa));
            Assert.True(modularity.CalcEfferentCouplings(out arrCe));
            Assert.Equal(new long[] { 0, 1 }, new[] { ((AssemblyDependency)arrCa[0]).iCountOfDependency, ((AssemblyDependency)arrCa[1]).iCountOfDependency });
            Assert.Equal(new long[] { 1, 0 }, new[] { ((AssemblyDependency)arrCe[0]).iCountOfDependency, ((AssemblyDependency)arrCe[1]).iCountOfDependency });

            ModularityInterPackage interPackage = new ModularityInterPackage();
            // Use links Cart->Item and Cart->Repo, one across; extensions Item->Cart, Cart->Repo
            // and Repo->IRepo, one across.
            Assert.Equal(0.5, interPackage.CalcIIPU(), 6);
            Assert.Equal(2.0 / 3, interPackage.CalcIIPE(), 6);

            double dWeight;
            Assert.True(WeightMapper.GetWeight(true, "Class", "Class", "Calls", out dWeight));
            Assert.Equal(1.0, dWeight);
        }

        [Fact]
        public void LinksCountWhicheverWayTheyPoint()
        {
            // Cache in Data.dll, after the other types, inherits Repo and Cart: each link points
            // from a later type to an earlier one, and Cache has two parents.
            TestDatabase db = new TestDatabase();
            string strPID = db.StoreShop("1.0");
            long o = long.Parse(strPID) * 100;
            db.Node(o + 12, o / 100, "Class", "Data.dll/Data/Cache", o + 4);
            db.Link(o + 6, o / 100, o + 12, o + 7, "InheritsFrom");
            db.Link(o + 7, o / 100, o + 12, o + 5, "InheritsFrom");
            ProjectStructure.GetInstance().ProjectID = strPID;
            Modularity modularity = new Modularity(false, false);

            // Shop.dll and Data.dll are coupled by Cart->Repo and Cache->Cart.
            Matrix matrixCouplings;
            modularity.CalcCouplingStrengthBtwAssemblies(out matrixCouplings);
            Assert.Equal(2, matrixCouplings[0, 1]);

            // Data.dll: Repo and IRepo share no assembly (Cp 1), Cache and Repo share Data.dll (Cq 1).
            ArrayList arrLCOC;
            modularity.CalcLackOfCohesionInClasses(out arrLCOC);
            Assert.Equal(0, ((AssemblyLCOC)arrLCOC[1]).iLCOC);

            ArrayList arrDITNodes;
            modularity.CalcDITNode(out arrDITNodes);
            Assert.Equal(2, modularity.GetDITOfWholeSystem(arrDITNodes));
        }

        [Fact]
        public void MultiLinksAddUpAndPublicMembersAreCounted()
        {
            UseShop();
            // Cart->Repo holds a call and an inheritance: weight 2 with multi links, so the total
            // is 5 and the WSM moves off 0.375.
            double dWSM;
            Assert.True(new Modularity(true, false).CalcSystemWSM(out dWSM));
            Assert.NotEqual(0.375, dWSM, 6);

            int iCount;
            long iCartID = ProjectStructure.GetInstance().Types.Count > 0 ? ((SType)ProjectStructure.GetInstance().Types[0]).iNodeID : 0;
            Assert.True(SpecificDataQuery.GetCountOfPublicMembersOfType(iCartID.ToString(), out iCount));
            Assert.Equal(1, iCount);
            Assert.False(SpecificDataQuery.GetCountOfPublicMembersOfType("x", out iCount));
        }
    }
}
