using System.Collections.Generic;
using System.IO;
using REX.ATimberFraming.View;

namespace REX.ATimberFraming.Model
{
    /// <summary>
    /// A window or door cut in a wall assembly, with its header, king-stud and sill settings.
    /// </summary>
    public class Opening : Frame
    {
        /// <summary>
        /// Creates an opening with default settings (filled later by the engine or by OnLoad).
        /// </summary>
        public Opening()
        {
            // Every section and material starts non-null, so _member finds an object for each of
            // its names and a fresh opening can be saved or loaded without null members.
            Type = OpeningType.Window;
            HeaderSection = new SectionPair();
            SillSection = new SectionPair();
            KingSection = new Section();
            HeaderMaterial1 = new Material();
            HeaderMaterial2 = new Material();
            KingMaterial = new Material();
            SillMaterial1 = new Material();
            SillMaterial2 = new Material();
        }

        /// <summary>
        /// Creates an opening of a wall assembly, sharing its orientation.
        /// </summary>
        internal Opening(WallAssembly owner)
            : this()
        {
            Owner = owner;
            // The opening takes the owner's orientation so that it is placed in the same frame as
            // the wall assembly.
            _Orientation = owner.Orientation;
        }

        #region Properties

        /// <summary>The hosting wall assembly.</summary>
        public WallAssembly Owner { get; }

        /// <summary>Window or door.</summary>
        public OpeningType Type { get; set; }

        /// <summary>Hover highlight flag.</summary>
        public bool IsHovered { get; set; }

        /// <summary>Header configuration (0..13: image idx+1 of the top configurations).</summary>
        public int HeaderConfigurationIdx { get; set; }

        /// <summary>Sill configuration (0..2: image idx+1 of the bottom configurations).</summary>
        public int SillConfigurationIdx { get; set; }

        /// <summary>King/jack stud configuration (window 0..4, door 0..3).</summary>
        public int KingConfigurationIdx { get; set; }

        public SectionPair HeaderSection { get; set; }
        public SectionPair SillSection { get; set; }
        public Section KingSection { get; set; }
        public Material HeaderMaterial1 { get; set; }
        public Material HeaderMaterial2 { get; set; }
        public Material KingMaterial { get; set; }
        public Material SillMaterial1 { get; set; }
        public Material SillMaterial2 { get; set; }

        /// <summary>Gap between the opening top and the header.</summary>
        public double HeaderOffset { get; set; }

        /// <summary>Gap between the opening bottom and the sill.</summary>
        public double SillOffset { get; set; }

        /// <summary>Gap between the opening sides and the jack studs.</summary>
        public double KingOffset { get; set; }

        /// <summary>Length of the header, centred on the opening.</summary>
        public double HeaderLength { get; set; }

        /// <summary>Length of the sill, centred on the opening.</summary>
        public double SillLength { get; set; }

        /// <summary>King studs per side.</summary>
        internal int KingCount { get { return KingConfigurationIdx >= 4 ? 1 : 1 + KingConfigurationIdx / 2; } }

        /// <summary>Jack studs per side (window configuration 4 has none).</summary>
        internal int JackCount { get { return KingConfigurationIdx >= 4 ? 0 : 1 + KingConfigurationIdx % 2; } }

        #endregion

        #region Sections

        /// <summary>
        /// Recomputes the header stack height and width from its configuration.
        /// </summary>
        public void UpdateHeaderSection()
        {
            // The pair is updated with the configuration index plus one, matching the idx+1
            // numbering given in the HeaderConfigurationIdx summary.
            WallAssembly.UpdatePair(HeaderSection, HeaderConfigurationIdx + 1);
        }

        /// <summary>
        /// Recomputes the sill stack height and width from its configuration.
        /// </summary>
        public void UpdateSillSection()
        {
            // Plus one as for the header; SillConfigurationIdx 0..2 reaches UpdatePair as 1..3.
            WallAssembly.UpdatePair(SillSection, SillConfigurationIdx + 1);
        }

        /// <summary>
        /// The header and the sill span the opening, its king offsets and the jack studs.
        /// </summary>
        public void UpdateHeaderAndSillLength()
        {
            // Both lengths are set to the same value, so any separate change to one of them must
            // come after this call. Example: Dimension.X 900, KingOffset 10, two jack studs of
            // width 45 give 900 + 2 * (10 + 90) = 1100; with configuration 4 (no jack studs) it is
            // 900 + 20 = 920.
            HeaderLength = SillLength = Dimension.X + 2.0 * (KingOffset + JackCount * KingSection.Width);
        }

        #endregion

        #region Drawing

        public override bool Draw(Renderer vwr)
        {
            // Doors and windows differ only in base colour, both at alpha 160; modulation and then
            // the alpha coefficient are applied in that order.
            System.Drawing.Color color = Type == OpeningType.Door ? System.Drawing.Color.FromArgb(160, 200, 150, 90) : System.Drawing.Color.FromArgb(160, 150, 220, 255);
            Renderer.Modulate(color, _ModulateColor, ref color);
            Renderer.Add(color, _Modulate, ref color);
            // Alpha is scaled after modulation and truncated. Example: 160 * 0.5 = 80. The product
            // must stay within 0..255, otherwise FromArgb throws.
            color = System.Drawing.Color.FromArgb((int)(color.A * _AlphaCoeff), color.R, color.G, color.B);
            List<Point> face = new List<Point>(FaceRef.Count);
            foreach (Point p in FaceRef)
                face.Add(_GlobalCoords ? new Point(p) : new Point(p.X, p.Z, p.Y));
            vwr.DrawBox(System.Drawing.Pens.DarkCyan, color, _GlobalCoords, face, 0.22);
            return true;
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Copies the persisted settings of a freshly loaded opening (geometry stays).
        /// </summary>
        public void ReLoad(Opening loaded)
        {
            // Type and the geometry are not copied here. Sections and materials are rebuilt as new
            // objects instead of being assigned, so this opening never holds the loaded opening's
            // instances.
            HeaderConfigurationIdx = loaded.HeaderConfigurationIdx;
            SillConfigurationIdx = loaded.SillConfigurationIdx;
            KingConfigurationIdx = loaded.KingConfigurationIdx;
            HeaderSection = WallAssembly.CopyPair(loaded.HeaderSection);
            SillSection = WallAssembly.CopyPair(loaded.SillSection);
            KingSection = new Section(loaded.KingSection);
            HeaderMaterial1 = new Material(loaded.HeaderMaterial1);
            HeaderMaterial2 = new Material(loaded.HeaderMaterial2);
            KingMaterial = new Material(loaded.KingMaterial);
            SillMaterial1 = new Material(loaded.SillMaterial1);
            SillMaterial2 = new Material(loaded.SillMaterial2);
            HeaderOffset = loaded.HeaderOffset;
            SillOffset = loaded.SillOffset;
            KingOffset = loaded.KingOffset;
            HeaderLength = loaded.HeaderLength;
            SillLength = loaded.SillLength;
        }

        protected override List<string> GetMembersStringList(long Version)
        {
            // The list is the same for every Version. The eight section and material names here
            // must also appear in _member, or loading and saving them returns false.
            return new List<string> { "Id", "Name", "HeaderConfigurationIdx", "SillConfigurationIdx", "KingConfigurationIdx",
                "HeaderSection", "SillSection", "KingSection", "HeaderMaterial1", "HeaderMaterial2", "KingMaterial",
                "SillMaterial1", "SillMaterial2", "HeaderOffset", "SillOffset", "KingOffset", "HeaderLength", "SillLength" };
        }

        protected override bool LoadSpecialMember(string member, ref BinaryReader Data, long Version)
        {
            SerializableObject item = _member(member);
            // An unknown name, or one that _member does not map, makes the load report false.
            return item != null && item.OnLoad(ref Data, Version);
        }

        protected override bool SaveSpecialMember(string member, ref BinaryWriter Data, long Version)
        {
            SerializableObject item = _member(member);
            // As with loading, a name outside _member makes the save report false.
            return item != null && item.OnSave(ref Data, Version);
        }

        /// <summary>
        /// Maps only the composite members to their objects; Id, Name and the numeric members give
        /// null.
        /// </summary>
        private SerializableObject _member(string member)
        {
            switch (member)
            {
                case "HeaderSection": return HeaderSection;
                case "SillSection": return SillSection;
                case "KingSection": return KingSection;
                case "HeaderMaterial1": return HeaderMaterial1;
                case "HeaderMaterial2": return HeaderMaterial2;
                case "KingMaterial": return KingMaterial;
                case "SillMaterial1": return SillMaterial1;
                case "SillMaterial2": return SillMaterial2;
            }
            return null;
        }

        #endregion
    }
}
