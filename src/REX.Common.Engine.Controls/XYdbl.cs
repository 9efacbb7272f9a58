using System;

namespace REX.Common.Engine.Controls
{
	/// <summary>
	/// 2-D point or vector of doubles, in model units.
	/// </summary>
	public class XYdbl
	{
		public XYdbl() { }

		public XYdbl(double in_X, double in_Y)
		{
			X = in_X;
			Y = in_Y;
		}

		/// <summary>
		/// The copy holds its own X and Y and shares no state with in_Point.
		/// </summary>
		public XYdbl(XYdbl in_Point)
			: this(in_Point.X, in_Point.Y) { }

		public double X { get; set; }

		public double Y { get; set; }

		/// <summary>
		/// A new vector this - in_Vector.
		/// </summary>
		public XYdbl SubstractVector(XYdbl in_Vector)
		{
			return new XYdbl(X - in_Vector.X, Y - in_Vector.Y);
		}

		public double GetLength()
		{
			return Math.Sqrt(X * X + Y * Y);
		}

		/// <summary>
		/// A new vector of length 1 in the same direction.
		/// </summary>
		public XYdbl GetUnitVector()
		{
			double length = GetLength();
			// A zero-length vector divides by zero and gives NaN components rather than throwing.
			return new XYdbl(X / length, Y / length);
		}
	}
}
