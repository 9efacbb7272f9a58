/*
 * Models one timber member drawn as a four-corner outline. BuildGeometry derives the corners,
 * Position and Dimension from a start and end mid-point in the X-Z plane and the section's Height,
 * and it stores copies of the section and material. OnSave writes the type, the X and Z of both
 * mid-points, and then the section and material. OnLoad reads them back in that order and rebuilds
 * the geometry, so the two methods must stay in step. Draw passes Section.Height as the thickness
 * for column types and Section.Width for all others.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using REX.ATimberFraming.View;


namespace REX.ATimberFraming.Model
{
	/// <summary>
	/// Represents Stud in Timber Framing
	/// </summary>	
	public class Stud : Frame
	{
		#region Fields

		public StudFrom From;  // slots, intermediate and endpoints are generated from slot allocator, groups and endpoints	
		private StudType m_Type;
		private Section m_Section;
		private Material m_Material;
		private bool m_IsIntermediate;
		private bool m_IsHighlighted;
		
		// private utility color
		private Color m_StudLeftPaperColor = Color.FromArgb(100, 100, 50); 
		private Color m_StudRightPaperColor = Color.FromArgb(180, 140, 90);
		private Color m_StudIntermPaperColor = Color.FromArgb(220, 165, 90);
		private Color m_StudIntermSidePaperColor = Color.FromArgb(250, 195, 120);     
		
		/// <summary>
		/// One pen for every Stud; Draw resets its color on each call before handing it to the
		/// renderer.
		/// </summary>
		private static Pen m_StudPen = new Pen(Color.FromArgb(0, 0, 0));
        /// <summary>
        /// Cleared by the GlobalCoords and AlphaCoeff setters whenever their value actually
        /// changes; it is null-checked there because it may not be set.
        /// </summary>
        private HlpMesh _hlpMesh;

        protected Point _ViewerPos = new Point();    // Position
        protected Point _ViewerDim = new Point();    // Dimensions


		#endregion
		#region Constructors

		public Stud(Matrix4 orientation)
		{
			Type = StudType.None;
			IsIntermediate = false;
			IsHighlighted = false;
			Section = new Section();
			Material = new Material();
			// Fills the eight entries of the inherited _Box array so that none of them is null.
			for (int i = 0; i < 8; i++)
				_Box[i] = new Point();
			_Orientation = orientation;
		}


		#endregion
		#region Access Methods
		public StudType Type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}
		
		public static int AllVerticalStudMask
		{
			get { return 3669558; }
		}

        public static int WallVerticalStudMask
        {
            get { return 3341878; }
        }

        /// <summary>
        /// A single StudType value used as a Filter mask keeps only studs whose type bits all lie
        /// within that value.
        /// </summary>
        public static int CripleOverOpeningMask
        {
            get { return (int)StudType.IntermediateOpeningTop; }
        }

        public static int CripleBeneathOpeningMask
        {
            get { return (int)StudType.IntermediateOpeningBottom; }
        }

        /// <summary>
        /// Subtracts the global start mid-point from the end one and tests the difference: X and Y
        /// near zero with Z not, e.g. (0, 0, 2.4), counts as vertical.
        /// </summary>
        public bool IsVertical
        {
            get {
                Point startMidPnt = GetGlobalStartMidPoint();
                Point endMidPnt = GetGlobalEndMidPoint();
                endMidPnt.Sub(startMidPnt);
                return endMidPnt.IsVertical; }
        }

        /// <summary>
        /// Types outside this list, including StudType.None, are not columns, so Draw uses
        /// Section.Width for them.
        /// </summary>
        public bool IsColumn
        {
            get
            {
                return Type == StudType.Left
                    || Type == StudType.LeftOpeningBottom
                    || Type == StudType.LeftOpeningMiddle
                    || Type == StudType.LeftOpeningTop
                    || Type == StudType.Right
                    || Type == StudType.RightOpeningBottom
                    || Type == StudType.RightOpeningMiddle
                    || Type == StudType.RightOpeningTop
                    || Type == StudType.Main
                    || Type == StudType.MainOpeningTop
                    || Type == StudType.MainOpeningBottom
                    || Type == StudType.Intermediate
                    || Type == StudType.IntermediateOpeningTop
                    || Type == StudType.IntermediateOpeningBottom
                    || Type == StudType.KingStudWindow
                    || Type == StudType.KingStudDoor;
            }
        }

        /// <summary>
        /// A stud can be neither a column nor a beam, for example with StudType.None.
        /// </summary>
        public bool IsBeam
        {
            get
            {
                return Type == StudType.Top
                    || Type == StudType.Bottom
                    || Type == StudType.Horizontal
                    || Type == StudType.TopOpening
                    || Type == StudType.BottomOpening;
            }
        }

		public override bool GlobalCoords		// do we have GlobalCoords actual?
		{
			get { return _GlobalCoords; }
			set {
				if (_GlobalCoords != value) {
                    if (_hlpMesh  != null)
                        _hlpMesh.Clear();

					_GlobalCoords = value;
				}
			}
		}
		
        public Section Section
        {
            get { return m_Section; }
            set { m_Section = value; }
        }

        public Material Material
        {
            get { return m_Material; }
            set { m_Material = value; }
        }
		
		public bool IsIntermediate
		{
			get { return m_IsIntermediate; }
			set { m_IsIntermediate = value; }
		}

		public bool IsHighlighted
		{
			get { return m_IsHighlighted; }
			set { m_IsHighlighted = value; }
		}
		
		public override double AlphaCoeff	// Color Alpha coefficient [0..1]
		{
			get {
				return base.AlphaCoeff;
			}
			set {
				if (value != _AlphaCoeff) {
                    if (_hlpMesh != null)
                        _hlpMesh.Clear();
					base.AlphaCoeff = value;
				}
			}
		}
		
        // Colorize
        public override double Modulate
		{
			get { return base.Modulate; }
			set { _Modulate = value; }
		}

		// Colorize
		public override System.Drawing.Color ModulateColor
    	{
        	get { return base.ModulateColor; }
        	set { 
		        _ModulateColor = value; 
		    }
    	}

		#endregion
		#region Public Methods


		public override bool Draw(Renderer vwr)
		{
			// recalc colors
			Color color = IsIntermediate ? m_StudRightPaperColor : m_StudLeftPaperColor;
			Color borderColor = IsIntermediate ? m_StudIntermSidePaperColor : m_StudIntermPaperColor;
			
			m_StudPen.Color = borderColor;
			Color linecolor = Color.FromArgb(255, 0, 0, 0);
			
			// first apply Modulate
			Renderer.Modulate(color, ModulateColor, ref color);
			Renderer.Modulate(borderColor, ModulateColor, ref borderColor);
			// Uses the pen's current color, which is the unmodulated border color set just above,
			// as the source for linecolor.
			Renderer.Modulate(m_StudPen.Color, ModulateColor, ref linecolor);
			
			Renderer.Add(borderColor, Modulate, ref borderColor);
			Renderer.Add(color, Modulate, ref color);
			Renderer.Add(linecolor, Modulate, ref linecolor);
			
			// next apply AlphaCoeff
			m_StudPen.Color = linecolor;
			// Unlike Panel, alpha here is the full 255 × AlphaCoeff: AlphaCoeff 0.5 gives 127
			// after truncation.
			m_StudPen.Color = Color.FromArgb((int)(255 * _AlphaCoeff), m_StudPen.Color.R, m_StudPen.Color.G, m_StudPen.Color.B);		

			color = Color.FromArgb((int)(255 * _AlphaCoeff), color.R, color.G, color.B);

		    int c = this.FaceRef.Count;
		    List<Point> pos = null;
		    if (_GlobalCoords)
		    {
		        pos = new List<Point>(FaceRef);
		    }
		    else 
		    {
		        // Prepare local coords for drawing
		        _ViewerPos.Set(Position);
		        _ViewerDim.Set(Dimension);

		        // Swap YZ
		        _ViewerPos.SwapYZ();
		        _ViewerDim.SwapYZ();

		        pos = new List<Point>(c);

		        for (int i = 0; i < c; i++)
		        {
		            pos.Add(new Point(FaceRef[i].X, FaceRef[i].Z, FaceRef[i].Y));
		        }
		    }

            // Section.Height already honours IsRotated, so rotating the section swaps which size
            // becomes the drawn thickness.
            vwr.DrawBox(m_StudPen, color, _GlobalCoords, pos, IsColumn ? Section.Height : Section.Width);
			return true;
		}
        /// <summary>
        /// Fill the face-ref.
        /// </summary>
        internal void BuildGeometry(double sMidPntX, double sMidPntZ, 
                                   double eMidPntX, double eMidPntZ, 
                                   Section section, string matName)
	    {
	        // Both mid-points lie on Y = 0 because only their X and Z come in, which matches what
	        // OnSave stores.
	        Point sMidPnt = new Point(sMidPntX, 0, sMidPntZ);
	        Point eMidPnt = new Point(eMidPntX, 0, eMidPntZ);
	    
	        Point MpMe = new Point(eMidPnt);
	        MpMe.Sub(sMidPnt);                            // MpMe = MidPntEnd - MidPntStart
	        double len = MpMe.Length();
	        // Coincident mid-points give len 0, so Normalize multiplies by 1/0 and every corner
	        // comes out NaN.
	        MpMe.Normalize();                                    // setup normalized direction Mp-Me
	    
	        // Turns the direction a quarter turn within X-Z and scales it to half the section
	        // height: from (0,0,0) to (2,0,0) with Height 0.12 this gives (0, 0, 0.06).
	        Point NormOrientMpMe = new Point(-MpMe.Z, 0, MpMe.X);  // Norm for Mp-Me (horizontal)
	        NormOrientMpMe.Mul(0.5 * section.Height);
	        FaceRef.Clear();
	        // Corner 4 global coords
	        Point P = new Point(sMidPnt);
	        // The corners run start minus offset, start plus, end plus, end minus, walking round
	        // the rectangle; the example gives (0,0,-0.06), (0,0,0.06), (2,0,0.06), (2,0,-0.06).
	        P.Sub(NormOrientMpMe);
	        FaceRef.Add(P);
	        P = new Point(sMidPnt);
	        P.Add(NormOrientMpMe);
            FaceRef.Add(P);
	        P = new Point(eMidPnt);
	        P.Add(NormOrientMpMe);
            FaceRef.Add(P);
	        P = new Point(eMidPnt);
	        P.Sub(NormOrientMpMe);
            FaceRef.Add(P);
	        // set section
	
	        Section = new Section(section);
	        Material = new Material(matName);
	        // Position is the first corner, which is the start mid-point minus the offset.
	        Position.Set(FaceRef[0]);
	        
	        MpMe.Mul(len);                                               //  Mp-Me ~ len(Mp,Me) Used for Dimension fill
	        NormOrientMpMe.Mul(2);                                       //  NormOrientMpMe ~ 2.0 * section.Height Used for Dimension fill
	        // Adds the scaled direction and the doubled offset per axis: the example gives (2,
	        // Width, 0.12), and for a slanted member both parts mix into X and Z.
	        Dimension.Set(NormOrientMpMe.X + MpMe.X,
	                      section.Width,
	                      MpMe.Z + NormOrientMpMe.Z);
	
	
	        // update real start/end mid-points
	        P = new Point(sMidPnt); 
	        // OnSave writes _StartMidPoint and _EndMidPoint, so these mid-points are what a later
	        // load rebuilds from.
	        SetLocalStartMidPoint(P);
            P = new Point(eMidPnt);
	        SetLocalEndMidPoint(P);
	    }
	
    	#endregion
		#region Serialization

		// local coords
		public override bool OnLoad(ref System.IO.BinaryReader Data, long Version)
		{
			Type = (StudType)Data.ReadInt32();
		
			double sMidPntX = Data.ReadDouble();
			double sMidPntZ = Data.ReadDouble();
			double eMidPntX = Data.ReadDouble();
			double eMidPntZ = Data.ReadDouble();

			// A failed nested read returns false before BuildGeometry runs, which leaves Type
			// already replaced and the old geometry in place.
			if (!Section.OnLoad(ref Data, Version))
				return false;

			if (!Material.OnLoad(ref Data, Version))
			    return false;

            // Passes the stud's own Section, which BuildGeometry copies before replacing the
            // field.
            BuildGeometry(sMidPntX, sMidPntZ, eMidPntX, eMidPntZ, Section, Material.Name);
			return true;
		}
		
		public override bool OnSave(ref System.IO.BinaryWriter Data, long Version)
		{
			// Field order must match OnLoad: the Int32 type, four doubles, the section, then the
			// material.
			Data.Write((Int32)Type);
			
			Data.Write(_StartMidPoint.X);
			Data.Write(_StartMidPoint.Z);
			Data.Write(_EndMidPoint.X);
			Data.Write(_EndMidPoint.Z);
			if (!Section.OnSave(ref Data, Version))
				return false;

            if (!Material.OnSave(ref Data, Version))
                return false;

			return true;
		}

		#endregion

	}
}
