using System.Drawing;

namespace REX.Common.Engine.Controls
{
	/// <summary>
	/// Square marker centred on a point: the base of DrawTransPoint, which nothing draws in this add-in.
	/// </summary>
	public class DrawPoint : DrawElement
	{
		/// <summary>
		/// A filled marker: the base gets a brush and no pen, with element type point.
		/// </summary>
		public DrawPoint(Brush in_Brush,
			XYdbl in_Start,
			int in_Height,
			DrawSettings in_Settings,
			DrawLayer in_Layer,
			int in_Id,
			bool in_Transform,
			bool in_AnalyzeSelect,
			bool in_virtual,
			int in_shadow)
			: base(null, in_Brush, in_Settings, in_Layer, in_Id, in_Transform, in_AnalyzeSelect, DrawElementType.point, in_virtual, in_shadow)
		{
		}
	}
}
