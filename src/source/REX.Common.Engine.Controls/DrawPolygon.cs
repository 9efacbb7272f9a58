using System.Collections.Generic;
using System.Drawing;

namespace REX.Common.Engine.Controls
{
	/// <summary>
	/// Polyline through a list of points; closed and filled when it is a polygon.
	/// </summary>
	public class DrawPolygon : DrawElement
	{
		protected List<XYdbl> _PointTab;
		protected bool _Close;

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
			_PointTab = in_PointTab;
			_Close = in_Close;
		}

		public override void DrawMe(Graphics objGraphics)
		{
			Point[] points = new Point[_PointTab.Count];
			for (int i = 0; i < points.Length; i++)
			{
				XYdbl pt = _PointTab[i];
				XYint p = _Transform ? _Settings.GetScreenCoord(pt) : new XYint((int)pt.X, _Settings.ControlHeight - (int)pt.Y);
				if (_TransformType)
				{
					p.X += _TransVectorList[i].X;
					p.Y -= _TransVectorList[i].Y;
				}
				points[i] = new Point(p.X, p.Y);
			}
			if (points.Length < 2) return;

			_ElemPath.Reset();
			if (_Close) _ElemPath.AddPolygon(points);
			else _ElemPath.AddLines(points);
			if (_Virtual) return;

			if (_Close && _DrawBrush != null) objGraphics.FillPolygon(_DrawBrush, points);
			if (_DrawPen != null) objGraphics.DrawPath(_DrawPen, _ElemPath);
		}

		public override bool InMyRange(XYint in_Point)
		{
			if (!_AnalyzeSelection) return false;
			Point p = new Point(in_Point.X, in_Point.Y);
			return (_Close && _ElemPath.IsVisible(p)) || _ElemPath.IsOutlineVisible(p, GetSelectionPen());
		}
	}
}
