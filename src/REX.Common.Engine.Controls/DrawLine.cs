using System.Drawing;

namespace REX.Common.Engine.Controls
{
	/// <summary>
	/// Straight line from a start to an end point: the base of DrawTransLine, which nothing draws in this add-in.
	/// </summary>
	public class DrawLine : DrawElement
	{
		/// <summary>
		/// Gets a pen and no brush from the base, with element type line.
		/// </summary>
		public DrawLine(Pen in_Pen,
			XYdbl in_Start,
			XYdbl in_End,
			DrawSettings in_Settings,
			DrawLayer in_Layer,
			int in_Id,
			bool in_Transform,
			bool in_AnalyzeSelect,
			int in_shadow,
			bool in_virtual)
			: base(in_Pen, null, in_Settings, in_Layer, in_Id, in_Transform, in_AnalyzeSelect, DrawElementType.line, in_virtual, in_shadow)
		{
		}
	}
}
