// Stand-in for Revit's API (Autodesk.Revit.Attributes, .UI, .ApplicationServices, .Creation): the command interface and the factories of the in-memory host; not Autodesk's code.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode
    {
        Automatic
    }

    public enum RegenerationOption
    {
        Manual
    }

    /// <summary>
    ///     Marks how the host wraps the command in a transaction (marker only: transactions are no-ops here).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { }
    }

    /// <summary>
    ///     Marks how the host regenerates the model after the command (marker only).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option) { }
    }
}

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1
    }

    /// <summary>
    ///     A command the host runs.
    /// </summary>
    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    /// <summary>
    ///     What the host hands to a command.
    /// </summary>
    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) => Application = application;

        public UIApplication Application { get; }
    }

    /// <summary>
    ///     The running host with its active document.
    /// </summary>
    public class UIApplication
    {
        public UIApplication(Document document)
        {
            Application = new Autodesk.Revit.ApplicationServices.Application();
            ActiveUIDocument = new UIDocument(document);
        }

        public Autodesk.Revit.ApplicationServices.Application Application { get; }
        public UIDocument ActiveUIDocument { get; }
    }

    /// <summary>
    ///     A document as the user sees it, with the user's selection.
    /// </summary>
    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            Selection = new Autodesk.Revit.UI.Selection.Selection(document);
        }

        public Document Document { get; }
        public Autodesk.Revit.UI.Selection.Selection Selection { get; }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    /// <summary>
    ///     The selected elements of a document.
    /// </summary>
    public class Selection
    {
        internal Selection(Document document) => Elements = document.Selected;

        public ElementSet Elements { get; }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    /// <summary>
    ///     The host application.
    /// </summary>
    public class Application
    {
        public Autodesk.Revit.Creation.Application Create { get; } = new Autodesk.Revit.Creation.Application();
    }
}

namespace Autodesk.Revit.Creation
{
    /// <summary>
    ///     Creates geometry objects.
    /// </summary>
    public class Application
    {
        internal Application() { }

        public Line NewLineBound(XYZ start, XYZ end) => new Line(start, end);
        public Line NewLine(XYZ p, XYZ q, bool bound) => new Line(p, q);
        public Plane NewPlane(XYZ normal, XYZ origin) => new Plane();
    }

    /// <summary>
    ///     Creates elements in a document.
    /// </summary>
    public class Document
    {
        private readonly Autodesk.Revit.DB.Document document;

        internal Document(Autodesk.Revit.DB.Document doc) => document = doc;

        /// <summary>
        ///     Places a structural member of the symbol starting at location (its curve is set afterwards).
        /// </summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Level level, Autodesk.Revit.DB.Structure.StructuralType type) =>
            document.AddElement(new FamilyInstance(location, symbol, level));

        public ModelCurve NewModelCurve(Curve curve, SketchPlane plane) => document.AddElement(new ModelCurve(curve));
        public SketchPlane NewSketchPlane(Plane plane) => document.AddElement(new SketchPlane());
    }
}
