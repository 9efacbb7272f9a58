using System.Drawing;

namespace REX.Common.Engine.Controls
{
	/// <summary>
	/// Square marker of a fixed size in pixels, centred on a point.
	/// </summary>
	public class DrawPoint : DrawElement
	{
		protected XYdbl _PointStart;
		protected int _Height;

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
			_PointStart = in_Start;
			_Height = in_Height;
		}

		public override void DrawMe(Graphics objGraphics)
		{
			XYint p = _Transform ? _Settings.GetScreenCoord(_PointStart) : new XYint((int)_PointStart.X, _Settings.ControlHeight - (int)_PointStart.Y);
			if (_TransformType)
			{
				p.X += _TransVectorList[0].X;
				p.Y -= _TransVectorList[0].Y;
			}
			Rectangle marker = new Rectangle(p.X - _Height / 2, p.Y - _Height / 2, _Height, _Height);

			if (_AnalyzeSelection)
			{
				_ElemPath.Reset();
				_ElemPath.AddRectangle(marker);
			}
			if (!_Virtual && _DrawBrush != null)
				objGraphics.FillRectangle(_DrawBrush, marker);
		}

		public override bool InMyRange(XYint in_Point)
		{
			return _AnalyzeSelection && _ElemPath.IsVisible(in_Point.X, in_Point.Y);
		}
	}
}
