// Stand-in for Revit's API (Autodesk.Revit.DB): in-memory document, elements and ids for the add-in; not Autodesk's code.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>
    ///     An in-memory model: elements by unique integer id.
    /// </summary>
    public class Document
    {
        #region Fields

        private readonly SortedDictionary<int, Element> elements = new SortedDictionary<int, Element>();
        private int nextId = 1;

        /// <summary>
        ///     The elements the user selected (read through UIDocument.Selection).
        /// </summary>
        internal readonly ElementSet Selected = new ElementSet();

        #endregion

        #region Constructor

        public Document()
        {
            Create = new Autodesk.Revit.Creation.Document(this);
            Settings = new Settings(this);
        }

        #endregion

        #region Properties

        public Autodesk.Revit.Creation.Document Create { get; }
        public Settings Settings { get; }

        /// <summary>
        ///     All live elements, in id order.
        /// </summary>
        public IEnumerable<Element> Elements => elements.Values;

        #endregion

        #region Methods

        /// <summary>
        ///     Adds an element under the next free id.
        /// </summary>
        public T AddElement<T>(T e) where T : Element => AddElement(e, nextId);

        /// <summary>
        ///     Adds an element under a given id (a model read back from a file keeps its ids).
        /// </summary>
        public T AddElement<T>(T e, int id) where T : Element
        {
            elements.Add(id, e);
            e.Id = new ElementId(id);
            e.Document = this;
            if (id >= nextId)
                nextId = id + 1;
            return e;
        }

        /// <summary>
        ///     The element with that id, or null.
        /// </summary>
        public Element get_Element(ElementId id) => elements.TryGetValue(id.IntegerValue, out var e) ? e : null;

        public void Delete(Element element)
        {
            elements.Remove(element.Id.IntegerValue);
            Selected.Erase(element);
            element.Document = null;
        }

        /// <summary>
        ///     Rotates the element's location about the axis (radians); a beam turned about its own axis also turns its cross-section.
        /// </summary>
        public bool Rotate(Element element, Line axis, double angle)
        {
            XYZ a = axis.get_EndPoint(1) - axis.get_EndPoint(0);
            if (element.Location is LocationCurve curve && element.get_Parameter(BuiltInParameter.STRUCTURAL_BEND_DIR_ANGLE) is Parameter bend)
            {
                XYZ c = curve.Curve.get_EndPoint(1) - curve.Curve.get_EndPoint(0);
                if (a.CrossProduct(c).GetLength() <= 1e-9 * a.GetLength() * c.GetLength())
                    bend.Set(bend.AsDouble() + angle);
            }
            return element.Location.Rotate(axis, angle);
        }

        #endregion
    }

    /// <summary>
    ///     Document settings.
    /// </summary>
    public class Settings
    {
        internal Settings(Document doc) => Materials = new Materials(doc);

        public Materials Materials { get; }
    }

    /// <summary>
    ///     The document's materials.
    /// </summary>
    public class Materials
    {
        private readonly Document document;

        internal Materials(Document doc) => document = doc;

        /// <summary>
        ///     Creates a wood material in the document.
        /// </summary>
        public MaterialWood AddWood(string name) => document.AddElement(new MaterialWood(name));
    }

    /// <summary>
    ///     Identifies an element of a document.
    /// </summary>
    public class ElementId
    {
        public ElementId(int id) => IntegerValue = id;

        public int IntegerValue { get; }
    }

    /// <summary>
    ///     Base of every element: id, name, location, level, category and parameters.
    /// </summary>
    public abstract class Element
    {
        private readonly List<Parameter> parameters = new List<Parameter>();

        protected Element(string name) => Name = name;

        #region Properties

        public ElementId Id { get; internal set; } = new ElementId(-1);
        public Document Document { get; internal set; }
        public string Name { get; }
        public Location Location { get; protected set; }
        public Level Level { get; protected set; }
        public Category Category { get; protected set; }
        public IEnumerable<Parameter> Parameters => parameters;

        #endregion

        #region Parameters

        /// <summary>
        ///     The built-in parameter, or null.
        /// </summary>
        public Parameter get_Parameter(BuiltInParameter id) => parameters.Find(p => p.BuiltIn == id);

        /// <summary>
        ///     The parameter of that name, or null.
        /// </summary>
        public Parameter get_Parameter(string name) => parameters.Find(p => p.Definition.Name == name);

        /// <summary>
        ///     Adds a user parameter (or returns the one of that name).
        /// </summary>
        public Parameter AddParameter(string name, StorageType storage) =>
            get_Parameter(name) ?? Add(null, name, storage, storage switch
            {
                StorageType.Double => ParameterType.Length,
                StorageType.Integer => ParameterType.Integer,
                StorageType.String => ParameterType.Text,
                _ => ParameterType.Invalid
            });

        internal Parameter Add(BuiltInParameter? id, string name, StorageType storage, ParameterType type, bool readOnly = false)
        {
            var p = new Parameter(id, new Definition(name, type), storage, readOnly);
            parameters.Add(p);
            return p;
        }

        #endregion
    }

    /// <summary>
    ///     A set of elements (the selection, the command's elements).
    /// </summary>
    public class ElementSet : IEnumerable<Element>
    {
        private readonly List<Element> items = new List<Element>();

        public bool Insert(Element e)
        {
            if (items.Contains(e))
                return false;
            items.Add(e);
            return true;
        }

        internal void Erase(Element e) => items.Remove(e);

        public IEnumerator<Element> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    ///     Element category (e.g. -2001320 structural framing, -2000023 doors, -2000014 windows).
    /// </summary>
    public class Category
    {
        public Category(int id) => Id = new ElementId(id);

        public ElementId Id { get; }
    }

    /// <summary>
    ///     A storey level.
    /// </summary>
    public class Level : Element
    {
        public Level(string name, double elevation) : base(name) => Elevation = elevation;

        public double Elevation { get; }
    }
}
