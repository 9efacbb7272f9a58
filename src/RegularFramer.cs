/*
 * A Regular-type framer that generates the Floor's wall assemblies. Initialize classifies the
 * assemblies, then prepares drawing data, builds walls and generates each one. The Generate
 * overloads rerun only that last step, for all assemblies or for one.
 */
using REX.Common;
using Autodesk.Revit.DB;

namespace REX.ATimberFraming
{
    public class RegularFramer : Framer
    {

        public RegularFramer(REXExtension Ext)
            : base(Ext)
        {
            FramerType = EFramerType.Regular;
            Dispose();
        }

        public override void Initialize()
        {
            // This must run before the loop, because the loop walks the assemblies it produces.
            Floor.ClassifyWallAssemblies();
            foreach (REX.ATimberFraming.Model.WallAssembly wa in Floor.WallAssemblies)
            {
                wa.InitializeDrawingData();

                wa.GenerateWalls();

                wa.Generate();
            }
        }

        public override void Generate()
        {
            foreach (REX.ATimberFraming.Model.WallAssembly wa in Floor.WallAssemblies)
            {
                wa.Generate();
            }
        }

        public override void Generate(REX.ATimberFraming.Model.WallAssembly asm)
        {
            asm.Generate();
        }
    }
}
