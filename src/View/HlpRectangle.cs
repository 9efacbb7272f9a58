/*
 * Models an editable rectangle in a plane, drawn as a translucent frame that can be resized by a
 * vertex or an edge, or moved as a whole. Start and End are opposite corners, and Orientation,
 * when set, maps the drawn points into place. A drag runs in order: AttachElement takes the
 * pointer position and picks the part under it, Move or MoveTo shift the sides of Start and End
 * that belong to that part, Draw outlines the frame and highlights the picked part, and
 * ResetAttachElement ends the drag. Corners, Size and the private points are scratch buffers
 * shared by these methods.
 */
namespace REX.ATimberFraming.View
{
	using System.Drawing;
	using REX.ATimberFraming.Model;
	using Point = REX.ATimberFraming.Model.Point;

	/// <summary>
	/// Draws a dragable rectangle.
	/// </summary>
	
	public class HlpRectangle : HlpObject
	{
		/// <summary>
		/// The order matters: AttachElement casts corner index i to the first four values and edge
		/// index i+4 to the next four, so reordering breaks hit testing.
		/// </summary>
		protected enum MoveType { VertexNorthWest, VertexNorthEast, VertexSouthEast, VertexSouthWest, EdgeNorth, EdgeEast, EdgeSouth, EdgeWest, Whole, None }
		protected MoveType _MoveType = MoveType.None;
		/// <summary>
		/// Serves as both the pick tolerance in AttachElement and the half-size of the handle marks
		/// in Draw, so a vertex handle is 0.15 across.
		/// </summary>
		const double HANDLE_SIZE = 0.075;
		/// <summary>
		/// Optional; when null, TransformPoints leaves the corners in plane coordinates.
		/// </summary>
		public Matrix4 Orientation;
		public Point Start = new Point();
		public Point End = new Point();
		protected Point Size = new Point();
		/// <summary>
		/// Four-point scratch buffer overwritten by both Draw and AttachElement; its contents mean
		/// something only during a call.
		/// </summary>
		protected Point[] Corners = new Point[4];
		protected Pen _Pen = new Pen(Color.FromArgb(128,0,0,0));
		
		/// <summary>
		/// Fill colours are derived from this colour with alpha 64, so the alpha of the colour
		/// given here affects only the outline.
		/// </summary>
		public Color FrameColor { set { _Pen.Color = value; } }

		public HlpRectangle ()
		{
			for (int i=0; i<4; i++)
			{
				Corners[i] = new Point();
			}
		} // HlpRectangle ()

		/// <summary>
		/// Transforms all four Corners in place. Y and Z are exchanged before the matrix is applied
		/// and exchanged back afterwards, so the matrix works on points with those two axes
		/// swapped. It must run after the corners are filled and before they are drawn.
		/// </summary>
		protected void TransformPoints()
		{
			if (Orientation != null)
			{
				for (int i=0; i<4; i++)
				{
					Corners[i].SwapYZ();
					Orientation.Transform(Corners[i]);
					Corners[i].SwapYZ();
				}
			}
		} // TransformPoints()

		/// <summary>
		/// Reused across calls instead of allocated each time: sp and ep hold Draw's sorted copy,
		/// tmp holds MoveTo's offset, and AttachP holds the last grab or drag point.
		/// </summary>
		private Point sp = new Point();
		private Point ep = new Point();
		private Point tmp = new Point();
		private Point AttachP = new Point();
		
		public override bool Draw (Renderer vwr)
		{
			// Draw sorts copies, so Start and End themselves stay unsorted; only AttachElement
			// reorders them.
			this.sp.Set(Start);
			this.ep.Set(End);

			// Makes sp the low-X, low-Y corner; Z is not sorted.
			if (this.sp.Y > this.ep.Y)
			{
				double tmp = this.sp.Y;
				this.sp.Y = this.ep.Y;
				this.ep.Y = tmp;
			}

			if (this.sp.X > this.ep.X)
			{
				double tmp = this.sp.X;
				this.sp.X = this.ep.X;
				this.ep.X = tmp;
			}

			Size.Set(this.sp, this.ep);

			Corners[0].Set(this.sp);
			Corners[1].Set(this.sp.X+Size.X, this.sp.Y  , this.sp.Z+Size.Z);
			Corners[2].Set(this.sp.X+Size.X, this.sp.Y+Size.Y, this.sp.Z+Size.Z);
			Corners[3].Set(this.sp.X  , this.sp.Y+Size.Y, this.sp.Z);
			
			TransformPoints();
			
			// The frame is drawn first; then at most one of the blocks below adds a fill-only
			// highlight (null pen), chosen by _MoveType.
			vwr.DrawPoly(_Pen, Color.FromArgb(64,_Pen.Color), Corners, false);
			
			// Vertex handle: a square 2*HANDLE_SIZE wide centred on the corner; for sp=(0,0,0) it
			// spans (-0.075,-0.075) to (0.075,0.075).
			if (_MoveType == MoveType.VertexSouthWest)
			{
				Corners[0].Set(this.sp);
				Corners[1].Set(Corners[0]);
				Corners[2].Set(Corners[0]);
				Corners[3].Set(Corners[0]);
				Corners[0].Add(-HANDLE_SIZE, -HANDLE_SIZE, 0);
				Corners[1].Add(-HANDLE_SIZE,  HANDLE_SIZE, 0);
				Corners[2].Add( HANDLE_SIZE,  HANDLE_SIZE, 0);
				Corners[3].Add( HANDLE_SIZE, -HANDLE_SIZE, 0);
			
				TransformPoints();
			
				vwr.DrawPoly(null, Color.FromArgb(64,_Pen.Color), Corners, false);
			}

			if (_MoveType == MoveType.VertexNorthWest)
			{
				Corners[0].Set(this.sp.X, this.ep.Y, this.sp.Z);
				Corners[1].Set(Corners[0]);
				Corners[2].Set(Corners[0]);
				Corners[3].Set(Corners[0]);
				Corners[0].Add(-HANDLE_SIZE, -HANDLE_SIZE, 0);
				Corners[1].Add(-HANDLE_SIZE,  HANDLE_SIZE, 0);
				Corners[2].Add( HANDLE_SIZE,  HANDLE_SIZE, 0);
				Corners[3].Add( HANDLE_SIZE, -HANDLE_SIZE, 0);
			
				TransformPoints();
			
				vwr.DrawPoly(null, Color.FromArgb(64,_Pen.Color), Corners, false);
			}
			
			if (_MoveType == MoveType.VertexNorthEast)
			{
				Corners[0].Set(this.ep.X, this.ep.Y, this.ep.Z);
				Corners[1].Set(Corners[0]);
				Corners[2].Set(Corners[0]);
				Corners[3].Set(Corners[0]);
				Corners[0].Add(-HANDLE_SIZE, -HANDLE_SIZE, 0);
				Corners[1].Add(-HANDLE_SIZE,  HANDLE_SIZE, 0);
				Corners[2].Add( HANDLE_SIZE,  HANDLE_SIZE, 0);
				Corners[3].Add( HANDLE_SIZE, -HANDLE_SIZE, 0);
			
				TransformPoints();
			
				vwr.DrawPoly(null, Color.FromArgb(64,_Pen.Color), Corners, false);
			}
			
			if (_MoveType == MoveType.VertexSouthEast)
			{
				Corners[0].Set(this.ep.X, this.sp.Y, this.ep.Z);
				Corners[1].Set(Corners[0]);
				Corners[2].Set(Corners[0]);
				Corners[3].Set(Corners[0]);
				Corners[0].Add(-HANDLE_SIZE, -HANDLE_SIZE, 0);
				Corners[1].Add(-HANDLE_SIZE,  HANDLE_SIZE, 0);
				Corners[2].Add( HANDLE_SIZE,  HANDLE_SIZE, 0);
				Corners[3].Add( HANDLE_SIZE, -HANDLE_SIZE, 0);
			
				TransformPoints();
			
				vwr.DrawPoly(null, Color.FromArgb(64,_Pen.Color), Corners, false);
			}
			
			// Edge handle: a strip 2*HANDLE_SIZE wide along the edge, shortened by HANDLE_SIZE at
			// each end so it stays clear of the vertex squares.
			if (_MoveType == MoveType.EdgeNorth)
			{
				Corners[0].Set(this.sp.X + HANDLE_SIZE, this.ep.Y - HANDLE_SIZE, this.sp.Z);
				Corners[1].Set(this.sp.X + HANDLE_SIZE, this.ep.Y + HANDLE_SIZE, this.sp.Z);
				Corners[2].Set(this.ep.X - HANDLE_SIZE, this.ep.Y + HANDLE_SIZE, this.ep.Z);
				Corners[3].Set(this.ep.X - HANDLE_SIZE, this.ep.Y - HANDLE_SIZE, this.ep.Z);
			
				TransformPoints();
			
				vwr.DrawPoly(null, Color.FromArgb(64,_Pen.Color), Corners, false);
			}
			if (_MoveType == MoveType.EdgeEast)
			{
				Corners[0].Set(this.ep.X - HANDLE_SIZE, this.sp.Y + HANDLE_SIZE, this.ep.Z);
				Corners[1].Set(this.ep.X - HANDLE_SIZE, this.ep.Y - HANDLE_SIZE, this.ep.Z);
				Corners[2].Set(this.ep.X + HANDLE_SIZE, this.ep.Y - HANDLE_SIZE, this.ep.Z);
				Corners[3].Set(this.ep.X + HANDLE_SIZE, this.sp.Y + HANDLE_SIZE, this.ep.Z);
			
				TransformPoints();
			
				vwr.DrawPoly(null, Color.FromArgb(64,_Pen.Color), Corners, false);
			}
			if (_MoveType == MoveType.EdgeSouth)
			{
				Corners[0].Set(this.sp.X + HANDLE_SIZE, this.sp.Y - HANDLE_SIZE, this.sp.Z);
				Corners[1].Set(this.sp.X + HANDLE_SIZE, this.sp.Y + HANDLE_SIZE, this.sp.Z);
				Corners[2].Set(this.ep.X - HANDLE_SIZE, this.sp.Y + HANDLE_SIZE, this.ep.Z);
				Corners[3].Set(this.ep.X - HANDLE_SIZE, this.sp.Y - HANDLE_SIZE, this.ep.Z);
			
				TransformPoints();
			
				vwr.DrawPoly(null, Color.FromArgb(64,_Pen.Color), Corners, false);
			}
			if (_MoveType == MoveType.EdgeWest)
			{
				Corners[0].Set(this.sp.X - HANDLE_SIZE, this.sp.Y + HANDLE_SIZE, this.sp.Z);
				Corners[1].Set(this.sp.X - HANDLE_SIZE, this.ep.Y - HANDLE_SIZE, this.sp.Z);
				Corners[2].Set(this.sp.X + HANDLE_SIZE, this.ep.Y - HANDLE_SIZE, this.sp.Z);
				Corners[3].Set(this.sp.X + HANDLE_SIZE, this.sp.Y + HANDLE_SIZE, this.sp.Z);
			
				TransformPoints();
			
				vwr.DrawPoly(null, Color.FromArgb(64,_Pen.Color), Corners, false);
			}
			
			// Whole: the interior inset by HANDLE_SIZE on each side; for sp=(0,0) and ep=(1,0.5)
			// it spans (0.075,0.075) to (0.925,0.425).
			if (_MoveType == MoveType.Whole)
			{
				Size.Set(this.sp, this.ep);
				Size.Sub(HANDLE_SIZE*2, HANDLE_SIZE*2, 0);

				Corners[0].Set(this.sp);
				Corners[0].Add(HANDLE_SIZE, HANDLE_SIZE, 0);
				Corners[1].Set(Corners[0].X + Size.X, Corners[0].Y  , Corners[0].Z+Size.Z);
				Corners[2].Set(Corners[0].X + Size.X, Corners[0].Y+Size.Y, Corners[0].Z+Size.Z);
				Corners[3].Set(Corners[0].X  , Corners[0].Y+Size.Y, Corners[0].Z);
			
				TransformPoints();
			
				vwr.DrawPoly(null, Color.FromArgb(64,_Pen.Color), Corners, false);
			}
			return true;
		} // Draw()

		public override bool IsValid
		{
			// Returns false only when all three coordinates coincide; a rectangle with zero width
			// but non-zero height still counts as valid.
			get { return !((End.X == Start.X) && (End.Y == Start.Y) && (End.Z == Start.Z)); }
		} // IsValid

		/// <summary>
		/// Stays true from an AttachElement that hits a part until ResetAttachElement, or until a
		/// later AttachElement that hits nothing.
		/// </summary>
		public bool IsAttachedElement { get { return (_MoveType != MoveType.None); } }

		public void ResetAttachElement()
		{
			_MoveType = MoveType.None;
		} // ResetAttachElement()
		
		public void AttachElement(Point testPoint)
		{
			// Stores the grab point, because MoveTo in Whole mode measures its offsets from it.
			AttachP.Set(testPoint);
			
			_MoveType = MoveType.None;

			// Sorts Start and End in place so that Start is south-west and End is north-east; Move
			// and MoveTo rely on this, for example EdgeNorth moves End.Y.
			if (Start.X > End.X)
			{
				double tmp = Start.X;
				Start.X = End.X;
				End.X = tmp;
			}

			if (Start.Y > End.Y)
			{
				double tmp = Start.Y;
				Start.Y = End.Y;
				End.Y = tmp;
			}

			// The best distance starts at HANDLE_SIZE, so only parts strictly closer than that can
			// be picked; if none is closer, the result stays None.
			double dist = HANDLE_SIZE;
			double test = 0;
			Size.Set(Start, End);

			// Corners are listed NW, NE, SE, SW, matching the first four MoveType values.
			Corners[0].Set(Start.X, Start.Y + Size.Y, Start.Z);
			Corners[1].Set(Start.X + Size.X, Start.Y + Size.Y, Start.Z + Size.Z);
			Corners[2].Set(Start.X + Size.X, Start.Y, Start.Z + Size.Z);
			Corners[3].Set(Start);
			
			for (int i=0; i<4; i++)
			{
				test = Point.Dist(testPoint, Corners[i]);
				if (test < dist)
				{
					dist = test;
					_MoveType = (MoveType)i;
				}
			}

			// Edge i runs from corner i to corner i+1, wrapping from 3 back to 0, giving north,
			// east, south and west; an edge wins only if it is closer than the best vertex so far.
			for (int i=0; i<4; i++)
			{
				test = Point.PointLineDistX(Corners[i], Corners[(i+1)%4], testPoint, HANDLE_SIZE);
				if (test < dist)
				{
					dist = test;
					_MoveType = (MoveType)(i+4);
				}
			}
			
			// The interior test overrides any vertex or edge choice. For Start (0,0) and End
			// (1,1), a test point at (0.5,0.5) lies strictly inside 0.075..0.925 on both axes, so
			// the result is Whole. A Z inset is computed, but only X and Y are tested.
			Size.Set(Start, End);
			Size.Sub(HANDLE_SIZE*2, HANDLE_SIZE*2, HANDLE_SIZE*2);

			Corners[0].Set(Start);
			Corners[0].Add(HANDLE_SIZE, HANDLE_SIZE, HANDLE_SIZE);
			Corners[2].Set(Corners[0].X + Size.X, Corners[0].Y + Size.Y, Corners[0].Z + Size.Z);

			if ((Corners[0].X < testPoint.X) && (testPoint.X < Corners[2].X) && (Corners[0].Y < testPoint.Y) && (testPoint.Y < Corners[2].Y))
			{
				_MoveType = MoveType.Whole;
			}
		} // AttachElement()

		/// <summary>
		/// Relative move that adds delta only to the coordinates owned by the picked part; with
		/// None no case matches and nothing changes. A drag past the opposite side can leave Start
		/// beyond End, which Draw's sorting and the next AttachElement absorb.
		/// </summary>
		public void Move(Point delta)
		{
			switch (_MoveType)
			{
				case MoveType.VertexNorthEast:
					End.X += delta.X;
					End.Y += delta.Y;
					break;
				case MoveType.VertexNorthWest:
					Start.X += delta.X;
					End.Y += delta.Y;
					break;
				case MoveType.VertexSouthEast:
					End.X += delta.X;
					Start.Y += delta.Y;
					break;
				case MoveType.VertexSouthWest:
					Start.X += delta.X;
					Start.Y += delta.Y;
					break;
				case MoveType.EdgeNorth:
					End.Y += delta.Y;
					break;
				case MoveType.EdgeEast:
					End.X += delta.X;
					break;
				case MoveType.EdgeSouth:
					Start.Y += delta.Y;
					break;
				case MoveType.EdgeWest:
					Start.X += delta.X;
					break;
				case MoveType.Whole:
					Start.Add(delta);
					End.Add(delta);
					break;
			}
		} // Move()

		/// <summary>
		/// Absolute move that sets the picked sides to pos. In Whole mode it shifts both corners by
		/// pos minus AttachP and then sets AttachP to pos, so each call moves only by the step
		/// since the last one. For example, AttachP=(0.5,0.5) and pos=(0.7,0.5) shift the rectangle
		/// by (0.2,0).
		/// </summary>
		public void MoveTo(Point pos)
		{
			switch (_MoveType)
			{
				case MoveType.VertexNorthEast:
					End.X = pos.X;
					End.Y = pos.Y;
					break;
				case MoveType.VertexNorthWest:
					Start.X = pos.X;
					End.Y = pos.Y;
					break;
				case MoveType.VertexSouthEast:
					End.X = pos.X;
					Start.Y = pos.Y;
					break;
				case MoveType.VertexSouthWest:
					Start.X = pos.X;
					Start.Y = pos.Y;
					break;
				case MoveType.EdgeNorth:
					End.Y = pos.Y;
					break;
				case MoveType.EdgeEast:
					End.X = pos.X;
					break;
				case MoveType.EdgeSouth:
					Start.Y = pos.Y;
					break;
				case MoveType.EdgeWest:
					Start.X = pos.X;
					break;
				case MoveType.Whole:
					tmp.Set(pos);
					tmp.Sub(AttachP);
					AttachP.Add(tmp);
					Start.Add(tmp);
					End.Add(tmp);
					break;
			}
		} // MoveTo()
	} // class HlpRectangle
} // namespace REX.ATimberFraming.View
