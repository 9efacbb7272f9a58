using REX.Common.Geometry;
using System;

namespace REX.ATimberFraming.Model
{
	/// <summary>
	/// Represents homogenous 3D point
	/// </summary>
	public class Point
	{
		#region Fields		

		// Static utility functions points
		public static Point scratchPoint, scratchDirection, scratchNormal;								// static utility point
	

		private double m_x;
		private double m_y;
		private double m_z;
		private double m_w;
		#endregion
		#region Constructors

		/// <summary>
		/// Coordinates are homogeneous, but all arithmetic below works on X, Y and Z only and
		/// leaves W unchanged. Most setters reset W to 1.
		/// </summary>
		public Point()
		{
			X = 0.0f;
			Y = 0.0f;
			Z = 0.0f;
			W = 1.0f;
		}
		
		public Point(Point p)
		{
			X = p.X;
			Y = p.Y;
			Z = p.Z;
			W = p.W;
		}
		
		/// <summary>
		/// Builds the vector from p1 to p2, not a copy of either point.
		/// </summary>
		public Point(Point p1, Point p2)
		{
			X = p2.X-p1.X;
			Y = p2.Y-p1.Y;
			Z = p2.Z-p1.Z;
			W = 1.0f;
		}
		
		public Point(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
			W = 1.0f;
		}

		// Utility Points
		static Point()
		{
			// Shared by the static distance helpers below. Each call overwrites them, so their
			// contents hold only until the next such call.
			scratchPoint = new Point();	
			scratchDirection = new Point();	
			scratchNormal = new Point();	
		} 
		
		#endregion
		#region Access Methods

		public double X
		{
			get { return m_x; }
			set { m_x = value; }
		}
		
		public double Y
		{
			get { return m_y; }
			set { m_y = value; }
		}
		
		public double Z
		{
			get { return m_z; }
			set { m_z = value; }
		}
		
		public double W
		{
			get { return m_w; }
			set { m_w = value; }
		}
		
		#endregion
		#region Public Methods

		public void Set(Point p1, Point p2)
		{
			X = p2.X - p1.X;
			Y = p2.Y - p1.Y;
			Z = p2.Z - p1.Z;
			W = 1.0f;

		}

		public bool IsVertical
		{
			// True only for a non-zero vector along Z within the REXGeometry tolerance, so a zero
			// vector is not vertical.
			get { return (REXGeometry.IsZero(X) && REXGeometry.IsZero(Y) && (!REXGeometry.IsZero(Z))); }
		}
		public void Set(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
			W = 1.0f;
		}

		public void Set(double x, double y, double z, double w)
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}

		public void Set(Point pnt)
		{
			X = pnt.X;
			Y = pnt.Y;
			Z = pnt.Z;
			W = pnt.W;
		}
		
		public void Set3(ref Point pnt)
		{
			X = pnt.X;
			Y = pnt.Y;
			Z = pnt.Z;
			W = 1.0f;
		}
		
		public void SwapYZ()
		{
			double y = Y;
			Y = Z;
			Z = y;
		}


				
		public void Neg()
		{
			X = -X;
			Y = -Y;
			Z = -Z;
		}
		
		public void CrossProd(ref Point v1, ref Point v2)
		{
			X = v1.Y * v2.Z - v1.Z * v2.Y;
			Y = v1.Z * v2.X - v1.X * v2.Z;
			Z = v1.X * v2.Y - v1.Y * v2.X;
			W = 1.0f;
		}
		
		public double DotProd(Point v1)
		{
			return X * v1.X + Y * v1.Y + Z * v1.Z;
		}
		
		public double DotProd()
		{
			return X * X + Y * Y + Z * Z;
		}
		
		public double DotProdXZ()
		{
			return X * X + Z * Z;
		}
		
		public double DotProdY()
		{
			return Y * Y;
		}
		
		
		public void Mul(double val)
		{
			X *= val;
			Y *= val;
			Z *= val;
		}
		
		/// <summary>
		/// A zero vector gets NaN coordinates, since 0 times infinity is NaN.
		/// </summary>
		public void Normalize()
		{
			Mul(1.0 / Math.Sqrt(DotProd()));
		}
		
		public void Add(Point p)
		{
			X += p.X;
			Y += p.Y;
			Z += p.Z;
		}
		
		public void Add(double x, double y, double z)
		{
			X += x;
			Y += y;
			Z += z;
		}
		
		public void Sub(Point p)
		{
			X -= p.X;
			Y -= p.Y;
			Z -= p.Z;
		}
		
		public void Sub(double x, double y, double z)
		{
			X -= x;
			Y -= y;
			Z -= z;
		}
		
		public static double Dist(Point p1, Point p2)
		{
			return Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y) + (p2.Z - p1.Z) * (p2.Z - p1.Z));
		}


		/// <summary>
		/// Counterclockwise angle from v1 to v2 in [0, 2π). prod1 is the cosine term and prod2 the
		/// sine term, taken against v1 turned 90° in XY. E.g. v1 (1,0,0) and v2 (-1,-1,0) give
		/// prod1 -1 and prod2 -1, so the result is π + π/4.
		/// </summary>
		public static double CalcAngleXY(Point v1, Point v2)
		{
			Point test = new Point(v1);

			test.X = -v1.Y;
			test.Y = v1.X;
			test.Z = v1.Z;

			double prod1 = v1.DotProd(v2);
			double prod2 = test.DotProd(v2);

			// When both products are near zero, as with a zero vector, no case matches and 0 is
			// returned.
			if (prod1 > 0.0f && REXGeometry.IsZero(prod2)) return 0.0;
			if (prod1 > 0.0f && prod2 > 0.0) return Math.Atan(prod2 / prod1);
			if (REXGeometry.IsZero(prod1) && prod2 > 0.0) return Math.PI / 2;
			if (prod1 < 0.0f && prod2 > 0.0f) return Math.PI / 2 + Math.Atan(-prod1 / prod2);
			if (prod1 < 0.0f && REXGeometry.IsZero(prod2)) return Math.PI;
			if (prod1 < 0.0f && prod2 < 0.0f) return Math.PI + Math.Atan(-prod2 / -prod1);
			if (REXGeometry.IsZero(prod1) && prod2 < 0.0f) return 3 * Math.PI / 2;
			if (prod1 > 0.0f && prod2 < 0.0f) return 3 * Math.PI / 2 + Math.Atan(prod1 / -prod2);

			// All 8 cases!

			return 0.0;
		}

		public void Min(Point p)
		{
			if (X > p.X)
				X = p.X;
			if (Y > p.Y)
				Y = p.Y;
			if (Z > p.Z)
				Z = p.Z;
		}
		
		public void Max(Point p)
		{
			if (X < p.X)
				X = p.X;
			if (Y < p.Y)
				Y = p.Y;
			if (Z < p.Z)
				Z = p.Z;
		}
		
		/// <summary>
		/// Rounds each coordinate to the nearest multiple of its step, with halves rounding up. X
		/// 0.25 with step 0.5 gives floor(1) * 0.5 = 0.5.
		/// </summary>
		public void Snap(double snapX, double snapY, double snapZ)
		{
			X = Math.Floor((X + snapX / 2) / snapX) * snapX;
			Y = Math.Floor((Y + snapY / 2) / snapY) * snapY;
			Z = Math.Floor((Z + snapZ / 2) / snapZ) * snapZ;
		}
		
		/// <summary>
		/// True when any coordinate differs by more than eps. W is ignored.
		/// </summary>
		public static bool Diff(Point a, Point b, double eps)
		{
			return Math.Abs(b.X - a.X) > eps || Math.Abs(b.Y - a.Y) > eps || Math.Abs(b.Z - a.Z) > eps;
		}
		
		public double Length()
		{
			return Math.Sqrt(DotProd());
		}
		
		// distance from the point p to line segment defined by p1-p2, returns -1 if orthogonal projection is not on line segment
		public static float PointLineDist(Point a, // line segment point 1
									   Point b,    // line segment point 2
									   Point p)    // point being tested
		{
			scratchDirection.Set(a, b); 						// line segment direction
			scratchPoint.Set(a, p);							// point being tested 

			// coeff is the projection parameter along a→b. With a (0,0,0), b (2,0,0) and p (1,1,0)
			// it is 2/4 = 0.5 and the distance is 1. For a zero-length segment coeff is NaN, the
			// test fails, and -1 is returned.
			double coeff = (scratchPoint.DotProd(scratchDirection) / scratchDirection.DotProd());   
		
			// check whether orthogonal projection is on line segment
			if (0 < coeff && coeff < 1)
			{
				scratchDirection.Mul(coeff);					// orthogonal projection
				scratchNormal.Set(scratchPoint);
				scratchNormal.Sub(scratchDirection);
				return (float)scratchNormal.Length();
			}
			
			return -1; // orthogonal projection is not on line segment
		}

		public static float PointLineDistX(Point a, // line segment point 1
									Point b,    	// line segment point 2
									Point p,    	// point being tested
									double eps)		// projection precision
		{
			scratchDirection.Set(a, b);                     // line segment direction
			scratchPoint.Set(a, p);							// point being tested 

			double coeff = (scratchPoint.DotProd(scratchDirection) / scratchDirection.DotProd());           
	
			// Converts eps from length to parameter units. On a segment 2 long, eps 0.1 accepts
			// coeff only within (0.05, 0.95), so projections near either end are rejected.
			double epsCoeff = eps/scratchDirection.Length();
			// check whether orthogonal projection is on line segment
			if (epsCoeff < coeff && coeff < 1 - epsCoeff)
			{
				scratchDirection.Mul(coeff);					// orthogonal projection
				scratchNormal.Set(scratchPoint);
				scratchNormal.Sub(scratchDirection);
				return (float)scratchNormal.Length();
			}
			
			// Unlike PointLineDist, a miss is reported as float.MaxValue rather than -1.
			return float.MaxValue; // orthogonal projection is not on line segment
		}
		
		
		public static float PointLineDistXY(Point a, // line segment point 1
									Point b,    	// line segment point 2
									Point p)    	// point being tested
		{
			scratchDirection.Set(a, b);                     // line segment direction
			scratchPoint.Set(a, p);							// point being tested 
            // Z is zeroed on both vectors, so the distance is measured in plan. Unlike the other
            // two variants, the segment ends are included (0 and 1 pass). A segment whose ends
            // share X and Y gives NaN and returns float.MaxValue.
            scratchDirection.Z = 0;                         // on horizontal plane
            scratchPoint.Z = 0;                         
			
			double coeff = (scratchPoint.DotProd(scratchDirection) / scratchDirection.DotProd());           
	
			// check whether orthogonal projection is on line segment
			if (0 <= coeff && coeff <= 1)
			{
				scratchDirection.Mul(coeff);					// orthogonal projection
				scratchNormal.Set(scratchPoint);
				scratchNormal.Sub(scratchDirection);
				return (float)scratchNormal.Length();
			}
			
			return float.MaxValue; // orthogonal projection is not on line segment
		}
				
		public static double Dist(double x1, double y1, double x2, double y2)
		{
			return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
		}

		public static double DistSquared(double x1, double y1, double x2, double y2)
		{
			return (x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1);
		}

		#endregion
		#region Object Methods

		/// <summary>
		/// Compares X, Y and Z within the REXGeometry tolerance and ignores W.
		/// </summary>
		public override bool Equals(object obj)
		{
			Point p = obj as Point;
			if (p == null)
				return false;

			return REXGeometry.IsEqual(p.X, X) && REXGeometry.IsEqual(p.Y, Y) && REXGeometry.IsEqual(p.Z, Z);

		}
		
		public override int GetHashCode()
		{
			return 0; // Equals allows a tolerance, so equal points may differ in every coordinate
		}
		
		#endregion
	}
}
