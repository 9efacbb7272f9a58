/*
 * Draws an elliptical arc whose bounding box is centred on PointStart, with width and height
 * doubled so they act as half-axes. The angles are given in radians and passed to GDI+ in degrees
 * with their sign flipped. When selection analysis is on, DrawMe also stores the arc in the shared
 * _ElemPath. InMyRange later hit-tests that path, so it only finds the arc after DrawMe has run at
 * least once.
 */
using System;
using System.Drawing;

namespace REX.Common.Engine.Controls
{
	public class DrawArc : DrawElement
    {
        #region Atributs

        /// <summary>
        /// Centre of the arc. DrawMe converts it to screen space and then moves it back by half the
        /// box size to get the top-left corner that GDI+ expects.
        /// </summary>
        private XYdbl _PointStart;
        /// <summary>
        /// Half-axis along X: DrawMe doubles it, so a value of 5 gives a bounding box 10 units wide
        /// (in pixels or in scaled drawing units).
        /// </summary>
        private double _Width;
        private double _Height;
        /// <summary>
        /// Start angle in radians. DrawMe converts it to degrees and negates it, because GDI+
        /// measures angles clockwise on a Y-down screen.
        /// </summary>
        private double _AngleStart;
        private double _AngleSweep;

        /// <summary>
        /// When true and _Transform is on, width and height are used as fixed pixel sizes and are
        /// not scaled through _Settings.
        /// </summary>
        private bool _StaticSize;

        #endregion

        #region Constructor and destructor

        public DrawArc(Pen in_Pen,
            XYdbl in_Start,
            double in_Width,
            double in_Height,
            double in_AngStart,
            double in_AngleSweep,
            bool in_static,
            DrawSettings in_Settings,
            DrawLayer in_Layer,
            int in_Id,
            bool in_Transform,
            bool in_AnalyzeSelect,
            bool in_virtual,
            int in_shadow)
      : base(in_Pen, null, in_Settings, in_Layer, in_Id, in_Transform, in_AnalyzeSelect, DrawElementType.arc, in_virtual, in_shadow)
        {
            _PointStart = in_Start;
            _Width = in_Width;
            _Height = in_Height;
            _AngleStart = in_AngStart;
            _AngleSweep = in_AngleSweep;

            _StaticSize = in_static;
        }

        #endregion

        #region Atribs method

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

        public double AngleStart
        {
            get { return _AngleStart; }
            set { _AngleStart = value; }
        }

        public double AngleSweep
        {
            get { return _AngleSweep; }
            set { _AngleSweep = value; }
        }


        public bool StaticSize
        {
            get { return _StaticSize; }
            set { _StaticSize = value; }
        }
        #endregion

        #region ImplDrawElement method

        public override void DrawMe(Graphics objGraphics)
        {
            XYint ptscreen;
            int w;
            int h;

            if (_Transform)
            {
                ptscreen = _Settings.GetScreenCoord(_PointStart);

                if (_StaticSize)
                {
                    // The int cast truncates before doubling: a half-width of 2.7 becomes 2,
                    // giving w = 4.
                    w = 2 * (int)_Width;
                    h = 2 * (int)_Height;
                }
                else
                {
                    w = 2 * _Settings.GetLength(_Width);
                    h = 2 * _Settings.GetLength(_Height);
                }
            }
            else
            {
                // Without a transform, coordinates are pixels measured upward from the bottom
                // edge. With ControlHeight 400, Y = 100 maps to screen row 300.
                ptscreen = new XYint((int)_PointStart.X, _Settings.ControlHeight - (int)_PointStart.Y);
                w = 2 * (int)_Width;
                h = 2 * (int)_Height;
            }

            // Converts the centre to the top-left corner of the box. For a centre at (50, 50) with
            // w = 20, h = 10, the corner is (40, 45).
            ptscreen.X = ptscreen.X - w / 2;
            ptscreen.Y = ptscreen.Y - h / 2;

            if (_AnalyzeSelection)
            {
                // The path is cleared and rebuilt on every draw, so hit-testing always matches the
                // last drawn screen position.
                _ElemPath.Reset();
                _ElemPath.StartFigure();

                try
                {
                    // Radians to degrees with the sign flipped. An AngleStart of π/2 becomes -90°,
                    // which points up on the screen.
                    _ElemPath.AddArc(ptscreen.X, ptscreen.Y, w, h, -(float)((_AngleStart) * 180 / Math.PI), -(float)((_AngleSweep) * 180 / Math.PI));

                    // Virtual elements still get their hit path built but are never painted, so
                    // they can be selected while invisible.
                    if (!_Virtual)
                    {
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
                        if (_DrawPen != null) objGraphics.DrawArc(this._DrawPen, ptscreen.X, ptscreen.Y, w, h, -(float)((_AngleStart) * 180 / Math.PI), -(float)((_AngleSweep) * 180 / Math.PI));
                    }
                }
                catch { }
            }
        }

        public override bool InMyRange(XYint in_Point)
        {
            if (_AnalyzeSelection)
            {
                // Tests only the outline, using a pen as wide as the shadow height or else the
                // draw pen width; a null draw pen means nothing is ever hit.
                if (_DrawPen != null && _ElemPath.IsOutlineVisible(new Point(in_Point.X, in_Point.Y), GetSelectionPen())) return true;
            }
            return false;
        }
        #endregion
	
	}
}
