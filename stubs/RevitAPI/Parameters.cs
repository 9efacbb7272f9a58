// Stand-in for Revit's API (Autodesk.Revit.DB parameters): values stored on the elements of the in-memory document; not Autodesk's code.
namespace Autodesk.Revit.DB
{
    /// <summary>
    ///     How a parameter stores its value.
    /// </summary>
    public enum StorageType
    {
        Integer,
        Double,
        String,
        ElementId
    }

    /// <summary>
    ///     What a parameter means.
    /// </summary>
    public enum ParameterType
    {
        Invalid,
        Text,
        Integer,
        Length,
        Angle,
        Material
    }

    /// <summary>
    ///     Parameters Revit defines.
    /// </summary>
    public enum BuiltInParameter
    {
        FAMILY_STRUCT_MATERIAL_TYPE,
        WALL_TOP_OFFSET,
        WALL_BASE_OFFSET,
        WALL_USER_HEIGHT_PARAM,
        WALL_KEY_REF_PARAM,
        INSTANCE_REFERENCE_LEVEL_PARAM,
        STRUCTURAL_ANALYTICAL_MODEL,
        STRUCTURAL_BEND_DIR_ANGLE
    }

    /// <summary>
    ///     Name and type of a parameter.
    /// </summary>
    public class Definition
    {
        internal Definition(string name, ParameterType type)
        {
            Name = name;
            ParameterType = type;
        }

        public string Name { get; }
        public ParameterType ParameterType { get; }
    }

    /// <summary>
    ///     A value of an element.
    /// </summary>
    public class Parameter
    {
        private object value;

        internal Parameter(BuiltInParameter? id, Definition definition, StorageType storage, bool readOnly)
        {
            BuiltIn = id;
            Definition = definition;
            StorageType = storage;
            IsReadOnly = readOnly;
            value = storage switch
            {
                StorageType.Double => 0.0,
                StorageType.Integer => 0,
                StorageType.ElementId => new ElementId(-1),
                _ => null
            };
        }

        #region Properties

        internal BuiltInParameter? BuiltIn { get; }
        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public bool IsReadOnly { get; }

        #endregion

        #region Get/Set

        public double AsDouble() => value is double d ? d : 0.0;
        public int AsInteger() => value is int i ? i : 0;
        public string AsString() => value as string;
        public ElementId AsElementId() => value as ElementId;

        public bool Set(double v) => Store(StorageType.Double, v);
        public bool Set(int v) => Store(StorageType.Integer, v);
        public bool Set(string v) => Store(StorageType.String, v);
        public bool Set(ElementId v) => Store(StorageType.ElementId, v);

        /// <summary>
        ///     Sets a value the user cannot change (read-only parameters), when the element is built.
        /// </summary>
        internal Parameter Init(object v)
        {
            value = v;
            return this;
        }

        private bool Store(StorageType storage, object v)
        {
            if (IsReadOnly || StorageType != storage)
                return false;
            value = v;
            return true;
        }

        #endregion
    }
}
