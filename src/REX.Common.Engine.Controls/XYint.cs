namespace REX.Common.Engine.Controls
{
	/// <summary>
	/// 2-D point in screen pixels (origin top-left, Y down).
	/// </summary>
	public class XYint
	{
		/// <summary>
		/// X and Y stay 0 until they are set.
		/// </summary>
		public XYint() { }

		public XYint(int in_X, int in_Y)
		{
			X = in_X;
			Y = in_Y;
		}

		public int X { get; set; }

		public int Y { get; set; }
	}
}
