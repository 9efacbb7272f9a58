// Stand-in for Revit's API (Autodesk.Revit.DB walls): walls, wall types and their layers in the in-memory document; not Autodesk's code.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    ///     A straight wall on a level, from its start to its end point (feet).
    /// </summary>
    public class Wall : Element
    {
        /// <summary>
        ///     Creates a wall; its base is the level plus baseOffset, its height the unconnected height.
        /// </summary>
        public Wall(WallType type, Level level, XYZ start, XYZ end, double height, double baseOffset = 0.0, double topOffset = 0.0)
            : base(type.Name)
        {
            WallType = type;
            Level = level;
            Location = new LocationCurve(new Line(start, end));
            Add(BuiltInParameter.WALL_BASE_OFFSET, "Base Offset", StorageType.Double, ParameterType.Length).Set(baseOffset);
            Add(BuiltInParameter.WALL_TOP_OFFSET, "Top Offset", StorageType.Double, ParameterType.Length).Set(topOffset);
            Add(BuiltInParameter.WALL_USER_HEIGHT_PARAM, "Unconnected Height", StorageType.Double, ParameterType.Length).Set(height);
            Add(BuiltInParameter.WALL_KEY_REF_PARAM, "Location Line", StorageType.Integer, ParameterType.Integer);
        }

        public WallType WallType { get; }

        /// <summary>
        ///     Joins another wall at end 0 or 1 of this one (listed by get_ElementsAtJoin of this wall only).
        /// </summary>
        public void JoinAtEnd(int end, Wall other) => ((LocationCurve)Location).Join(end, other);
    }

    /// <summary>
    ///     Kind of wall type.
    /// </summary>
    public enum WallKind
    {
        Basic,
        Curtain
    }

    /// <summary>
    ///     A wall type: its layers give its width.
    /// </summary>
    public class WallType : Element
    {
        private readonly CompoundStructure structure;

        public WallType(string name, WallKind kind, CompoundStructure structure) : base(name)
        {
            Kind = kind;
            this.structure = structure;
        }

        public WallKind Kind { get; }

        /// <summary>
        ///     Total thickness: the sum of the layer widths.
        /// </summary>
        public double Width => structure?.GetLayers().Sum(l => l.Width) ?? 0.0;

        public CompoundStructure GetCompoundStructure() => structure;
    }

    /// <summary>
    ///     The layers of a wall type, from one face to the other.
    /// </summary>
    public class CompoundStructure
    {
        private readonly List<CompoundStructureLayer> layers;

        public CompoundStructure(IEnumerable<CompoundStructureLayer> layers) => this.layers = layers.ToList();

        public IList<CompoundStructureLayer> GetLayers() => layers;
    }

    /// <summary>
    ///     What a layer does.
    /// </summary>
    public enum MaterialFunctionAssignment
    {
        Structure,
        Finish1,
        Finish2
    }

    /// <summary>
    ///     One layer of a compound structure.
    /// </summary>
    public class CompoundStructureLayer
    {
        public CompoundStructureLayer(double width, MaterialFunctionAssignment function, ElementId materialId)
        {
            Width = width;
            Function = function;
            MaterialId = materialId;
        }

        public double Width { get; }
        public MaterialFunctionAssignment Function { get; }
        public ElementId MaterialId { get; }
    }
}
