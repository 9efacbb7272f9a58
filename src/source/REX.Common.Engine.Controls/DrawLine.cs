using System.Drawing;

namespace REX.Common.Engine.Controls
{
	/// <summary>
	/// Straight line from a start to an end point.
	/// </summary>
	public class DrawLine : DrawElement
	{
		protected XYdbl _PointStart;
		protected XYdbl _PointEnd;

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
			_PointStart = in_Start;
			_PointEnd = in_End;
		}

		public override void DrawMe(Graphics objGraphics)
		{
			XYint p1 = GetScreenPoint(_PointStart);
			XYint p2 = GetScreenPoint(_PointEnd);
			if (_TransformType)
			{
				p1.X += _TransVectorList[0].X;
				p1.Y -= _TransVectorList[0].Y;
				p2.X += _TransVectorList[1].X;
				p2.Y -= _TransVectorList[1].Y;
			}

			if (_AnalyzeSelection)
			{
				_ElemPath.Reset();
				_ElemPath.AddLine(p1.X, p1.Y, p2.X, p2.Y);
			}
			if (!_Virtual && _DrawPen != null)
				objGraphics.DrawLine(_DrawPen, p1.X, p1.Y, p2.X, p2.Y);
		}

		public override bool InMyRange(XYint in_Point)
		{
			return _AnalyzeSelection && _ElemPath.IsOutlineVisible(new Point(in_Point.X, in_Point.Y), GetSelectionPen());
		}

		private XYint GetScreenPoint(XYdbl in_Point)
		{
			return _Transform ? _Settings.GetScreenCoord(in_Point) : new XYint((int)in_Point.X, _Settings.ControlHeight - (int)in_Point.Y);
		}
	}
}
