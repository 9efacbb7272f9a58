// Stand-in for the REX content generator (REX.ContentGenerator.*): parametric section family templates and their
// Revit family symbols, created in the Revit stand-in's document; not Autodesk's code.
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using REX.ContentGenerator.Families;

namespace REX.ContentGenerator.Families
{
    public enum EElementType { Wood }
    public enum EMaterial { Standard }
    public enum ECategoryType { Structural }
    public enum ESectionType { Rectangle }

    /// <summary>
    /// Cross-section dimensions of a parametric section, in base units (metres): h height, b width.
    /// </summary>
    public class REXSectionDimensions
    {
        public double h { get; set; }
        public double b { get; set; }
    }

    /// <summary>
    /// Parameters of a parametric section family.
    /// </summary>
    public class REXSectionParameters
    {
        public ESectionType SectionType { get; set; }
        public REXSectionDimensions Dimensions { get; } = new REXSectionDimensions();
    }

    /// <summary>
    /// A family template for a parametric section of a material (a structural framing member).
    /// </summary>
    public class REXFamilyType_ParamSection
    {
        internal REXFamilyType_ParamSection(EElementType element) => ElementType = element;

        public EElementType ElementType { get; }
        public string TypeName { get; set; }
        public REXSectionParameters Parameters { get; } = new REXSectionParameters();
    }
}

namespace REX.ContentGenerator.Converters
{
    /// <summary>
    /// Gives the family templates of the content generator.
    /// </summary>
    public class REXFamilyConverter
    {
        /// <summary>
        /// The parametric section template for structural members, or null for another category.
        /// </summary>
        public object GetFamilyTemplate(EElementType element, EMaterial material, ECategoryType category) =>
            category == ECategoryType.Structural ? new REXFamilyType_ParamSection(element) : null;
    }

    /// <summary>
    /// Turns content generator templates into family symbols of the active Revit document.
    /// </summary>
    public class RVTFamilyConverter
    {
        /// <summary>
        /// Category of structural framing symbols.
        /// </summary>
        private const int StructuralFraming = -2001320;
        private const double FeetPerMetre = 1.0 / 0.3048;

        /// <param name="update">True to give an existing symbol of the type name the template's dimensions.</param>
        public RVTFamilyConverter(ExternalCommandData commandData, bool update)
        {
            document = commandData.Application.ActiveUIDocument.Document;
            this.update = update;
        }

        /// <summary>
        /// Finds or creates the family symbol named <see cref="REXFamilyType_ParamSection.TypeName"/>, with the section's
        /// "b" and "h" (feet), in the content generator's family of the template's material.
        /// </summary>
        public Element GetElement(REXFamilyType_ParamSection family, ECategoryType category)
        {
            string familyName = string.Format("REX_{0}_{1}_{2}", family.ElementType, family.Parameters.SectionType, category);
            Family rvtFamily = document.Elements.OfType<Family>().FirstOrDefault(f => f.Name == familyName)
                ?? document.AddElement(new Family(familyName, family.ElementType == EElementType.Wood ? 3 : 0));
            FamilySymbol symbol = rvtFamily.Symbols.FirstOrDefault(s => s.Name == family.TypeName);
            bool created = symbol == null;
            if (created)
                symbol = document.AddElement(new FamilySymbol(rvtFamily, family.TypeName, new Category(StructuralFraming)));
            if (created || update)
            {
                symbol.AddParameter("b", StorageType.Double).Set(family.Parameters.Dimensions.b * FeetPerMetre);
                symbol.AddParameter("h", StorageType.Double).Set(family.Parameters.Dimensions.h * FeetPerMetre);
            }
            return symbol;
        }

        private readonly Document document;
        private readonly bool update;
    }
}
