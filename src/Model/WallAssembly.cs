using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using REX.ATimberFraming.View;

namespace REX.ATimberFraming.Model
{
    /// <summary>
    /// One framed wall: its outline in local X-Z (X along the wall, Y across, Z up), its orientation in the
    /// floor frame, stud and plate settings, end and junction connections, openings, the generated studs
    /// and the sheathing boards.
    /// </summary>
    public class WallAssembly : Frame
    {
        #region Private data members

        /// <summary>Tolerance of the layout, in metres.</summary>
        private const double _Eps = 1e-6;

        /// <summary>The wall pieces (one per assembly) that lay out the end and junction studs.</summary>
        private readonly Collection<Wall> _Walls = new Collection<Wall>();

        /// <summary>The sheathing: internal boards (+Y face) and external boards (-Y face).</summary>
        private WallPanel[] _Panels;

        /// <summary>The top edge of the outline, sorted along X.</summary>
        private List<Point> _TopChain = new List<Point>();

        #endregion

        /// <summary>
        /// Creates an empty assembly; CoreEngine or OnLoad fill it.
        /// </summary>
        public WallAssembly()
        {
            LRConnections = new Connection[] { new Connection(), new Connection() };
            TXConnections = new Collection<Connection>();
            Openings = new Collection<Opening>();
            Studs = new StudsCollection(_Orientation);
            FreeStuds = new StudsCollection(_Orientation);
            LeftSection = new Section();
            RightSection = new Section();
            IntSection = new Section();
            TopSection = new SectionPair();
            BottomSection = new SectionPair();
            LeftMaterial = new Material();
            RightMaterial = new Material();
            IntMaterial = new Material();
            TopMaterial1 = new Material();
            TopMaterial2 = new Material();
            BottomMaterial1 = new Material();
            BottomMaterial2 = new Material();
            // Configuration 1 is a single First member (FirstCount 1, SecondCount 0).
            TopConfigurationIdx = BottomConfigurationIdx = 1;
            PanelLength = 1.2192;
            PanelHeight = 2.4384;
            // With these defaults the grid step is 1.2192 / 3 = 0.4064, with a main stud at every
            // board joint.
            NumIntStuds = 2;
            NumCripplesOver = NumCripplesBeneath = 1;
            IsTopFlat = true;
            // GenerateWallPanels must run before InitializeDrawingData. Setting GlobalCoords walks
            // _Children, which concatenates _Panels, and Concat throws on a null sequence.
            GenerateWallPanels();
            UpdateTopSection();
            UpdateBottomSection();
            InitializeDrawingData();
        }

        #region Properties

        /// <summary>Local to floor transform (the live matrix shared by walls, studs, openings and panels).</summary>
        public Matrix4 Orientation { get { return _Orientation; } }

        /// <summary>The translation of <see cref="Orientation"/>.</summary>
        public Point Origin { get { return new Point(_Orientation.GetM(3), _Orientation.GetM(7), _Orientation.GetM(11)); } }

        /// <summary>Internal or external, set by Floor.ClassifyWallAssemblies.</summary>
        public WallAssemblyType Type { get; set; }

        /// <summary>The Revit wall type name.</summary>
        public string TypeName { get; set; }

        /// <summary>The Revit location line.</summary>
        public int LocationLine { get; set; }

        /// <summary>Total wall thickness.</summary>
        public double Thickness { get; set; }

        /// <summary>Structural core thickness.</summary>
        public double ThicknessCore { get; set; }

        /// <summary>Vertical extent.</summary>
        public double Height { get; private set; }

        /// <summary>Horizontal extent.</summary>
        public double Length { get; private set; }

        /// <summary>Excluded: not edited, not placed.</summary>
        public bool IsReadOnly { get; set; }

        /// <summary>A joined wall outside the selection: drawn only, never saved.</summary>
        public bool IsGhost { get; set; }

        /// <summary>Hover highlight flag.</summary>
        public bool IsHovered { get; set; }

        /// <summary>True when the top edge of the outline is horizontal.</summary>
        public bool IsTopFlat { get; private set; }

        /// <summary>[0] start (left) end, [1] end (right) end.</summary>
        public Connection[] LRConnections { get; set; }

        /// <summary>T and X junctions along the wall.</summary>
        public Collection<Connection> TXConnections { get; }

        public Section LeftSection { get; set; }
        public Section RightSection { get; set; }
        public Section IntSection { get; set; }
        public Material LeftMaterial { get; set; }
        public Material RightMaterial { get; set; }
        public Material IntMaterial { get; set; }
        public double LeftOffset { get; set; }
        public double RightOffset { get; set; }
        public SectionPair TopSection { get; set; }
        public SectionPair BottomSection { get; set; }
        /// <summary>
        /// This is the configuration index of the plate stack, read through FirstCount and
        /// SecondCount; 0 places no plates.
        /// </summary>
        public int TopConfigurationIdx { get; set; }
        public int BottomConfigurationIdx { get; set; }
        public Material TopMaterial1 { get; set; }
        public Material TopMaterial2 { get; set; }
        public Material BottomMaterial1 { get; set; }
        public Material BottomMaterial2 { get; set; }

        /// <summary>Gap between the top of the wall and the top plates.</summary>
        public double TopOffset { get; set; }

        /// <summary>Gap between the bottom of the wall and the bottom plates.</summary>
        public double BottomOffset { get; set; }

        /// <summary>Sheathing board length: main studs stand at the board joints.</summary>
        public double PanelLength { get; set; }

        /// <summary>Position of the first board joint.</summary>
        public double PanelOffset { get; set; }

        /// <summary>Board height: horizontal joints and blocking rows.</summary>
        public double PanelHeight { get; set; }

        /// <summary>Intermediate studs between two main studs.</summary>
        public int NumIntStuds { get; set; }

        /// <summary>Cripples by count (true) or on the regular stud grid (false).</summary>
        public bool UserDefinedCripples { get; set; }
        /// <summary>
        /// Used only when UserDefinedCripples is set; the beneath count applies to windows only.
        /// </summary>
        public int NumCripplesOver { get; set; }
        public int NumCripplesBeneath { get; set; }

        /// <summary>Generate horizontal blocking at the board joints.</summary>
        public bool IntHStudsExist { get; set; }

        public Collection<Opening> Openings { get; }

        /// <summary>The generated studs.</summary>
        public StudsCollection Studs { get; }

        /// <summary>The studs placed by the user, kept across Generate.</summary>
        public StudsCollection FreeStuds { get; }

        #endregion

        #region Geometry

        /// <summary>
        /// Sets the orientation (axes as rows, origin as translation), the extents and the outline.
        /// </summary>
        public void InitAssembly(Point origin, Point axisX, Point axisY, Point axisZ, double length, double height, List<Point> outline)
        {
            _Orientation.Set(ref axisX, ref axisY, ref axisZ, ref origin);
            Length = length;
            Height = height;
            Position.Set(0.0, 0.0, 0.0);
            Dimension.Set(length, 0.0, height);
            SetFaceRef(outline);
            double minZ = outline.Count > 0 ? outline.Min(p => p.Z) : 0.0;
            // Every outline point above the lowest level (1 mm tolerance) counts as part of the
            // top edge. The chain holds copies of those points.
            _TopChain = outline.Where(p => p.Z > minZ + 1e-3).OrderBy(p => p.X).Select(p => new Point(p)).ToList();
            // An empty chain also counts as flat, because All is true on no elements; _topZ then
            // returns Height.
            IsTopFlat = _TopChain.All(p => Math.Abs(p.Z - _TopChain[0].Z) < 1e-3);
            // GenerateWalls copies Position, Dimension and FaceRef, so it must run after they are
            // set.
            GenerateWalls();
        }

        /// <summary>
        /// Creates an opening sharing this orientation, with the outline as its face.
        /// </summary>
        public Opening AddOpening(List<Point> outline)
        {
            Opening opening = new Opening(this);
            opening.SetFaceRef(outline);
            opening.GlobalCoords = _GlobalCoords;
            Openings.Add(opening);
            return opening;
        }

        /// <summary>
        /// Builds the wall piece spanning the whole assembly.
        /// </summary>
        public void GenerateWalls()
        {
            _Walls.Clear();
            Wall wall = new Wall(_Orientation) { Owner = this, Id = Id, Name = Name };
            wall.Position.Set(Position);
            wall.Dimension.Set(Dimension);
            wall.SetFaceRef(FaceRef);
            wall.GlobalCoords = _GlobalCoords;
            _Walls.Add(wall);
        }

        /// <summary>Local start point (a copy of Position).</summary>
        public Point GetLocalStartPoint()
        {
            return new Point(Position);
        }

        /// <summary>Local end point (Position + Dimension).</summary>
        public Point GetLocalEndPoint()
        {
            Point p = new Point(Position);
            p.Add(Dimension);
            return p;
        }

        /// <summary>Centre of the assembly box in floor coordinates.</summary>
        public Point GetCenter()
        {
            Point p = new Point(Dimension);
            p.Mul(0.5);
            p.Add(Position);
            return GetGlobalPoint(p);
        }

        /// <summary>Height of the top edge of the outline at x.</summary>
        private double _topZ(double x)
        {
            if (IsTopFlat || _TopChain.Count == 0)
                return Height;
            // Beyond either end of the chain, the height of the nearest end holds.
            if (x <= _TopChain[0].X)
                return _TopChain[0].Z;
            for (int i = 1; i < _TopChain.Count; i++)
            {
                Point a = _TopChain[i - 1], b = _TopChain[i];
                // Two points at one X (a vertical step) yield the lower height. Otherwise the
                // height is interpolated linearly: a = (0, 2.4), b = (4, 3.2), x = 1 gives 2.4 +
                // 0.8 · 1/4 = 2.6.
                if (x <= b.X)
                    return b.X - a.X < _Eps ? Math.Min(a.Z, b.Z) : a.Z + (b.Z - a.Z) * (x - a.X) / (b.X - a.X);
            }
            return _TopChain[_TopChain.Count - 1].Z;
        }

        /// <summary>Bottom of the vertical studs.</summary>
        private double _studBottom { get { return BottomOffset + BottomSection.Height; } }

        /// <summary>Top of a vertical stud spanning [x0, x1]: under the top plates.</summary>
        private double _studTop(double x0, double x1)
        {
            // Taking the lower of the two ends keeps the stud under a sloping top across its whole
            // width.
            return Math.Min(_topZ(x0), _topZ(x1)) - TopOffset - TopSection.Height;
        }

        #endregion

        #region Sections

        /// <summary>First members of configuration c: 1..3 for c = 1..3, then cycling.</summary>
        internal static int FirstCount(int c) { return c <= 0 ? 0 : (c - 1) % 3 + 1; }

        /// <summary>Second members of configuration c: none up to 3, then one more every three.</summary>
        internal static int SecondCount(int c) { return c <= 0 ? 0 : (c - 1) / 3; }

        /// <summary>Stack height and width of a section pair in configuration c (0 = none).</summary>
        internal static void UpdatePair(SectionPair pair, int c)
        {
            // Example: c = 5 gives 2 First and 1 Second members, so Height = 2 · h1 + h2. c = 0
            // gives Height and Width 0.
            int f = FirstCount(c), s = SecondCount(c);
            pair.Height = f * pair.First.Height + s * pair.Second.Height;
            // The width is that of the widest member actually used.
            pair.Width = Math.Max(f > 0 ? pair.First.Width : 0.0, s > 0 ? pair.Second.Width : 0.0);
        }

        internal static SectionPair CopyPair(SectionPair pair)
        {
            // The sections are copied, so the new pair shares none with the source.
            return new SectionPair { First = new Section(pair.First), Second = new Section(pair.Second), Height = pair.Height, Width = pair.Width };
        }

        public void UpdateTopSection()
        {
            UpdatePair(TopSection, TopConfigurationIdx);
        }

        public void UpdateBottomSection()
        {
            UpdatePair(BottomSection, BottomConfigurationIdx);
        }

        /// <summary>
        /// Sets the depth of every section of the wall and its openings, then regenerates.
        /// </summary>
        public void UpdateSectionsSize(double thickness)
        {
            List<Section> sections = new List<Section> { LeftSection, RightSection, IntSection, TopSection.First, TopSection.Second, BottomSection.First, BottomSection.Second };
            sections.AddRange(LRConnections.Concat(TXConnections).Select(c => c.Section));
            foreach (Opening o in Openings)
                sections.AddRange(new[] { o.HeaderSection.First, o.HeaderSection.Second, o.SillSection.First, o.SillSection.Second, o.KingSection });
            foreach (Section s in sections)
                s.rHeight = thickness;
            // Opening stacks and wall plate pairs are recomputed after the depth change and before
            // Generate, which reads their heights.
            foreach (Opening o in Openings)
            {
                o.UpdateHeaderSection();
                o.UpdateSillSection();
                o.UpdateHeaderAndSillLength();
            }
            UpdateTopSection();
            UpdateBottomSection();
            Generate();
        }

        #endregion

        #region Generate

        /// <summary>
        /// Rebuilds the studs from the current settings (the free studs stay) and the sheathing.
        /// </summary>
        public void Generate()
        {
            // Order matters here. _addVertical rejects a vertical that overlaps one already
            // placed, and blocking fills the gaps between verticals. So the plates, end studs,
            // openings, grid and blocking must stay in this sequence. FreeStuds live apart from
            // Studs and are left untouched.
            Studs.Clear();
            // Plates
            _addStack(BottomSection, BottomConfigurationIdx, BottomMaterial1, BottomMaterial2, 0.0, Length, BottomOffset, +1, StudType.Bottom, StudFrom.FromWallAssembly, true);
            if (IsTopFlat)
                _addStack(TopSection, TopConfigurationIdx, TopMaterial1, TopMaterial2, 0.0, Length, Height - TopOffset, -1, StudType.Top, StudFrom.FromWallAssembly, true);
            else
                _addSlopedTop();
            // End and junction studs
            foreach (Wall wall in _Walls)
            {
                wall.LayoutLeftStuds();
                wall.LayoutRightStuds();
                wall.LayoutIntermediateStuds();
            }
            // Openings, then the regular stud grid
            foreach (Opening o in Openings)
                _frameOpening(o);
            _layoutGrid();
            if (IntHStudsExist)
                _layoutBlocking();
            GenerateWallPanels();
        }

        /// <summary>
        /// A new stud sharing this orientation, appended to Studs.
        /// </summary>
        public Stud AddStud()
        {
            Stud stud = new Stud(_Orientation);
            stud.GlobalCoords = _GlobalCoords;
            Studs.Add(stud);
            return stud;
        }

        /// <summary>
        /// Finishes a stud from its Position (min X, centre Y, min Z) and Dimension: the X-Z face at its centre
        /// plane, and the local start and end mid points of its axis (along X for beams, along Z otherwise).
        /// </summary>
        internal void _addExportInformation(ref Stud stud)
        {
            Point p = stud.Position, d = stud.Dimension;
            stud.SetFaceRef(new List<Point> { new Point(p.X, p.Y, p.Z), new Point(p.X + d.X, p.Y, p.Z), new Point(p.X + d.X, p.Y, p.Z + d.Z), new Point(p.X, p.Y, p.Z + d.Z) });
            if (stud.IsBeam)
            {
                stud.SetLocalStartMidPoint(new Point(p.X, p.Y, p.Z + 0.5 * d.Z));
                stud.SetLocalEndMidPoint(new Point(p.X + d.X, p.Y, p.Z + 0.5 * d.Z));
            }
            else
            {
                stud.SetLocalStartMidPoint(new Point(p.X + 0.5 * d.X, p.Y, p.Z));
                stud.SetLocalEndMidPoint(new Point(p.X + 0.5 * d.X, p.Y, p.Z + d.Z));
            }
        }

        private Stud _addStud(double x, double dx, double z, double dz, Section sec, Material mat, StudType type, StudFrom from, bool intermediate)
        {
            Stud stud = AddStud();
            // A type with no bit in AllVerticalStudMask is a horizontal member. Across the wall
            // (Y), a horizontal member takes the section Width and a vertical takes the section
            // Height.
            bool beam = (((int)type) & Stud.AllVerticalStudMask) == 0;
            stud.Position.Set(x, 0.0, z);
            stud.Dimension.Set(dx, beam ? sec.Width : sec.Height, dz);
            stud.Type = type;
            stud.From = from;
            // Each stud gets its own Section copy, so later changes to the wall sections leave
            // placed studs as they are.
            stud.Section = new Section(sec);
            stud.Material = mat;
            stud.IsIntermediate = intermediate;
            _addExportInformation(ref stud);
            return stud;
        }

        /// <summary>A vertical stud from z0 to z1, unless it is too short or meets another vertical.</summary>
        private void _addVertical(double x, double z0, double z1, Section sec, Material mat, StudType type, StudFrom from, bool intermediate)
        {
            // A vertical is dropped silently in three cases: it is shorter than _Eps, it sticks
            // out of [0, Length], or it overlaps a vertical already in Studs. The first one placed
            // wins, so opening framing takes precedence over the grid, and jacks over kings.
            if (z1 - z0 > _Eps && x > -_Eps && x + sec.Width < Length + _Eps && !_hits(x, x + sec.Width, z0, z1, true))
                _addStud(x, sec.Width, z0, z1 - z0, sec, mat, type, from, intermediate);
        }

        /// <summary>Whether [x0,x1]x[z0,z1] overlaps a vertical stud (or, with verticals false, a horizontal member or an opening).</summary>
        private bool _hits(double x0, double x1, double z0, double z1, bool verticals)
        {
            foreach (Stud s in Studs)
            {
                bool vertical = ((int)s.Type & Stud.AllVerticalStudMask) != 0;
                // The overlap test is strict and shrunk by _Eps, so members that only touch do not
                // hit. For example, a stud ending at x = 0.038 and one starting there both stay.
                if (vertical == verticals && x0 < s.Position.X + s.Dimension.X - _Eps && x1 > s.Position.X + _Eps &&
                    z0 < s.Position.Z + s.Dimension.Z - _Eps && z1 > s.Position.Z + _Eps)
                    return true;
            }
            // Openings count only for horizontal queries. Their test has no tolerance but is
            // strict, so a member ending exactly at an opening edge passes.
            return !verticals && Openings.Any(o => x0 < o.Position.X + o.Dimension.X && x1 > o.Position.X && z0 < o.Position.Z + o.Dimension.Z && z1 > o.Position.Z);
        }

        /// <summary>
        /// A stack of horizontal members from zRef (dir +1 up, -1 down): the First members, then the Second ones.
        /// Plates are cut where an opening crosses them.
        /// </summary>
        private void _addStack(SectionPair pair, int c, Material m1, Material m2, double x0, double x1, double zRef, int dir, StudType type, StudFrom from, bool cut)
        {
            int f = FirstCount(c), n = f + SecondCount(c);
            double z = zRef;
            for (int i = 0; i < n; i++)
            {
                Section sec = i < f ? pair.First : pair.Second;
                // Going up (dir +1) a member sits on z. Going down it hangs from z, so its bottom
                // is z - height. z then moves by one member height, so the Second members stack
                // past the First ones.
                double z0 = dir > 0 ? z : z - sec.Height;
                List<double> xs = new List<double> { x0, x1 };
                if (cut)
                {
                    foreach (Opening o in Openings.Where(o => o.Position.Z < z0 + sec.Height - _Eps && o.Position.Z + o.Dimension.Z > z0 + _Eps))
                    {
                        List<double> next = new List<double>();
                        // The member is kept as [start, end] pairs. Each opening crossing its
                        // height band splits every pair into the part left of the opening and the
                        // part right of it. Example: plate 0..5 with an opening at 1..2 gives 0..1
                        // and 2..5. An opening at 6..7 turns 0..5 into 0..5 and the reversed 7..5.
                        for (int k = 0; k < xs.Count; k += 2)
                        {
                            next.AddRange(new[] { xs[k], Math.Min(xs[k + 1], o.Position.X) });
                            next.AddRange(new[] { Math.Max(xs[k], o.Position.X + o.Dimension.X), xs[k + 1] });
                        }
                        xs = next;
                    }
                }
                for (int k = 0; k < xs.Count; k += 2)
                {
                    // Drops the empty or reversed pieces that the cutting produces.
                    if (xs[k + 1] - xs[k] > _Eps)
                        _addStud(xs[k], xs[k + 1] - xs[k], z0, sec.Height, sec, i < f ? m1 : m2, type, from, false);
                }
                z += dir * sec.Height;
            }
        }

        /// <summary>
        /// Top plates following each segment of a sloped outline top.
        /// </summary>
        private void _addSlopedTop()
        {
            int f = FirstCount(TopConfigurationIdx), n = f + SecondCount(TopConfigurationIdx);
            double depth = TopOffset;
            for (int i = 0; i < n; i++)
            {
                Section sec = i < f ? TopSection.First : TopSection.Second;
                double h = sec.Height;
                for (int k = 1; k < _TopChain.Count; k++)
                {
                    Point a = _TopChain[k - 1], b = _TopChain[k];
                    // Vertical steps of the outline get no member.
                    if (b.X - a.X < _Eps)
                        continue;
                    double za = a.Z - depth - h, zb = b.Z - depth - h;
                    // The stud box spans both ends of the sloped member. Example: a = (0, 3.0), b
                    // = (2, 3.4), depth 0, h = 0.04 gives za = 2.96 and zb = 3.36, so the box
                    // starts at 2.96 with height 0.44. The face and mid points are then replaced
                    // by the true parallelogram.
                    Stud stud = _addStud(a.X, b.X - a.X, Math.Min(za, zb), Math.Abs(zb - za) + h, sec, i < f ? TopMaterial1 : TopMaterial2, StudType.Top, StudFrom.FromWallAssembly, false);
                    stud.SetFaceRef(new List<Point> { new Point(a.X, 0.0, za), new Point(b.X, 0.0, zb), new Point(b.X, 0.0, zb + h), new Point(a.X, 0.0, za + h) });
                    stud.SetLocalStartMidPoint(new Point(a.X, 0.0, za + 0.5 * h));
                    stud.SetLocalEndMidPoint(new Point(b.X, 0.0, zb + 0.5 * h));
                }
                // depth is the distance from the outline top down to the top of the next member:
                // TopOffset plus the members already placed.
                depth += h;
            }
        }

        /// <summary>
        /// Header and sill (windows) centred on the opening, jack studs at KingOffset from its sides (cut by
        /// the header and sill that span them), king studs outside them, and the user-defined cripples.
        /// </summary>
        private void _frameOpening(Opening o)
        {
            bool window = o.Type == OpeningType.Window;
            double ox0 = o.Position.X, ox1 = ox0 + o.Dimension.X, cx = 0.5 * (ox0 + ox1);
            double kw = o.KingSection.Width, zb = _studBottom;
            double hx0 = cx - 0.5 * o.HeaderLength, hx1 = cx + 0.5 * o.HeaderLength;
            double sx0 = cx - 0.5 * o.SillLength, sx1 = cx + 0.5 * o.SillLength;
            double hb = o.Position.Z + o.Dimension.Z + o.HeaderOffset, ht = hb + o.HeaderSection.Height;
            double st = o.Position.Z - o.SillOffset, sb = st - o.SillSection.Height;
            // Opening configuration indices are shifted by one before FirstCount and SecondCount
            // see them: HeaderConfigurationIdx 0 means one First member. The header stacks up from
            // the opening top plus HeaderOffset. The sill hangs down from the opening bottom minus
            // SillOffset.
            _addStack(o.HeaderSection, o.HeaderConfigurationIdx + 1, o.HeaderMaterial1, o.HeaderMaterial2, hx0, hx1, hb, +1, StudType.TopOpening, StudFrom.FromOpening, false);
            if (window)
                _addStack(o.SillSection, o.SillConfigurationIdx + 1, o.SillMaterial1, o.SillMaterial2, sx0, sx1, st, -1, StudType.BottomOpening, StudFrom.FromOpening, false);
            StudType kingType = window ? StudType.KingStudWindow : StudType.KingStudDoor;
            for (int side = 0; side < 2; side++)
            {
                double edge = side == 0 ? ox0 - o.KingOffset : ox1 + o.KingOffset;
                for (int j = 0; j < o.JackCount + o.KingCount; j++)
                {
                    // j counts outward from the opening: the first JackCount positions are jacks,
                    // the rest are kings. Example: ox0 = 1.0, KingOffset 0.01, kw = 0.038, with
                    // one jack and one king on the left. The jack spans 0.952..0.99 and the king
                    // 0.914..0.952.
                    double a = side == 0 ? edge - (j + 1) * kw : edge + j * kw, b = a + kw;
                    if (j >= o.JackCount)
                    {
                        _addVertical(a, zb, _studTop(a, b), o.KingSection, o.KingMaterial, kingType, StudFrom.FromOpening, false);
                        continue;
                    }
                    // A jack lying fully under the header carries it, so its middle piece stops at
                    // hb. Outside the header span it runs on to ht. Either way, a top piece
                    // continues from ht up to the plates.
                    double jackTop = hx0 <= a + _Eps && b <= hx1 + _Eps ? hb : ht;
                    // Under a window sill span the jack splits as well: one piece runs from the
                    // plates to sb, and the middle piece starts at st.
                    bool sillCut = window && sx0 <= a + _Eps && b <= sx1 + _Eps;
                    if (sillCut)
                        _addVertical(a, zb, sb, o.KingSection, o.KingMaterial, side == 0 ? StudType.LeftOpeningBottom : StudType.RightOpeningBottom, StudFrom.FromOpening, false);
                    _addVertical(a, sillCut ? st : zb, jackTop, o.KingSection, o.KingMaterial, side == 0 ? StudType.LeftOpeningMiddle : StudType.RightOpeningMiddle, StudFrom.FromOpening, false);
                    _addVertical(a, ht, _studTop(a, b), o.KingSection, o.KingMaterial, side == 0 ? StudType.LeftOpeningTop : StudType.RightOpeningTop, StudFrom.FromOpening, false);
                }
            }
            // Without user-defined cripples, _layoutGrid supplies cripples from the regular grid.
            if (!UserDefinedCripples)
                return;
            double lo = ox0 - o.KingOffset, hi = ox1 + o.KingOffset, w = IntSection.Width;
            for (int i = 0; i < NumCripplesOver; i++)
            {
                // Cripples are spread evenly over [lo, hi], with centre = lo + (hi - lo)(i + 1)/(N
                // + 1). Example: lo 0.99, hi 2.01 and one cripple give centre 1.5.
                double x = lo + (hi - lo) * (i + 1) / (NumCripplesOver + 1) - 0.5 * w;
                _addVertical(x, ht, _studTop(x, x + w), IntSection, IntMaterial, StudType.IntermediateOpeningTop, StudFrom.FromOpening, true);
            }
            // Doors get no cripples beneath.
            for (int i = 0; window && i < NumCripplesBeneath; i++)
            {
                double x = lo + (hi - lo) * (i + 1) / (NumCripplesBeneath + 1) - 0.5 * w;
                _addVertical(x, zb, sb, IntSection, IntMaterial, StudType.IntermediateOpeningBottom, StudFrom.FromOpening, true);
            }
        }

        /// <summary>
        /// The regular grid: main studs centred on the board joints (PanelOffset, then every PanelLength) and
        /// NumIntStuds evenly spaced intermediates between them. Grid studs inside an opening's framing are
        /// cut: main studs into MainOpeningTop/Bottom, intermediates into cripples (unless user-defined).
        /// </summary>
        private void _layoutGrid()
        {
            // n is the number of grid spacings per board; a negative NumIntStuds counts as 0.
            int n = Math.Max(0, NumIntStuds) + 1;
            double step = PanelLength / n, w = IntSection.Width, zb = _studBottom;
            // A zero or tiny PanelLength would make the loop endless or huge, so no grid is laid.
            if (step < 1e-3)
                return;
            // k starts at the first grid position whose stud left edge is not below 0. The loop
            // stops once the right edge would pass Length. k is negative when PanelOffset exceeds
            // one step.
            for (int k = (int)Math.Ceiling((0.5 * w - PanelOffset) / step); PanelOffset + k * step + 0.5 * w <= Length + _Eps; k++)
            {
                double x = PanelOffset + k * step - 0.5 * w;
                // The modulo is kept non-negative for negative k. For example, k = -1 with n = 3
                // gives 2, which is an intermediate.
                bool main = (k % n + n) % n == 0;
                // Only the first opening whose framing zone the stud overlaps is considered.
                Opening o = Openings.FirstOrDefault(op => x < _zoneEnd(op, +1) - _Eps && x + w > _zoneEnd(op, -1) + _Eps);
                if (o == null)
                {
                    _addVertical(x, zb, _studTop(x, x + w), IntSection, IntMaterial, main ? StudType.Main : StudType.Intermediate, StudFrom.FromWallAssembly, !main);
                    continue;
                }
                // With user-defined cripples, the counted cripples from _frameOpening replace the
                // grid intermediates in the zone. Main studs are still split.
                if (!main && UserDefinedCripples)
                    continue;
                double cx = o.Position.X + 0.5 * o.Dimension.X;
                // A stud lying fully within the header span, centred on the opening, starts its
                // top part above the header rather than at the opening top.
                bool underHeader = Math.Abs(x + 0.5 * w - cx) + 0.5 * w <= 0.5 * o.HeaderLength + _Eps;
                bool overSill = Math.Abs(x + 0.5 * w - cx) + 0.5 * w <= 0.5 * o.SillLength + _Eps;
                double top = o.Position.Z + o.Dimension.Z + (underHeader ? o.HeaderOffset + o.HeaderSection.Height : 0.0);
                _addVertical(x, top, _studTop(x, x + w), IntSection, IntMaterial, main ? StudType.MainOpeningTop : StudType.IntermediateOpeningTop, StudFrom.FromOpening, !main);
                // Doors get no stud part below the opening.
                if (o.Type == OpeningType.Window)
                {
                    double bottom = o.Position.Z - (overSill ? o.SillOffset + o.SillSection.Height : 0.0);
                    _addVertical(x, zb, bottom, IntSection, IntMaterial, main ? StudType.MainOpeningBottom : StudType.IntermediateOpeningBottom, StudFrom.FromOpening, !main);
                }
            }
        }

        /// <summary>Left (side -1) or right (+1) end of the zone an opening frames: its jacks, header and sill.</summary>
        private static double _zoneEnd(Opening o, int side)
        {
            // The half-width is the larger of the jack reach and half the longer of header and
            // sill; kings lie outside it. Example: width 1.0, KingOffset 0.01, one 0.038 jack,
            // header 1.2 gives max(0.548, 0.6) = 0.6.
            double half = Math.Max(0.5 * o.Dimension.X + o.KingOffset + o.JackCount * o.KingSection.Width, 0.5 * Math.Max(o.HeaderLength, o.SillLength));
            return o.Position.X + 0.5 * o.Dimension.X + side * half;
        }

        /// <summary>
        /// Horizontal blocking at every board joint height: one piece in each gap between neighbouring
        /// verticals, except where the gap meets an opening or another horizontal member.
        /// </summary>
        private void _layoutBlocking()
        {
            double h = IntSection.Height;
            if (PanelHeight < 1e-3)
                return;
            StudsCollection verticals = Studs.Filter(Stud.AllVerticalStudMask);
            // Rows sit at every multiple of PanelHeight below Height, each centred on its joint.
            for (double z = PanelHeight; z < Height - _Eps; z += PanelHeight)
            {
                double z0 = z - 0.5 * h;
                // Only verticals covering the whole row band bound a gap, and they are taken left
                // to right.
                List<Stud> crossing = verticals.Where(s => s.Position.Z <= z0 + _Eps && s.Position.Z + s.Dimension.Z >= z0 + h - _Eps).OrderBy(s => s.Position.X).ToList();
                // NaN marks that no stud has been seen yet. Comparisons with NaN are false, so the
                // first stud only sets end.
                double end = double.NaN;
                foreach (Stud s in crossing)
                {
                    if (s.Position.X - end > _Eps && !_hits(end, s.Position.X, z0, z0 + h, false))
                        _addStud(end, s.Position.X - end, z0, h, IntSection, IntMaterial, StudType.Horizontal, StudFrom.FromWallAssembly, false);
                    // end is the rightmost edge reached so far, so overlapping or nested studs do
                    // not open a false gap.
                    end = double.IsNaN(end) ? s.Position.X + s.Dimension.X : Math.Max(end, s.Position.X + s.Dimension.X);
                }
            }
        }

        /// <summary>
        /// The sheathing boards on both faces: columns at the board joints, rows of PanelHeight, cut around
        /// the openings into the boards beside, above and below them.
        /// </summary>
        public void GenerateWallPanels()
        {
            _Panels = new WallPanel[] { new WallPanel(_Orientation) { DrawFrontPanels = true }, new WallPanel(_Orientation) { DrawFrontPanels = false } };
            // t is the board thickness: half the non-core thickness, never negative. For example,
            // Thickness 0.2 with core 0.14 gives 0.03. y is the face of the grid studs, which are
            // IntSection.Height deep and centred on Y 0.
            double t = Math.Max(0.0, 0.5 * (Thickness - ThicknessCore)), y = 0.5 * IntSection.Height;
            List<double> xs = _joints(PanelOffset, PanelLength, Length), zs = _joints(0.0, PanelHeight, Height);
            for (int i = 1; i < xs.Count; i++)
            {
                for (int j = 1; j < zs.Count; j++)
                {
                    // Each cell is clipped at the top by the lower outline height at its two
                    // sides.
                    var pieces = new List<(double x0, double x1, double z0, double z1, PanelFrom from)> { (xs[i - 1], xs[i], zs[j - 1], Math.Min(zs[j], Math.Min(_topZ(xs[i - 1]), _topZ(xs[i]))), PanelFrom.FromWall) };
                    foreach (Opening o in Openings)
                    {
                        double ox0 = o.Position.X, ox1 = ox0 + o.Dimension.X, oz0 = o.Position.Z, oz1 = oz0 + o.Dimension.Z;
                        var next = new List<(double x0, double x1, double z0, double z1, PanelFrom from)>();
                        foreach (var r in pieces)
                        {
                            // Pieces whose edges only touch the opening are not cut.
                            if (r.x1 <= ox0 || r.x0 >= ox1 || r.z1 <= oz0 || r.z0 >= oz1)
                            {
                                next.Add(r);
                                continue;
                            }
                            // An overlapped piece becomes a left and a right piece at full height,
                            // plus strips below and above the opening. Reversed pieces are dropped
                            // later, and later openings split these pieces again.
                            next.Add((r.x0, ox0, r.z0, r.z1, r.from));
                            next.Add((ox1, r.x1, r.z0, r.z1, r.from));
                            next.Add((Math.Max(r.x0, ox0), Math.Min(r.x1, ox1), r.z0, oz0, PanelFrom.FromBottomOpening));
                            next.Add((Math.Max(r.x0, ox0), Math.Min(r.x1, ox1), oz1, r.z1, PanelFrom.FromTopOpening));
                        }
                        pieces = next;
                    }
                    foreach (var r in pieces.Where(r => r.x1 - r.x0 > _Eps && r.z1 - r.z0 > _Eps))
                    {
                        _addBoard(true, r.from, r.x0, r.x1 - r.x0, y, t, r.z0, r.z1 - r.z0);
                        _addBoard(false, r.from, r.x0, r.x1 - r.x0, -y - t, t, r.z0, r.z1 - r.z0);
                    }
                }
            }
            // The boards are new objects on every call, so the drawing state has to be copied onto
            // them again.
            foreach (WallPanel panel in _Panels)
            {
                panel.GlobalCoords = _GlobalCoords;
                panel.AlphaCoeff = _AlphaCoeff;
                panel.Modulate = _Modulate;
                panel.ModulateColor = _ModulateColor;
            }
        }

        /// <summary>0, the joints first + k * step strictly inside (0, end), and end.</summary>
        private static List<double> _joints(double first, double step, double end)
        {
            List<double> result = new List<double> { 0.0 };
            // A step below 1 mm yields a single span from 0 to end.
            if (step >= 1e-3)
            {
                // first is first brought into [0, step): first 0.3 with step 1.2192 stays 0.3, and
                // first -0.5 gives 0.7192. Joints within _Eps of 0 or end are skipped, so those
                // two are not doubled.
                for (double x = first - Math.Floor(first / step) * step; x < end - _Eps; x += step)
                {
                    if (x > _Eps)
                        result.Add(x);
                }
            }
            result.Add(end);
            return result;
        }

        private void _addBoard(bool inside, PanelFrom from, double x, double dx, double y, double dy, double z, double dz)
        {
            WallPanel face = _Panels[inside ? 0 : 1];
            Panel panel;
            if (from == PanelFrom.FromTopOpening)
                panel = inside ? face.AddInternalPanelFromTopOpening(x, dx, y, dy, z, dz) : face.AddExternalPanelFromTopOpening(x, dx, y, dy, z, dz);
            else if (from == PanelFrom.FromBottomOpening)
                panel = inside ? face.AddInternalPanelFromBottomOpening(x, dx, y, dy, z, dz) : face.AddExternalPanelFromBottomOpening(x, dx, y, dy, z, dz);
            else
                panel = inside ? face.AddInternalPanelFromWall(x, dx, y, dy, z, dz) : face.AddExternalPanelFromWall(x, dx, y, dy, z, dz);
            double ym = y + 0.5 * dy;
            // The reference face lies at the board's mid-thickness.
            panel.SetFaceRef(new List<Point> { new Point(x, ym, z), new Point(x + dx, ym, z), new Point(x + dx, ym, z + dz), new Point(x, ym, z + dz) });
        }

        #endregion

        #region Drawing and picking

        /// <summary>
        /// Readies drawing: the box buffers used by the distance sort, and the drawing state of the children.
        /// </summary>
        public void InitializeDrawingData()
        {
            for (int i = 0; i < _Box.Length; i++)
                _Box[i] = new Point();
            GlobalCoords = _GlobalCoords;
        }

        /// <summary>Squared distance to the camera, for the painter's sort.</summary>
        public void CalcDist(Point cameraPosition)
        {
            SetReferencePoint(cameraPosition);
        }

        /// <summary>Far to near.</summary>
        public static int CompareByDistance(WallAssembly a, WallAssembly b)
        {
            return CompareFarToNear(a, b);
        }

        private IEnumerable<Frame> _Children()
        {
            return _Walls.Cast<Frame>().Concat(Studs).Concat(FreeStuds).Concat(Openings).Concat(_Panels);
        }

        public override bool GlobalCoords
        {
            get { return _GlobalCoords; }
            set
            {
                _GlobalCoords = value;
                foreach (Frame child in _Children())
                    child.GlobalCoords = value;
            }
        }

        public override double AlphaCoeff
        {
            get { return _AlphaCoeff; }
            set
            {
                _AlphaCoeff = value;
                foreach (Frame child in _Children())
                    child.AlphaCoeff = value;
            }
        }

        public override double Modulate
        {
            get { return _Modulate; }
            set
            {
                _Modulate = value;
                foreach (Frame child in _Children())
                    child.Modulate = value;
            }
        }

        public override System.Drawing.Color ModulateColor
        {
            get { return _ModulateColor; }
            set
            {
                _ModulateColor = value;
                foreach (Frame child in _Children())
                    child.ModulateColor = value;
            }
        }

        /// <summary>
        /// Draws the wall, the studs (highlighted ones brighter), the openings and the sheathing. In global
        /// coordinates the renderer maps the local faces through the orientation into its Y-up space.
        /// </summary>
        public override bool Draw(Renderer vwr)
        {
            Matrix4 previous = vwr.ObjectTransform;
            Matrix4 view = null;
            if (_GlobalCoords)
            {
                Matrix4 m = _Orientation;
                view = new Matrix4();
                // The orientation rows are reordered X, Z, Y so that local Z up maps to the
                // renderer's Y up. The translation is carried along with each row.
                view.Set(m.GetM(0), m.GetM(1), m.GetM(2), m.GetM(3), m.GetM(8), m.GetM(9), m.GetM(10), m.GetM(11),
                         m.GetM(4), m.GetM(5), m.GetM(6), m.GetM(7), 0.0, 0.0, 0.0, 1.0);
            }
            // The transform is null in local coordinates; the previous one is restored after
            // drawing.
            vwr.ObjectTransform = view;
            foreach (Wall wall in _Walls)
                wall.Draw(vwr);
            foreach (Stud stud in Studs.Concat(FreeStuds))
            {
                // The value stays on the stud until the next draw.
                stud.Modulate = stud.IsHighlighted ? _Modulate + 0.4 : _Modulate;
                stud.Draw(vwr);
            }
            foreach (Opening o in Openings)
                o.Draw(vwr);
            foreach (WallPanel panel in _Panels)
                panel.Draw(vwr);
            vwr.ObjectTransform = previous;
            return true;
        }

        /// <summary>The nearest stud hit by the ray, or null.</summary>
        public Stud TestRayOnStuds(Point rayOrigin, Point rayDir)
        {
            return _nearest(Studs.Concat(FreeStuds), rayOrigin, rayDir);
        }

        /// <summary>The nearest opening hit by the ray, or null.</summary>
        public Opening TestRayOnOpenings(Point rayOrigin, Point rayDir)
        {
            return _nearest(Openings, rayOrigin, rayDir);
        }

        private static T _nearest<T>(IEnumerable<T> items, Point rayOrigin, Point rayDir) where T : Frame
        {
            T best = null;
            double min = 1e+10;
            Point hit = new Point();
            foreach (T item in items)
            {
                double d = item.TestRay(rayOrigin, rayDir, hit);
                // Only distances under 1e10 count, and on a tie the earlier item stays. The hit
                // buffer is reused and its contents discarded.
                if (d < min)
                {
                    min = d;
                    best = item;
                }
            }
            return best;
        }

        public override void Dispose()
        {
            Studs.Clear();
            FreeStuds.Clear();
            Openings.Clear();
            _Walls.Clear();
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Copies the user-editable settings of a freshly loaded assembly (geometry stays).
        /// </summary>
        public void ReLoad(WallAssembly loaded)
        {
            // Only settings are copied here; Studs and the boards stay as they were until Generate
            // runs.
            IsReadOnly = loaded.IsReadOnly;
            LeftSection = new Section(loaded.LeftSection);
            RightSection = new Section(loaded.RightSection);
            IntSection = new Section(loaded.IntSection);
            TopSection = CopyPair(loaded.TopSection);
            BottomSection = CopyPair(loaded.BottomSection);
            LeftMaterial = new Material(loaded.LeftMaterial);
            RightMaterial = new Material(loaded.RightMaterial);
            IntMaterial = new Material(loaded.IntMaterial);
            TopMaterial1 = new Material(loaded.TopMaterial1);
            TopMaterial2 = new Material(loaded.TopMaterial2);
            BottomMaterial1 = new Material(loaded.BottomMaterial1);
            BottomMaterial2 = new Material(loaded.BottomMaterial2);
            LeftOffset = loaded.LeftOffset;
            RightOffset = loaded.RightOffset;
            TopOffset = loaded.TopOffset;
            BottomOffset = loaded.BottomOffset;
            TopConfigurationIdx = loaded.TopConfigurationIdx;
            BottomConfigurationIdx = loaded.BottomConfigurationIdx;
            PanelLength = loaded.PanelLength;
            PanelOffset = loaded.PanelOffset;
            PanelHeight = loaded.PanelHeight;
            NumIntStuds = loaded.NumIntStuds;
            UserDefinedCripples = loaded.UserDefinedCripples;
            NumCripplesOver = loaded.NumCripplesOver;
            NumCripplesBeneath = loaded.NumCripplesBeneath;
            IntHStudsExist = loaded.IntHStudsExist;
            // Connections are copied onto the existing ones by position. Extra loaded ones are
            // ignored, so the junction count stays that of this geometry.
            _copyConnections(loaded.LRConnections, LRConnections, false);
            _copyConnections(loaded.TXConnections, TXConnections, false);
            // Free studs are rebuilt on this orientation, keeping their local Position and
            // Dimension.
            FreeStuds.Clear();
            foreach (Stud s in loaded.FreeStuds)
            {
                Stud stud = new Stud(_Orientation) { Type = s.Type, From = s.From, Section = new Section(s.Section), Material = new Material(s.Material) };
                stud.Position.Set(s.Position);
                stud.Dimension.Set(s.Dimension);
                stud.SetFaceRef(s.FaceRef);
                stud.SetLocalStartMidPoint(s.GetLocalStartMidPoint());
                stud.SetLocalEndMidPoint(s.GetLocalEndMidPoint());
                stud.GlobalCoords = _GlobalCoords;
                FreeStuds.Add(stud);
            }
        }

        /// <summary>
        /// Copies the settings (Index, Section, Material) of the connections onto the ones at the same place;
        /// the extra ones are appended when the target list can grow.
        /// </summary>
        private static void _copyConnections(IList<Connection> from, IList<Connection> to, bool append)
        {
            for (int i = 0; i < from.Count; i++)
            {
                if (i < to.Count)
                {
                    // Existing connection objects are kept and only their settings overwritten.
                    // Appended ones are the source objects themselves.
                    to[i].Index = from[i].Index;
                    to[i].Section = new Section(from[i].Section);
                    to[i].Material = new Material(from[i].Material);
                }
                else if (append)
                    to.Add(from[i]);
            }
        }

        protected override List<string> GetMembersStringList(long Version)
        {
            // These names must match the cases in LoadSpecialMember, SaveSpecialMember and
            // _member.
            return new List<string> { "Id", "Name", "IsReadOnly", "LeftSection", "RightSection", "IntSection",
                "LeftMaterial", "RightMaterial", "IntMaterial", "LeftOffset", "RightOffset",
                "TopSection", "BottomSection", "TopConfigurationIdx", "BottomConfigurationIdx",
                "TopMaterial1", "TopMaterial2", "BottomMaterial1", "BottomMaterial2", "TopOffset", "BottomOffset",
                "PanelLength", "PanelOffset", "PanelHeight", "NumIntStuds", "UserDefinedCripples",
                "NumCripplesOver", "NumCripplesBeneath", "IntHStudsExist", "LRConnections", "TXConnections", "FreeStuds" };
        }

        protected override bool LoadSpecialMember(string member, ref BinaryReader Data, long Version)
        {
            if (member == "LRConnections" || member == "TXConnections")
            {
                List<Connection> loaded = new List<Connection>();
                // The list is an Int32 count followed by that many records, as SaveSpecialMember
                // writes it. A count of 0 or below reads nothing.
                for (int i = Data.ReadInt32(); i > 0; i--)
                {
                    Connection c = new Connection();
                    // A failed record aborts the load. For connections the partly read list is
                    // discarded; for free studs the records already read stay in FreeStuds.
                    if (!c.OnLoad(ref Data, Version))
                        return false;
                    loaded.Add(c);
                }
                // LR keeps its two slots, while loaded TX junctions are appended past any existing
                // ones.
                if (member == "LRConnections")
                    _copyConnections(loaded, LRConnections, false);
                else
                    _copyConnections(loaded, TXConnections, true);
                return true;
            }
            if (member == "FreeStuds")
            {
                FreeStuds.Clear();
                for (int i = Data.ReadInt32(); i > 0; i--)
                {
                    Stud stud = new Stud(_Orientation);
                    if (!stud.OnLoad(ref Data, Version))
                        return false;
                    FreeStuds.Add(stud);
                }
                return true;
            }
            // The live member is filled in place; an unknown name fails the load.
            SerializableObject item = _member(member);
            return item != null && item.OnLoad(ref Data, Version);
        }

        protected override bool SaveSpecialMember(string member, ref BinaryWriter Data, long Version)
        {
            IList<SerializableObject> list = null;
            if (member == "LRConnections" || member == "TXConnections")
                list = (member == "LRConnections" ? (IEnumerable<Connection>)LRConnections : TXConnections).ToArray<SerializableObject>();
            else if (member == "FreeStuds")
                list = FreeStuds.ToArray<SerializableObject>();
            else
            {
                SerializableObject item = _member(member);
                return item != null && item.OnSave(ref Data, Version);
            }
            // BinaryWriter writes the count as a 4-byte Int32, which LoadSpecialMember reads back.
            Data.Write(list.Count);
            foreach (SerializableObject item in list)
            {
                if (!item.OnSave(ref Data, Version))
                    return false;
            }
            return true;
        }

        private SerializableObject _member(string member)
        {
            switch (member)
            {
                case "LeftSection": return LeftSection;
                case "RightSection": return RightSection;
                case "IntSection": return IntSection;
                case "TopSection": return TopSection;
                case "BottomSection": return BottomSection;
                case "LeftMaterial": return LeftMaterial;
                case "RightMaterial": return RightMaterial;
                case "IntMaterial": return IntMaterial;
                case "TopMaterial1": return TopMaterial1;
                case "TopMaterial2": return TopMaterial2;
                case "BottomMaterial1": return BottomMaterial1;
                case "BottomMaterial2": return BottomMaterial2;
            }
            return null;
        }

        #endregion
    }
}
