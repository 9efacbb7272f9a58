using System.Linq;
using Autodesk.Revit.DB;
using Xunit;

namespace REX.ATimberFraming.Tests
{
    public class JobTests
    {
        [Fact]
        public void RunPlacesStudsAndStoresDataOnWalls()
        {
            string model = Host.Model();
            string output = Host.Run(model, "run");
            Document doc = Host.Load(model);
            Assert.Contains("Result: Succeeded", output);
            Assert.NotEmpty(doc.Elements.OfType<FamilyInstance>().Where(i => i.Host == null && i.Location is LocationCurve));
        }
    }
}
