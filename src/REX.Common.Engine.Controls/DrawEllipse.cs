/*
 * Draws an ellipse centred on PointStart, using width and height as full axes, which differs from
 * the arc's doubled half-axes. The fill is painted before the outline. With selection analysis on,
 * DrawMe rebuilds the closed _ElemPath, and InMyRange hit-tests it afterwards. A hit can be inside
 * the fill when a brush is set, or on the outline at the draw pen's width.
 */
using System.Drawing;

namespace REX.Common.Engine.Controls
{
	public class DrawEllipse : DrawElement
    {
        #region Atributs

        /// <summary>
        /// Centre of the ellipse. DrawMe moves it by half the size to get the top-left corner of
        /// the bounding box.
        /// </summary>
        private XYdbl _PointStart;
        /// <summary>
        /// Full width, not doubled: a value of 30 gives a bounding box 30 units wide.
        /// </summary>
        private double _Width;
        private double _Height;

        #endregion

        #region Constructor and destructor

        public DrawEllipse(Pen in_Pen, 
            Brush in_Brush,
            XYdbl in_Start,
            double in_Width,
            double in_Height,
            DrawSettings in_Settings,
            DrawLayer in_Layer,
            int in_Id,
            bool in_Transform,
            bool in_AnalyzeSelect,
            int in_shadow,
            bool in_Virtual)
      : base(in_Pen, in_Brush, in_Settings, in_Layer, in_Id, in_Transform, in_AnalyzeSelect, DrawElementType.elipse, in_Virtual, in_shadow)
        {
            _PointStart = in_Start;
            _Width = in_Width;
            _Height = in_Height;
        }

        #endregion

        #region Atribs methods

        public XYdbl PointStart
        {
            get { return _PointStart; }
            set { _PointStart = value; }
        }

        public double width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        public double height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        #endregion

        #region ImplDrawElement method

        public override void DrawMe(Graphics objGraphics)
        {
            XYint posscreen;
            int w;
            int h;

            if (_Transform)
            {
                posscreen = _Settings.GetScreenCoord(PointStart);
                // Lengths are scaled through _Settings. There is no static-size option here,
                // unlike the arc.
                w = _Settings.GetLength(width);
                h = _Settings.GetLength(height);
            }
            else
            {
                // Pixel coordinates with Y flipped: with ControlHeight 400, Y = 100 maps to row
                // 300.
                posscreen = new XYint((int)PointStart.X, _Settings.ControlHeight - (int)PointStart.Y);
                w = (int)width;
                h = (int)height;
            }

            // Centre to corner: a centre at (100, 100) with w = 30 and h = 20 gives a top-left
            // corner of (85, 90).
            posscreen.X -= w / 2;
            posscreen.Y -= h / 2;

            if (_AnalyzeSelection)
            {
                // The path is rebuilt on every draw so hit-testing follows the latest screen
                // position. Closing the figure lets IsVisible test the interior.
                _ElemPath.Reset();
                _ElemPath.StartFigure();
                _ElemPath.AddEllipse(posscreen.X, posscreen.Y, w, h);
                _ElemPath.CloseFigure();

                try
                {
                    if (!_Virtual)
                    {
                        // The fill comes first so the outline is painted on top of it.
                        if (this.DrawBrush != null) objGraphics.FillPath(this.DrawBrush, this._ElemPath);
                        if (_DrawPen != null) objGraphics.DrawPath(this._DrawPen, this._ElemPath);
                    }
                }
                catch { }
            }
            else
            {
                try
                {
                    if (!_Virtual)
                    {
                        if (this.DrawBrush != null) objGraphics.FillEllipse(this.DrawBrush, posscreen.X, posscreen.Y, w, h);
                        if (_DrawPen != null) objGraphics.DrawEllipse(this._DrawPen, posscreen.X, posscreen.Y, w, h);
                    }
                }
                catch { }
            }
        }

        public override bool InMyRange(XYint in_Point)
        {
            if (_AnalyzeSelection)
            {
                // The interior counts as a hit only when a brush is set. The outline test uses the
                // draw pen's own width, not the shadow-height selection pen.
                if ((this.DrawBrush != null) && _ElemPath.IsVisible(new Point(in_Point.X, in_Point.Y))) return true;
                if (_DrawPen != null && _ElemPath.IsOutlineVisible(new Point(in_Point.X, in_Point.Y), _DrawPen)) return true;
            }
            return false;
        }
        #endregion
    }
}
