// Stand-in for Revit's API (Autodesk.Revit.DB materials, families, instances and model lines): elements of the in-memory document; not Autodesk's code.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>
    ///     A material.
    /// </summary>
    public class Material : Element
    {
        public Material(string name) : base(name) { }
    }

    /// <summary>
    ///     A wood material.
    /// </summary>
    public class MaterialWood : Material
    {
        public MaterialWood(string name) : base(name) { }
    }

    /// <summary>
    ///     A loaded family with its symbols (types).
    /// </summary>
    public class Family : Element
    {
        private readonly List<FamilySymbol> symbols = new List<FamilySymbol>();

        /// <summary>
        ///     Creates a family; structMaterialType is its structural material (3: wood), null for a family that has none.
        /// </summary>
        public Family(string name, int? structMaterialType) : base(name)
        {
            if (structMaterialType.HasValue)
                Add(BuiltInParameter.FAMILY_STRUCT_MATERIAL_TYPE, "Material for Model Behavior", StorageType.Integer, ParameterType.Integer, true).Init(structMaterialType.Value);
        }

        public IEnumerable<FamilySymbol> Symbols => symbols;

        internal void AddSymbol(FamilySymbol symbol) => symbols.Add(symbol);
    }

    /// <summary>
    ///     A type of a family (its dimensions are user parameters, e.g. "b", "d", "h").
    /// </summary>
    public class FamilySymbol : Element
    {
        public FamilySymbol(Family family, string name, Category category) : base(name)
        {
            Family = family;
            Category = category;
            family.AddSymbol(this);
        }

        public Family Family { get; }
    }

    /// <summary>
    ///     A placed family symbol: a structural member on a curve, or a door/window hosted in a wall.
    /// </summary>
    public class FamilyInstance : Element
    {
        /// <summary>
        ///     A beam (stud) starting at a point, on a level.
        /// </summary>
        internal FamilyInstance(XYZ location, FamilySymbol symbol, Level level) : base(symbol.Name)
        {
            Symbol = symbol;
            Category = symbol.Category;
            Level = level;
            Location = new LocationCurve(new Line(location, location));
            Add(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM, "Reference Level", StorageType.ElementId, ParameterType.Invalid).Set(level.Id);
            Add(BuiltInParameter.STRUCTURAL_ANALYTICAL_MODEL, "Enable Analytical Model", StorageType.Integer, ParameterType.Integer);
            Add(BuiltInParameter.STRUCTURAL_BEND_DIR_ANGLE, "Cross-Section Rotation", StorageType.Double, ParameterType.Angle);
            Add(null, "Start Extension", StorageType.Double, ParameterType.Length);
            Add(null, "End Extension", StorageType.Double, ParameterType.Length);
            Add(null, "Structural Material", StorageType.ElementId, ParameterType.Material);
        }

        /// <summary>
        ///     A door or window in a wall: point is its bottom centre on the wall's location line (feet); width and height are its "Width" and "Height".
        /// </summary>
        public FamilyInstance(FamilySymbol symbol, Wall host, XYZ point, double width, double height) : base(symbol.Name)
        {
            Symbol = symbol;
            Category = symbol.Category;
            Host = host;
            Level = host.Level;
            Location = new LocationPoint(point);
            Add(null, "Width", StorageType.Double, ParameterType.Length).Set(width);
            Add(null, "Height", StorageType.Double, ParameterType.Length).Set(height);
        }

        public FamilySymbol Symbol { get; }
        public Element Host { get; }
    }

    /// <summary>
    ///     A sketch plane.
    /// </summary>
    public class SketchPlane : Element
    {
        internal SketchPlane() : base("Sketch Plane") { }
    }

    /// <summary>
    ///     A model line drawn on a sketch plane.
    /// </summary>
    public class ModelCurve : Element
    {
        internal ModelCurve(Curve curve) : base("Model Lines") => Location = new LocationCurve(curve);
    }
}

namespace Autodesk.Revit.DB.Structure
{
    /// <summary>
    ///     Structural use of a placed family instance.
    /// </summary>
    public enum StructuralType
    {
        Beam
    }
}
