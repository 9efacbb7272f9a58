#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;

using REX.ATimberFraming.View;

#endregion // Using directives

namespace REX.ATimberFraming.Model
{
	// Class Frame
	public class Frame : SerializableObject, IDisposable
	{
		#region Public Properties
		
		/// <summary>
		/// Gets or sets the value the defines whether this frame should use the miTEK framer.
		/// </summary>
		/// <value><c>true</c> if this frame should use the miTEK framer; <c>false</c> otherwise.</value>
		public bool UseMiTekFramer { get; set; }

		/// <summary>
		/// Gets or sets the value indicating Id.
		/// </summary>
		/// <value>An integer value that represents the piece Id.</value>
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the Name.
		/// </summary>
		/// <value>A string that represents name.</value>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the value indicationg the first reference point.
		/// </summary>
		/// <value>A point that represents the first reference point.</value>
		public Point Position { get; set; }

		/// <summary>
		/// Gets or sets the value indicating the dimensions.
		/// </summary>
		/// <value>A point that represents the dimension.</value>
		public Point Dimension { get; set; }

		/// <summary>
		/// Gets, or protected sets, the face on the reference side.
		/// </summary>
		/// <value>A list of points defining the polygon.</value>
		public List< Point > FaceRef { get; protected set; }

		/// <summary>
		/// Gets, or protected sets, the face on the secondary side.
		/// </summary>
		/// <value>A list of points defining the polygon.</value>
		public List< Point > FaceSec { get; protected set; }

		#endregion // Public Properties

		#region Public Methods

		/// <summary>
		/// Sets the faces (referenc and secondary).
		/// </summary>
		/// <param name="faceRef">The face on the reference side.</param>
		/// <param name="faceSec">The face on the secondary side.</param>
		public void SetFaces( List< Point > faceRef, List< Point > faceSec )
		{
			// The reference face is replaced first, so if faceSec is null it has already changed
			// when the exception is thrown.
			SetFaceRef( faceRef );
			SetFaceSec( faceSec );
		}

		/// <summary>
		/// Sets the face on the reference side.
		/// </summary>
		/// <param name="poly">The list of points.</param>
		public void SetFaceRef( List< Point > poly )
		{
			// Stores a new list, so later edits to the caller's list do not change FaceRef. A null
			// argument throws ArgumentNullException from the List constructor.
			FaceRef = new List< Point >( poly );
		}

		/// <summary>
		/// Sets the face on the secondary side.
		/// </summary>
		/// <param name="poly">The list of points.</param>
		public void SetFaceSec( List< Point > poly )
		{
			FaceSec = new List< Point >( poly );
		}

		/// <summary>
		/// Gets a value indicating whether this instance has face reference.
		/// </summary>
		/// <value>
		///     <c>true</c> if this instance has face reference; otherwise, <c>false</c>.
		/// </value>
		public bool HasFaceRef
		{
			get
			{
				// Fewer than three points cannot form a polygon, so empty, one-point and two-point
				// lists count as no face.
				return ( FaceRef != null ) && ( FaceRef.Count > 2 );
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance has face sec.
		/// </summary>
		/// <value>
		///     <c>true</c> if this instance has face sec; otherwise, <c>false</c>.
		/// </value>
		public bool HasFaceSec
		{
			get
			{
				return ( FaceSec != null ) && ( FaceSec.Count > 2 );
			}
		}

		/// <summary>
		/// Returns the start mid point of the frame in global coordinates.
		/// </summary>
		/// <returns>The start mid point coordinates array.</returns>
		public Point GetGlobalStartMidPoint( )
		{
			// Transform works in place, so the stored midpoint is copied first; transforming
			// _StartMidPoint directly would change it.
			Point p = new Point( _StartMidPoint );
			_Orientation.Transform( p );
			return p;
		}

		/// <summary>
		/// Returns the end mid point of the frame in global coordinates.
		/// </summary>
		/// <returns>The end mid point coordinates array.</returns>
		public Point GetGlobalEndMidPoint( )
		{
			Point p = new Point( _EndMidPoint );
			_Orientation.Transform( p );
			return p ;
		}

		/// <summary>
		/// Returns the start mid point of the frame in local coordinates.
		/// </summary>
		/// <returns>The start mid point coordinates array.</returns>
		public Point GetLocalStartMidPoint( )
		{
			// Returns a copy, so changing the result does not alter the stored midpoint.
			Point p = new Point( _StartMidPoint );
			return p;
		}

		/// <summary>
		/// Returns the end mid point of the frame in local coordinates.
		/// </summary>
		/// <returns>The end mid point coordinates array.</returns>
		public Point GetLocalEndMidPoint( )
		{
			Point p = new Point( _EndMidPoint );
			return p ;
		}

		/// <summary>
		/// Sets the start point in local coordinates.
		/// </summary>
		/// <param name="start">The start.</param>
		public void SetLocalStartMidPoint( Point start )
		{
			// Copies the values into the existing field rather than keeping the caller's Point.
			_StartMidPoint.Set( start );
		}

		/// <summary>
		/// Sets the end point in local coordinates.
		/// </summary>
		/// <param name="end">The end.</param>
		public void SetLocalEndMidPoint( Point end )
		{
			_EndMidPoint.Set( end );
		}

		/// <summary>
		/// Returns the top mid point of the frame in global coordinates.
		/// </summary>
		/// <returns>The top mid point coordinates array.</returns>
		public Point GetTopMidPoint( )
		{
			Point p1 = new Point( Position ), p2 = new Point( Position );
			p2.Add( Dimension );
			// Centred in X and Y at the top Z, Position.Z + Dimension.Z. For example, Position (0,
			// 0, 0) and Dimension (100, 50, 200) give (50, 25, 200) before the orientation is
			// applied.
			Point p = new Point( 0.5 * ( p1.X + p2.X ), 0.5 * ( p1.Y + p2.Y ), p2.Z );
			_Orientation.Transform( p );
			return p;
		}

		/// <summary>
		/// Returns the bottom mid point of the frame in global coordinates.
		/// </summary>
		/// <returns>The bottom mid point coordinates array.</returns>
		public Point GetBottomMidPoint( )
		{
			Point p1 = new Point( Position ), p2 = new Point( Position );
			p2.Add( Dimension );
			// Same as GetTopMidPoint but at the bottom Z, Position.Z.
			Point p = new Point( 0.5 * ( p1.X + p2.X ), 0.5 * ( p1.Y + p2.Y ), p1.Z );
			_Orientation.Transform( p );
			return p;
		}

		/// <summary>
		/// Returns the left mid point of the frame in global coordinates.
		/// </summary>
		/// <returns>The left mid point coordinates array.</returns>
		public Point GetLeftMidPoint( )
		{
			Point p1 = new Point( Position ), p2 = new Point( Position );
			p2.Add( Dimension );
			Point p = new Point( p1.X, 0.5 * ( p1.Y + p2.Y ), p1.Z );
			_Orientation.Transform( p );
			return p;
		}

		/// <summary>
		/// Returns the right mid point of the frame in global coordinates.
		/// </summary>
		/// <returns>The right mid point coordinates array.</returns>
		public Point GetRightMidPoint( )
		{
			Point p1 = new Point( Position ), p2 = new Point( Position );
			p2.Add( Dimension );
			Point p = new Point( p2.X, 0.5 * ( p1.Y + p2.Y ), p2.Z );
			_Orientation.Transform( p );
			return p;
		}

		/// <summary>
		/// Returns the point in global coordinates.
		/// </summary>
		/// <param name="pt">The point to convert.</param>
		/// <returns>The point coordinates array.</returns>
		public Point GetGlobalPoint( Point pt )
		{
			Point p = new Point( pt );
			_Orientation.Transform( p );
			return p;
		}

		/// <summary>
		/// Sets the reference point in global coordinates. (Used to draw the parts far away)
		/// </summary>
		/// <param name="referencePoint">The reference point to the set.</param>
		public void SetReferencePoint( Point referencePoint )
		{
			Point p1 = new Point( Position ), p2 = new Point( Position );
			p2.Add( Dimension );
			_Box[ 0 ].Set( p1.X, p1.Y, p1.Z );
			_Box[ 1 ].Set( p2.X, p1.Y, p1.Z );
			_Box[ 2 ].Set( p2.X, p1.Y, p2.Z );
			_Box[ 3 ].Set( p1.X, p1.Y, p2.Z );
			_Box[ 4 ].Set( p1.X, p2.Y, p1.Z );
			_Box[ 5 ].Set( p2.X, p2.Y, p1.Z );
			_Box[ 6 ].Set( p2.X, p2.Y, p2.Z );
			_Box[ 7 ].Set( p1.X, p2.Y, p2.Z );
			// 1e+10 is the starting minimum, so a frame whose corners and centre all lie more than
			// 1e+5 units away keeps 1e+10. CompareFarToNear reads this value; before this method
			// runs it is 0. tmp and _DistanceVector are shared fields, so calls on one instance
			// must not overlap.
			_SquaredDistance = 1e+10;
			for ( int i = 0; i < 8; i++ )
			{
				if ( _GlobalCoords )
				{
					tmp.Set( _Box[ i ] );
					_Orientation.Transform( tmp );
					_DistanceVector.Set( tmp );
				}
				else
					_DistanceVector.Set( _Box[ i ] );
				// The reference point is compared in Y/Z-swapped order, so each measured point is
				// swapped before the subtraction. Corners are transformed only when GlobalCoords
				// is set.
				_DistanceVector.SwapYZ();
				_DistanceVector.Sub( referencePoint );
				_SquaredDistance = Math.Min( _SquaredDistance, _DistanceVector.DotProd() );
			}
			// The box centre also joins the minimum. It is always taken from transformed corners,
			// whatever GlobalCoords says.
			tmp.Set( p1 );
			_Orientation.Transform( tmp );
			_DistanceVector.Set( tmp );
			tmp.Set( p2 );
			_Orientation.Transform( tmp );
			_DistanceVector.Add( tmp );
			_DistanceVector.Mul( 0.5 );
			_DistanceVector.SwapYZ();
			_DistanceVector.Sub( referencePoint );
			_SquaredDistance = Math.Min( _SquaredDistance, _DistanceVector.DotProd() );
		}

		/// <summary>
		/// Orders by distance to the reference point, farther first.
		/// </summary>
		/// <param name="s1">The S1.</param>
		/// <param name="s2">The S2.</param>
		/// <returns>An integer value that represents the comparison result.</returns>
		public static int CompareFarToNear( Frame s1, Frame s2 )
		{
			// A larger squared distance sorts first, and equal distances return 0. List.Sort does
			// not keep the original order of equal items. Both frames need SetReferencePoint
			// called with the same reference point.
			if ( s1._SquaredDistance < s2._SquaredDistance )
				return 1;
			if ( s1._SquaredDistance > s2._SquaredDistance )
				return -1;
			return 0;
		}

		/// <summary>
		/// Compares the positions.
		/// </summary>
		/// <param name="s1">The S1.</param>
		/// <param name="s2">The S2.</param>
		/// <returns>An integer value that represents the comparison result.</returns>
		public static int PositionComparision( Frame s1, Frame s2 )
		{
			// Only Position.X is compared, so frames with equal X compare equal whatever their Y
			// and Z.
			double x1 = s1.Position.X;
			double x2 = s2.Position.X;
			if ( x1 < x2 )
				return -1;
			if ( x1 > x2 )
				return 1;
			return 0;
		}

		/// <summary>
		/// Draw the frame
		/// </summary>
		/// <param name="renderer">The renderer instance.</param>
		/// <returns>The result.</returns>
		public virtual bool Draw( Renderer renderer )
		{
			return false;
		}

		/// <summary>
		/// Tests whether a point is inside this Frame.
		/// </summary>
		/// <param name="point">The point to test.</param>
		/// <returns><c>true</c> if the point is inside; <c>false</c> otherwise.</returns>
		public virtual bool TestPoint( Point point )
		{
			// Only the X–Z rectangle at Position.Y is tested, in local coordinates: _Orientation,
			// GlobalCoords and point.Z are ignored. For example, Position (0, 10, 0) and Dimension
			// (100, 5, 200) accept X in (0, 100) and Y in (0, 200), edges excluded.
			_Corners[ 0 ].Set( Position );
			_Corners[ 2 ].Set( Position.X + Dimension.X, Position.Y, Position.Z + Dimension.Z );
			_Corners[ 0 ].SwapYZ();
			_Corners[ 2 ].SwapYZ();
			if ( ( ( _Corners[ 0 ].X < point.X ) && ( point.X < _Corners[ 2 ].X ) ) &&
				( ( _Corners[ 0 ].Y < point.Y ) && ( point.Y < _Corners[ 2 ].Y ) ) )
				return true;
			return false;
		}

		/// <summary>
		/// Tests intersection of a ray with the frame.
		/// </summary>
		/// <param name="rayStart">The start point of the ray.</param>
		/// <param name="rayDir">The direction of the ray.</param>
		/// <param name="hitPoint">Receives the hit point.</param>
		/// <returns>The intersection value or <c>1e+10</c> if there is no intersection.</returns>
		public virtual double TestRay( Point rayStart, Point rayDir, Point hitPoint )
		{
			// Both branches test only the rectangle spanned by Dimension.X and Dimension.Z at
			// Position.Y; Dimension.Y plays no part. 1e+10 means no hit.
			if ( !_GlobalCoords )
			{
				_Corners[ 0 ].Set( Position );
				_Corners[ 2 ].Set( Position.X + Dimension.X, Position.Y, Position.Z + Dimension.Z );
				_Corners[ 0 ].SwapYZ();
				_Corners[ 2 ].SwapYZ();
				// Here the face is the plane Z = _Corners[0].Z after the swap, i.e. Position.Y. k
				// solves rayStart.Z + k * rayDir.Z = that Z. For example, start Z 0, direction Z 2
				// and plane Z 10 give k = 5. a == 0 (start on the plane) or b == 0 (parallel ray)
				// counts as a miss.
				double a = ( _Corners[ 0 ].Z - rayStart.Z ), b = rayDir.Z;
				if ( ( a != 0.0 ) && ( b != 0.0 ) )
				{
					double k = a / b;
					hitPoint.Set( rayStart.X + rayDir.X * k, rayStart.Y + rayDir.Y * k, rayStart.Z + rayDir.Z * k );
					// hitPoint is written before the bounds test, so it holds a value even when
					// 1e+10 is returned. Strict comparisons count the edges as outside.
					if ( ( ( _Corners[ 0 ].X < hitPoint.X ) && ( hitPoint.X < _Corners[ 2 ].X ) ) && ( ( _Corners[ 0 ].Y < hitPoint.Y ) && ( hitPoint.Y < _Corners[ 2 ].Y ) ) )
						return k;
					return 1e+10;
				}
				return 1e+10;
			}
			else
			{
				_Corners[ 0 ].Set( Position );
				_Corners[ 2 ].Set( Position.X + Dimension.X, Position.Y, Position.Z + Dimension.Z );
				_Orientation.Transform( _Corners[ 0 ] );
				_Orientation.Transform( _Corners[ 2 ] );
				_Corners[ 0 ].SwapYZ();
				_Corners[ 2 ].SwapYZ();
				// The plane normal comes from row 1 of the orientation (elements 4, 5, 6), swapped
				// into the ray's Y/Z order.
				tmp1.Set( _Orientation.GetM( 4 ), _Orientation.GetM( 5 ), _Orientation.GetM( 6 ) );
				tmp1.SwapYZ();
				// k = nom0 / den0 is the ray parameter where the ray meets the plane through the
				// first corner with normal tmp1. nom0 == 0 (start on the plane) and den0 == 0 (ray
				// parallel) are both reported as a miss.
				double nom0 = ( _Corners[ 0 ].DotProd( tmp1 ) - rayStart.DotProd( tmp1 ) );
				double den0 = rayDir.DotProd( tmp1 );
				if ( ( nom0 != 0.0 ) && ( den0 != 0.0 ) )
				{
					double k = nom0 / den0;
					hitPoint.Set( rayStart.X + rayDir.X * k, rayStart.Y + rayDir.Y * k, rayStart.Z + rayDir.Z * k );
					// hitPoint has been written even if the bounds test below fails. _Corners[1]
					// is built from the first corner and the hit point, both in swapped order. It
					// is swapped back before being dotted with orientation rows 0 and 2.
					_Corners[ 1 ].Set( _Corners[ 0 ], hitPoint );
					_Corners[ 1 ].SwapYZ();
					tmp1.Set( _Orientation.GetM( 0 ), _Orientation.GetM( 1 ), _Orientation.GetM( 2 ) );
					double nom1 = _Corners[ 1 ].DotProd( tmp1 );
					tmp1.Set( _Orientation.GetM( 8 ), _Orientation.GetM( 9 ), _Orientation.GetM( 10 ) );
					double nom2 = _Corners[ 1 ].DotProd( tmp1 );
					// Inside only when both components lie strictly between 0 and Dimension.X or
					// Dimension.Z. A negative Dimension leaves no inside.
					if ( ( ( 0 < nom1 ) && ( nom1 < 0 + Dimension.X ) ) && ( ( 0 < nom2 ) && ( nom2 < 0 + Dimension.Z ) ) )
						return k;
				}
				return 1e+10;
			}
		}

		/// <summary>
		/// Gets the start point in global coordinates.
		/// </summary>
		/// <returns>A Point representing the coordinates.</returns>
		public Point GetStartPoint()
		{
			tmp2.Set( Position );
			_Orientation.Transform( tmp2 );
			// Returns the shared tmp2 buffer, so the next call overwrites the Point a caller
			// already holds. Copy it before calling again if both results are needed.
			return tmp2;
		}

		/// <summary>
		/// Gets the end point in global coordinates.
		/// </summary>
		/// <returns>A Point representing the coordinates.</returns>
		public Point GetEndPoint()
		{
			tmp3.Set( Position );
			tmp3.Add( Dimension );
			_Orientation.Transform( tmp3 );
			// Returns the shared tmp3 buffer, which each call overwrites. It is a different buffer
			// from GetStartPoint's, so one result of each can be held together.
			return tmp3;
		}

		/// <summary>
		/// Converst his instance to a string.
		/// </summary>
		/// <returns>A string representing this instance.</returns>
		public override string ToString()
		{
			// Returns Name as set, which can be null.
			return Name;
		}

		#region IDisposable Members

		/// <summary>
		/// Disposes this instance.
		/// </summary>
		public virtual void Dispose()
		{
		}

		#endregion

		#endregion // Public Methods

		#region Protected Members

		/// <summary>
		/// The modulate.
		/// </summary>
		protected double _Modulate = 0.0;

		/// <summary>
		/// Indicates global coordinates.
		/// </summary>
		protected bool _GlobalCoords = false;

		/// <summary>
		/// The color of the modulate.
		/// </summary>
		protected Color _ModulateColor = Color.FromArgb( 255, 255, 255 );

		/// <summary>
		/// The alpha coeff.
		/// </summary>
		protected double _AlphaCoeff = 1.0;

		/// <summary>
		/// The orientation of the frame.
		/// </summary>
		protected Matrix4 _Orientation = new Matrix4( );

		/// <summary>
		/// The start mid point.
		/// </summary>
		protected Point _StartMidPoint = new Point( );

		/// <summary>
		/// The end mid point.
		/// </summary>
		protected Point _EndMidPoint = new Point( );

		/// <summary>
		/// The squared distance to the reference point.
		/// </summary>
		protected double _SquaredDistance = 0.0;

		/// <summary>
		/// Corner buffers used for hit testing.
		/// </summary>
		private Point[ ] _Corners = { 
			new Point( ), new Point( ), new Point( ), new Point( ) };

		/// <summary>
		/// A box.
		/// </summary>
		protected Point[ ] _Box = {
			new Point( ), new Point( ), new Point( ), new Point( ), new Point( ), new Point( ), new Point( ), new Point( ) };

		/// <summary>
		/// Distance vector.
		/// </summary>
		protected Point _DistanceVector = new Point( );

		/// <summary>
		/// Temporary point buffer.
		/// </summary>
		protected Point tmp = new Point( );

		/// <summary>
		/// Temporary point buffer.
		/// </summary>
		private Point tmp1 = new Point( );

		/// <summary>
		/// Temporary point buffer.
		/// </summary>
		private Point tmp2 = new Point( );

		/// <summary>
		/// Temporary point buffer.
		/// </summary>
		private Point tmp3 = new Point( );

		#endregion // Protected Members

		#region Private Members

		#region Properties

		/// <summary>
		/// Gets or sets the value indicating how far this instance can be modulated. In mm.
		/// </summary>
		/// <value>A double value that represents the modulation value.</value>
		public virtual double Modulate
		{
			get { return _Modulate; }
			set { _Modulate = value; }
		}

		/// <summary>
		/// Gets or sets the color of the modulate.
		/// </summary>
		/// <value>The color of the modulate.</value>
		public virtual System.Drawing.Color ModulateColor
		{
			get { return _ModulateColor; }
			set { _ModulateColor = value; }
		}

		/// <summary>
		/// Gets or sets the global coords.
		/// </summary>
		/// <value>The global coords.</value>
		public virtual bool GlobalCoords
		{
			get { return _GlobalCoords; }
			set { _GlobalCoords = value; }
		}

		/// <summary>
		/// Gets or sets the alpha coeff.
		/// </summary>
		/// <value>The alpha coeff.</value>
		public virtual double AlphaCoeff
		{
			get { return _AlphaCoeff; }
			set { _AlphaCoeff = value; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Initializes a new instance of the <see cref="Frame"/> class.
		/// </summary>
		public Frame( )
		{
			UseMiTekFramer = true;
			Name = "No Name";
			Position = new Point( );
			Dimension = new Point( );
			// Faces start empty, so HasFaceRef and HasFaceSec are false until faces are set.
			FaceRef = new List< Point >( );
			FaceSec = new List< Point >( );
		}

		/// <summary>
		/// Initializes the static members of the <see cref="Frame"/> class.
		/// </summary>
		static Frame()
		{
		}

		#endregion // Methods

		#endregion // Private Members
	}
}
