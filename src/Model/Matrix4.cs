/*
 * Represents a 4x4 transform as 16 doubles in row-major order (row r, column c at index r*4+c) and
 * applies it to points treated as column vectors (X, Y, Z, W). Every Mul variant and the rotation,
 * projection and LookAt builders right-multiply, so this = this * other and the newest factor acts
 * on a point first. Builders write their factor into the shared tmp array, and LookAt uses tmp1 to
 * tmp4, so one instance must not run two such calls at once. Transform then reads elements to move
 * points in place or into a second point.
 */
using System;

namespace REX.ATimberFraming.Model
{
	public class Matrix4
	{
		public Matrix4( )
		{
			// Starting from identity means a fresh matrix leaves every transformed point unchanged
			// until a builder is applied.
			Identity( );
		}

		static Matrix4( )
		{
		}

		public double GetM( int i )
		{
			// Indices 3, 7 and 11 hold the translation, and 0-2, 4-6 and 8-10 the rows of the
			// rotation part; an index outside 0-15 throws IndexOutOfRangeException.
			return elements[ i ];
		}

		/// <summary>
		/// Treats both matrices as affine 3x4 and skips their bottom rows, keeping this matrix's
		/// own elements 12-15. Translation column: this identity with translation (1,2,3) times mtx
		/// with translation (4,0,0) gives a14 = 4 + 1 = 5.
		/// </summary>
		public void Mul4x3( Matrix4 mtx )
		{
			double a11 = ( elements[ 0 ] * mtx.elements[ 0 ] + elements[ 1 ] * mtx.elements[ 4 ] + elements[ 2 ] * mtx.elements[ 8 ] );
			double a12 = ( elements[ 0 ] * mtx.elements[ 1 ] + elements[ 1 ] * mtx.elements[ 5 ] + elements[ 2 ] * mtx.elements[ 9 ] );
			double a13 = ( elements[ 0 ] * mtx.elements[ 2 ] + elements[ 1 ] * mtx.elements[ 6 ] + elements[ 2 ] * mtx.elements[ 10 ] );
			double a14 = ( elements[ 0 ] * mtx.elements[ 3 ] + elements[ 1 ] * mtx.elements[ 7 ] + elements[ 2 ] * mtx.elements[ 11 ] + elements[ 3 ] );
			double a21 = ( elements[ 4 ] * mtx.elements[ 0 ] + elements[ 5 ] * mtx.elements[ 4 ] + elements[ 6 ] * mtx.elements[ 8 ] );
			double a22 = ( elements[ 4 ] * mtx.elements[ 1 ] + elements[ 5 ] * mtx.elements[ 5 ] + elements[ 6 ] * mtx.elements[ 9 ] );
			double a23 = ( elements[ 4 ] * mtx.elements[ 2 ] + elements[ 5 ] * mtx.elements[ 6 ] + elements[ 6 ] * mtx.elements[ 10 ] );
			double a24 = ( elements[ 4 ] * mtx.elements[ 3 ] + elements[ 5 ] * mtx.elements[ 7 ] + elements[ 6 ] * mtx.elements[ 11 ] + elements[ 7 ] );
			double a31 = ( elements[ 8 ] * mtx.elements[ 0 ] + elements[ 9 ] * mtx.elements[ 4 ] + elements[ 10 ] * mtx.elements[ 8 ] );
			double a32 = ( elements[ 8 ] * mtx.elements[ 1 ] + elements[ 9 ] * mtx.elements[ 5 ] + elements[ 10 ] * mtx.elements[ 9 ] );
			double a33 = ( elements[ 8 ] * mtx.elements[ 2 ] + elements[ 9 ] * mtx.elements[ 6 ] + elements[ 10 ] * mtx.elements[ 10 ] );
			double a34 = ( elements[ 8 ] * mtx.elements[ 3 ] + elements[ 9 ] * mtx.elements[ 7 ] + elements[ 10 ] * mtx.elements[ 11 ] + elements[ 11 ] );
			Set( a11, a12, a13, a14,
					 a21, a22, a23, a24,
					 a31, a32, a33, a34,
					 elements[ 12 ], elements[ 13 ], elements[ 14 ], elements[ 15 ] );
		}

		/// <summary>
		/// Full 4x4 product. All sixteen results go into locals before Set writes them, so passing
		/// this same instance as mtx squares it correctly.
		/// </summary>
		public void Mul( Matrix4 mtx )
		{
			double a11 = ( elements[ 0 ] * mtx.elements[ 0 ] + elements[ 1 ] * mtx.elements[ 4 ] + elements[ 2 ] * mtx.elements[ 8 ] + elements[ 3 ] * mtx.elements[ 12 ] );
			double a12 = ( elements[ 0 ] * mtx.elements[ 1 ] + elements[ 1 ] * mtx.elements[ 5 ] + elements[ 2 ] * mtx.elements[ 9 ] + elements[ 3 ] * mtx.elements[ 13 ] );
			double a13 = ( elements[ 0 ] * mtx.elements[ 2 ] + elements[ 1 ] * mtx.elements[ 6 ] + elements[ 2 ] * mtx.elements[ 10 ] + elements[ 3 ] * mtx.elements[ 14 ] );
			double a14 = ( elements[ 0 ] * mtx.elements[ 3 ] + elements[ 1 ] * mtx.elements[ 7 ] + elements[ 2 ] * mtx.elements[ 11 ] + elements[ 3 ] * mtx.elements[ 15 ] );
			double a21 = ( elements[ 4 ] * mtx.elements[ 0 ] + elements[ 5 ] * mtx.elements[ 4 ] + elements[ 6 ] * mtx.elements[ 8 ] + elements[ 7 ] * mtx.elements[ 12 ] );
			double a22 = ( elements[ 4 ] * mtx.elements[ 1 ] + elements[ 5 ] * mtx.elements[ 5 ] + elements[ 6 ] * mtx.elements[ 9 ] + elements[ 7 ] * mtx.elements[ 13 ] );
			double a23 = ( elements[ 4 ] * mtx.elements[ 2 ] + elements[ 5 ] * mtx.elements[ 6 ] + elements[ 6 ] * mtx.elements[ 10 ] + elements[ 7 ] * mtx.elements[ 14 ] );
			double a24 = ( elements[ 4 ] * mtx.elements[ 3 ] + elements[ 5 ] * mtx.elements[ 7 ] + elements[ 6 ] * mtx.elements[ 11 ] + elements[ 7 ] * mtx.elements[ 15 ] );
			double a31 = ( elements[ 8 ] * mtx.elements[ 0 ] + elements[ 9 ] * mtx.elements[ 4 ] + elements[ 10 ] * mtx.elements[ 8 ] + elements[ 11 ] * mtx.elements[ 12 ] );
			double a32 = ( elements[ 8 ] * mtx.elements[ 1 ] + elements[ 9 ] * mtx.elements[ 5 ] + elements[ 10 ] * mtx.elements[ 9 ] + elements[ 11 ] * mtx.elements[ 13 ] );
			double a33 = ( elements[ 8 ] * mtx.elements[ 2 ] + elements[ 9 ] * mtx.elements[ 6 ] + elements[ 10 ] * mtx.elements[ 10 ] + elements[ 11 ] * mtx.elements[ 14 ] );
			double a34 = ( elements[ 8 ] * mtx.elements[ 3 ] + elements[ 9 ] * mtx.elements[ 7 ] + elements[ 10 ] * mtx.elements[ 11 ] + elements[ 11 ] * mtx.elements[ 15 ] );
			double a41 = ( elements[ 12 ] * mtx.elements[ 0 ] + elements[ 13 ] * mtx.elements[ 4 ] + elements[ 14 ] * mtx.elements[ 8 ] + elements[ 15 ] * mtx.elements[ 12 ] );
			double a42 = ( elements[ 12 ] * mtx.elements[ 1 ] + elements[ 13 ] * mtx.elements[ 5 ] + elements[ 14 ] * mtx.elements[ 9 ] + elements[ 15 ] * mtx.elements[ 13 ] );
			double a43 = ( elements[ 12 ] * mtx.elements[ 2 ] + elements[ 13 ] * mtx.elements[ 6 ] + elements[ 14 ] * mtx.elements[ 10 ] + elements[ 15 ] * mtx.elements[ 14 ] );
			double a44 = ( elements[ 12 ] * mtx.elements[ 3 ] + elements[ 13 ] * mtx.elements[ 7 ] + elements[ 14 ] * mtx.elements[ 11 ] + elements[ 15 ] * mtx.elements[ 15 ] );
			Set( a11, a12, a13, a14,
					 a21, a22, a23, a24,
					 a31, a32, a33, a34,
					 a41, a42, a43, a44 );
		}

		/// <summary>
		/// Same product as Mul(Matrix4) but reads a raw row-major array, which must hold at least
		/// 16 values; the rotation and projection builders pass their tmp buffer here.
		/// </summary>
		public void Mul( double[ ] m )
		{
			double a11 = ( elements[ 0 ] * m[ 0 ] + elements[ 1 ] * m[ 4 ] + elements[ 2 ] * m[ 8 ] + elements[ 3 ] * m[ 12 ] );
			double a12 = ( elements[ 0 ] * m[ 1 ] + elements[ 1 ] * m[ 5 ] + elements[ 2 ] * m[ 9 ] + elements[ 3 ] * m[ 13 ] );
			double a13 = ( elements[ 0 ] * m[ 2 ] + elements[ 1 ] * m[ 6 ] + elements[ 2 ] * m[ 10 ] + elements[ 3 ] * m[ 14 ] );
			double a14 = ( elements[ 0 ] * m[ 3 ] + elements[ 1 ] * m[ 7 ] + elements[ 2 ] * m[ 11 ] + elements[ 3 ] * m[ 15 ] );
			double a21 = ( elements[ 4 ] * m[ 0 ] + elements[ 5 ] * m[ 4 ] + elements[ 6 ] * m[ 8 ] + elements[ 7 ] * m[ 12 ] );
			double a22 = ( elements[ 4 ] * m[ 1 ] + elements[ 5 ] * m[ 5 ] + elements[ 6 ] * m[ 9 ] + elements[ 7 ] * m[ 13 ] );
			double a23 = ( elements[ 4 ] * m[ 2 ] + elements[ 5 ] * m[ 6 ] + elements[ 6 ] * m[ 10 ] + elements[ 7 ] * m[ 14 ] );
			double a24 = ( elements[ 4 ] * m[ 3 ] + elements[ 5 ] * m[ 7 ] + elements[ 6 ] * m[ 11 ] + elements[ 7 ] * m[ 15 ] );
			double a31 = ( elements[ 8 ] * m[ 0 ] + elements[ 9 ] * m[ 4 ] + elements[ 10 ] * m[ 8 ] + elements[ 11 ] * m[ 12 ] );
			double a32 = ( elements[ 8 ] * m[ 1 ] + elements[ 9 ] * m[ 5 ] + elements[ 10 ] * m[ 9 ] + elements[ 11 ] * m[ 13 ] );
			double a33 = ( elements[ 8 ] * m[ 2 ] + elements[ 9 ] * m[ 6 ] + elements[ 10 ] * m[ 10 ] + elements[ 11 ] * m[ 14 ] );
			double a34 = ( elements[ 8 ] * m[ 3 ] + elements[ 9 ] * m[ 7 ] + elements[ 10 ] * m[ 11 ] + elements[ 11 ] * m[ 15 ] );
			double a41 = ( elements[ 12 ] * m[ 0 ] + elements[ 13 ] * m[ 4 ] + elements[ 14 ] * m[ 8 ] + elements[ 15 ] * m[ 12 ] );
			double a42 = ( elements[ 12 ] * m[ 1 ] + elements[ 13 ] * m[ 5 ] + elements[ 14 ] * m[ 9 ] + elements[ 15 ] * m[ 13 ] );
			double a43 = ( elements[ 12 ] * m[ 2 ] + elements[ 13 ] * m[ 6 ] + elements[ 14 ] * m[ 10 ] + elements[ 15 ] * m[ 14 ] );
			double a44 = ( elements[ 12 ] * m[ 3 ] + elements[ 13 ] * m[ 7 ] + elements[ 14 ] * m[ 11 ] + elements[ 15 ] * m[ 15 ] );
			Set( a11, a12, a13, a14,
					 a21, a22, a23, a24,
					 a31, a32, a33, a34,
					 a41, a42, a43, a44 );
		}

		/// <summary>
		/// Example with rad = pi/2: cos is 0 and sin is 1, so point (1,0,0) goes to (0,0,-1) and
		/// (0,0,1) to (1,0,0).
		/// </summary>
		public void RotateY( double rad )
		{
			// x'=(cos(rad))*x + (sin(rad))*z
			// z'=-(sin(rad))*x + (cos(rad))*z
			tmp[ 0 ] = Math.Cos( rad );
			tmp[ 1 ] = 0;
			tmp[ 2 ] = Math.Sin( rad );
			tmp[ 3 ] = 0;
			tmp[ 4 ] = 0;
			tmp[ 5 ] = 1;
			tmp[ 6 ] = 0;
			tmp[ 7 ] = 0;
			tmp[ 8 ] = -Math.Sin( rad );
			tmp[ 9 ] = 0;
			tmp[ 10 ] = Math.Cos( rad );
			tmp[ 11 ] = 0;
			tmp[ 12 ] = 0;
			tmp[ 13 ] = 0;
			tmp[ 14 ] = 0;
			tmp[ 15 ] = 1;
			Mul( tmp );
		}

		/// <summary>
		/// Rotates about X: with rad = pi/2, point (0,1,0) goes to y' = 0, z' = 1, that is (0,0,1).
		/// </summary>
		public void RotateX( double rad )
		{
			tmp[ 0 ] = 1;
			tmp[ 1 ] = 0;
			tmp[ 2 ] = 0;
			tmp[ 3 ] = 0;
			tmp[ 4 ] = 0;
			tmp[ 5 ] = Math.Cos( rad );
			tmp[ 6 ] = -Math.Sin( rad );
			tmp[ 7 ] = 0;
			tmp[ 8 ] = 0;
			tmp[ 9 ] = Math.Sin( rad );
			tmp[ 10 ] = Math.Cos( rad );
			tmp[ 11 ] = 0;
			tmp[ 12 ] = 0;
			tmp[ 13 ] = 0;
			tmp[ 14 ] = 0;
			tmp[ 15 ] = 1;
			Mul( tmp );
		}

		/// <summary>
		/// Rotates about Z: with rad = pi/2, point (1,0,0) goes to x' = 0, y' = 1, that is (0,1,0).
		/// </summary>
		public void RotateZ( double rad )
		{
			tmp[ 0 ] = Math.Cos( rad );
			tmp[ 1 ] = -Math.Sin( rad );
			tmp[ 2 ] = 0;
			tmp[ 3 ] = 0;
			tmp[ 4 ] = Math.Sin( rad );
			tmp[ 5 ] = Math.Cos( rad );
			tmp[ 6 ] = 0;
			tmp[ 7 ] = 0;
			tmp[ 8 ] = 0;
			tmp[ 9 ] = 0;
			tmp[ 10 ] = 1;
			tmp[ 11 ] = 0;
			tmp[ 12 ] = 0;
			tmp[ 13 ] = 0;
			tmp[ 14 ] = 0;
			tmp[ 15 ] = 1;
			Mul( tmp );
		}

		/// <summary>
		/// Right-multiplies a perspective projection written row-major; row 3 is (0,0,-1,0), so
		/// after Transform the output W is minus the input Z. Equal left and right, top and bottom,
		/// or near and far divide by zero and give infinite or NaN entries.
		/// </summary>
		public void Frustum( double left,
												double right,
												double bottom,
												double top,
												double near,
												double far )
		{
			tmp[ 0 ] = 2 * near / ( right - left );
			tmp[ 1 ] = 0;
			tmp[ 2 ] = ( right + left ) / ( right - left );
			tmp[ 3 ] = 0;
			tmp[ 4 ] = 0;
			tmp[ 5 ] = 2 * near / ( top - bottom );
			tmp[ 6 ] = ( top + bottom ) / ( top - bottom );
			tmp[ 7 ] = 0;
			tmp[ 8 ] = 0;
			tmp[ 9 ] = 0;
			tmp[ 10 ] = -( far + near ) / ( far - near );
			tmp[ 11 ] = -2 * far * near / ( far - near );
			tmp[ 12 ] = 0;
			tmp[ 13 ] = 0;
			tmp[ 14 ] = -1;
			tmp[ 15 ] = 0;
			Mul( tmp );
		}

		/// <summary>
		/// Right-multiplies an orthographic projection mapping each range to -1..1. Example: left
		/// 0, right 10 gives tmp[0] = 0.2 and tmp[3] = -1, so x = 0 maps to -1 and x = 10 to 1.
		/// </summary>
		public void Ortho( double left,
												double right,
												double bottom,
												double top,
												double near,
												double far )
		{
			tmp[ 0 ] = 2 / ( right - left );
			tmp[ 1 ] = 0;
			tmp[ 2 ] = 0;
			tmp[ 3 ] = -( right + left ) / ( right - left );
			tmp[ 4 ] = 0;
			tmp[ 5 ] = 2 / ( top - bottom );
			tmp[ 6 ] = 0;
			tmp[ 7 ] = -( top + bottom ) / ( top - bottom );
			tmp[ 8 ] = 0;
			tmp[ 9 ] = 0;
			tmp[ 10 ] = -2 / ( far - near );
			tmp[ 11 ] = -( far + near ) / ( far - near );
			tmp[ 12 ] = 0;
			tmp[ 13 ] = 0;
			tmp[ 14 ] = 0;
			tmp[ 15 ] = 1;
			Mul( tmp );
		}

		public void Set( Matrix4 m )
		{
			// Copies the values, so later changes to m do not affect this matrix.
			m.elements.CopyTo( elements, 0 );
		}

		public void Set( double a11, double a12, double a13, double a14,
						double a21, double a22, double a23, double a24,
						double a31, double a32, double a33, double a34,
						double a41, double a42, double a43, double a44 )
		{
			elements[ 0 ] = a11;
			elements[ 1 ] = a12;
			elements[ 2 ] = a13;
			elements[ 3 ] = a14;
			elements[ 4 ] = a21;
			elements[ 5 ] = a22;
			elements[ 6 ] = a23;
			elements[ 7 ] = a24;
			elements[ 8 ] = a31;
			elements[ 9 ] = a32;
			elements[ 10 ] = a33;
			elements[ 11 ] = a34;
			elements[ 12 ] = a41;
			elements[ 13 ] = a42;
			elements[ 14 ] = a43;
			elements[ 15 ] = a44;
		}

		/// <summary>
		/// All four outputs are computed into locals first because each uses every input
		/// coordinate. The translation column is scaled by W, so a point with W = 0 is rotated but
		/// not moved.
		/// </summary>
		public void Transform( Point point )
		{
			double nx = elements[ 0 ] * point.X + elements[ 1 ] * point.Y + elements[ 2 ] * point.Z + elements[ 3 ] * point.W;
			double ny = elements[ 4 ] * point.X + elements[ 5 ] * point.Y + elements[ 6 ] * point.Z + elements[ 7 ] * point.W;
			double nz = elements[ 8 ] * point.X + elements[ 9 ] * point.Y + elements[ 10 ] * point.Z + elements[ 11 ] * point.W;
			double nw = elements[ 12 ] * point.X + elements[ 13 ] * point.Y + elements[ 14 ] * point.Z + elements[ 15 ] * point.W;

			point.X = nx;
			point.Y = ny;
			point.Z = nz;
			point.W = nw;
		}

		/// <summary>
		/// Uses only the upper 3x3 block, dropping translation and the bottom row, and forces W to
		/// 1. With translation (5,0,0), point (1,0,0) stays (1,0,0) under an identity rotation.
		/// </summary>
		public void Transform3( Point point )
		{
			double nx = elements[ 0 ] * point.X + elements[ 1 ] * point.Y + elements[ 2 ] * point.Z;
			double ny = elements[ 4 ] * point.X + elements[ 5 ] * point.Y + elements[ 6 ] * point.Z;
			double nz = elements[ 8 ] * point.X + elements[ 9 ] * point.Y + elements[ 10 ] * point.Z;

			point.X = nx;
			point.Y = ny;
			point.Z = nz;
			point.W = 1;
		}

		/// <summary>
		/// Writes dst.X before reading src for dst.Y, so src and dst must be different objects for
		/// a correct result.
		/// </summary>
		public void Transform( Point src, Point dst )
		{
			dst.X = elements[ 0 ] * src.X + elements[ 1 ] * src.Y + elements[ 2 ] * src.Z + elements[ 3 ] * src.W;
			dst.Y = elements[ 4 ] * src.X + elements[ 5 ] * src.Y + elements[ 6 ] * src.Z + elements[ 7 ] * src.W;
			dst.Z = elements[ 8 ] * src.X + elements[ 9 ] * src.Y + elements[ 10 ] * src.Z + elements[ 11 ] * src.W;
			dst.W = elements[ 12 ] * src.X + elements[ 13 ] * src.Y + elements[ 14 ] * src.Z + elements[ 15 ] * src.W;
		}

		/// <summary>
		/// Leaves point unchanged: the copy in transformed is what gets transformed in place.
		/// </summary>
		public void Transform( ref Point point , ref Point transformed )
		{
			transformed.Set( point );
			Transform( transformed );
		}

		/// <summary>
		/// Fills the rows of the rotation block from the three vectors; translation and bottom row
		/// are left as they were.
		/// </summary>
		public void Set( ref Point vx, ref Point vy, ref Point vz )
		{
			elements[ 0 ] = vx.X;
			elements[ 1 ] = vx.Y;
			elements[ 2 ] = vx.Z;
			elements[ 4 ] = vy.X;
			elements[ 5 ] = vy.Y;
			elements[ 6 ] = vy.Z;
			elements[ 8 ] = vz.X;
			elements[ 9 ] = vz.Y;
			elements[ 10 ] = vz.Z;
		}

		/// <summary>
		/// Also sets element 15 to 1, which the double overload below does not; LookAt relies on
		/// this to complete a matrix whose bottom row it had zeroed.
		/// </summary>
		public void SetTranslation( ref Point vt )
		{
			elements[ 3 ] = vt.X;
			elements[ 7 ] = vt.Y;
			elements[ 11 ] = vt.Z;
			elements[ 15 ] = 1;
		}

		public void SetTranslation( double x, double y, double z )
		{
			elements[ 3 ] = x;
			elements[ 7 ] = y;
			elements[ 11 ] = z;
		}

		public void Set( ref Point vx, ref Point vy, ref Point vz, ref Point vt )
		{
			Set( ref vx, ref vy, ref vz );
			SetTranslation( ref vt );
		}

		public void Identity( )
		{
			elements[ 0 ] = 1;
			elements[ 1 ] = 0;
			elements[ 2 ] = 0;
			elements[ 3 ] = 0;
			elements[ 4 ] = 0;
			elements[ 5 ] = 1;
			elements[ 6 ] = 0;
			elements[ 7 ] = 0;
			elements[ 8 ] = 0;
			elements[ 9 ] = 0;
			elements[ 10 ] = 1;
			elements[ 11 ] = 0;
			elements[ 12 ] = 0;
			elements[ 13 ] = 0;
			elements[ 14 ] = 0;
			elements[ 15 ] = 1;
		}

		/// <summary>
		/// Builds a view matrix in the caller-supplied lookAt, overwriting it, then
		/// right-multiplies this by it. Its rows are a side axis from world up (0,1,0) and the
		/// forward direction, a recomputed up axis, and forward itself. Translation is minus the
		/// rotated pos, so pos maps to the origin.
		/// </summary>
		public void LookAt( Point pos , Point target , Matrix4 lookAt )
		{
			tmp1.Set( target.X - pos.X , target.Y - pos.Y , target.Z - pos.Z );
			tmp1.Normalize( );
			tmp2.Set( 0 , 1 , 0 );
			tmp3.CrossProd( ref tmp2 , ref tmp1 );
			tmp3.Normalize();
			tmp2.CrossProd( ref tmp1 , ref tmp3 );
			tmp2.Normalize( );
			lookAt.Set( tmp3.X , tmp3.Y , tmp3.Z , 0 , 
						tmp2.X , tmp2.Y , tmp2.Z , 0 , 
						tmp1.X , tmp1.Y , tmp1.Z , 0 , 
						0      , 0      , 0      , 0 );
			// Transform here uses lookAt's translation column, which Set just made zero, so tmp4
			// is the pure rotation of pos. Example: pos (0,0,-5) toward the origin gives forward
			// (0,0,1), rotated z = -5, translation z = 5, and pos lands at 0.
			tmp4.Set( pos );
			lookAt.Transform( tmp4 );
			tmp4.X = -tmp4.X;
			tmp4.Y = -tmp4.Y;
			tmp4.Z = -tmp4.Z;
			lookAt.SetTranslation( ref tmp4 );
			Mul( lookAt );
		}

		public static void Swap( ref double a , ref double b )
		{
			double tmp = a;
			a = b;
			b = tmp;
		}

		/// <summary>
		/// Transposes in place by swapping the six pairs mirrored across the diagonal; diagonal
		/// entries stay put.
		/// </summary>
		public void Transpose( )
		{
			Swap( ref elements[ 4 ] , ref elements[ 1 ] );
			Swap( ref elements[ 8 ] , ref elements[ 2 ] );
			Swap( ref elements[ 12 ] , ref elements[ 3 ] );
			Swap( ref elements[ 9 ] , ref elements[ 6 ] );
			Swap( ref elements[ 13 ] , ref elements[ 7 ] );
			Swap( ref elements[ 14 ] , ref elements[ 11 ] );
		}


		/// <summary>
		/// Scratch factor filled by RotateX/Y/Z, Frustum and Ortho before Mul; it holds no state
		/// between calls.
		/// </summary>
		protected double[ ] tmp = new double[ 16 ];
		protected double[ ] elements = new double[ 16 ];
		/// <summary>
		/// Scratch vectors for LookAt only: forward, up, side and the rotated position.
		/// </summary>
		private Point tmp1 = new Point( );
		private Point tmp2 = new Point( );
		private Point tmp3 = new Point( );
		private Point tmp4 = new Point( );
	}
};
