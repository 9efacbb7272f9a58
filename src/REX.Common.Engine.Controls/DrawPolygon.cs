using System.Collections.Generic;
using System.Drawing;

namespace REX.Common.Engine.Controls
{
	/// <summary>
	/// Polyline through a list of points: the base of DrawTransPolygon, which nothing draws in this add-in.
	/// </summary>
	public class DrawPolygon : DrawElement
	{
		/// <summary>
		/// Both pen and brush go to the base so the shape can be outlined and filled.
		/// </summary>
		public DrawPolygon(Pen in_Pen,
			Brush in_Brush,
			List<XYdbl> in_PointTab,
			DrawSettings in_Settings,
			DrawLayer in_Layer,
			bool in_Close,
			int in_Id,
			bool in_Transform,
			bool in_AnalyzeSelect,
			bool in_virtual,
			int in_shadow)
			: base(in_Pen, in_Brush, in_Settings, in_Layer, in_Id, in_Transform, in_AnalyzeSelect, DrawElementType.polygon, in_virtual, in_shadow)
		{
		}
	}
}
