/*
 * Draws a linear dimension by rotating the Graphics so that the measured segment runs along local
 * +X from its start point. In that local frame it draws the extension lines, the dimension line
 * and the tick marks, then the label centred in a box just above the line. _Offset and _ExtOffset
 * are local Y distances, and _Up flips them to the other side. The transform is reset at the end,
 * including when any drawing step throws.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace REX.Common.Engine.Controls
{
    public class DrawDimensionLine : DrawDimension
    {
        #region Atributs

        /// <summary>
        /// Local Y distance in pixels from the measured segment to the dimension line; _Up chooses
        /// its sign.
        /// </summary>
        private int _Offset;
        /// <summary>
        /// Local Y at which the extension lines begin; each one runs from here to the dimension
        /// line at _Offset.
        /// </summary>
        private int _ExtOffset;
        /// <summary>
        /// Used only when the label is wider than the line. True puts the label after the end mark
        /// and lengthens the dimension line under it. False centres the label so it overhangs both
        /// ends equally.
        /// </summary>
        private bool _Extend2Right;
        private bool _drawMark;
        private bool _drawLine;
        #endregion

        #region Constructor and destructor

        public DrawDimensionLine(Brush in_TxtBrush, FontStyle in_TxtStyle, string in_FontName, int in_TxtHeight,
            Pen in_Pen,
            XYdbl in_Start,
            XYdbl in_End,
            bool in_up,
            int in_Offset,
            int in_ExtOffset,
            int in_Mark,
            string in_Text,
            bool in_Extend2Right,
            bool in_drawMark,
            bool in_drawLine,
            DrawSettings in_Settings,
            DrawLayer in_Layer,
            int in_Id,
            bool in_Transform)
      : base(in_TxtBrush, in_TxtStyle, in_FontName, in_TxtHeight, in_Pen, null, in_Start, in_End, in_up, in_Mark, in_Text, in_Settings, in_Layer, in_Id, in_Transform)
        {
            _Offset = in_Offset;
            _ExtOffset = in_ExtOffset;
            _Extend2Right = in_Extend2Right;
            _drawMark = in_drawMark;
            _drawLine = in_drawLine;
        }

        #endregion

        #region Implementation methods

        public override void DrawMe(Graphics objGraphics)
        {

            // For start (0,0) and end (0,5), the unit vector is (0,1) and atan2 gives 90°. It is
            // negated to -90° because screen Y points down.
            XYdbl diff = PointEnd.SubstractVector(PointStart);
            double len = diff.GetLength();

            diff = diff.GetUnitVector();

            double ang = -Math.Atan2(diff.Y, diff.X) * 180.0 / Math.PI;

            XYint pstart;
            XYint pstartdraw;
            XYint pend;
            XYint penddraw;
            XYint y1_m0, y1_m1, y2_m0, y2_m1, x1_m0, x1_m1, x2_m0, x2_m1;

            XYint textpos = new XYint();

            try
            {
                // A value of -1 puts the lines on the negative local Y side. For a left-to-right
                // segment, that side is above it on screen.
                double signe = _Up ? -1 : 1;
                
                if (_Transform)
                {
                    pstart = _Settings.GetScreenCoord(_PointStart);
                    _Settings.GetScreenCoord(_PointEnd);
                    // Only the length is scaled to pixels. Every local X coordinate below is in
                    // pixels measured from the start point.
                    len = _Settings.GetLength(len);
                }
                else
                {
                    pstart = new XYint((int)_PointStart.X, _Settings.ControlHeight - (int)_PointStart.Y);
                    new XYint((int)_PointEnd.X, _Settings.ControlHeight - (int)_PointEnd.Y);
                }

                // With Prepend, points are rotated first and then translated. Local (0,0) is
                // therefore the start point, and local +X points toward the end point.
                objGraphics.TranslateTransform(pstart.X, pstart.Y, MatrixOrder.Prepend);
                objGraphics.RotateTransform((float)ang, MatrixOrder.Prepend);

                pstartdraw = new XYint(0, (int)signe * _Offset);
                pend = new XYint((int)len, pstartdraw.Y);
                penddraw = new XYint(0, (int)signe * _ExtOffset);

                XYint poffestdraw = new XYint((int)len, penddraw.Y);

                // Each end gets a perpendicular tick and a 45° slash that reach dy either side of
                // the line. With _Mark 8 they span y-4 to y+4; with _Mark 7 integer division gives
                // 3.
                int dy = _Mark / 2;

                y1_m0 = new XYint(pstartdraw.X, pstartdraw.Y + dy);
                y1_m1 = new XYint(pstartdraw.X, pstartdraw.Y - dy);
                x1_m0 = new XYint(pstartdraw.X - dy, pstartdraw.Y + dy);
                x1_m1 = new XYint(pstartdraw.X + dy, pstartdraw.Y - dy);

                y2_m0 = new XYint(pend.X, pstartdraw.Y + dy);
                y2_m1 = new XYint(pend.X, pstartdraw.Y - dy);
                x2_m0 = new XYint(pend.X - dy, pstartdraw.Y + dy);
                x2_m1 = new XYint(pend.X + dy, pstartdraw.Y - dy);

                using Font fon = new Font(_FontName, _Txtheight, _DrawFontStyle);

                int ancho = (int)len;
                // The box height is 1.5 times the font size, rounded to the nearest int. The box
                // bottom sits on the dimension line because textpos.Y is the line's Y minus this
                // height.
                int alto = Convert.ToInt32(_Txtheight * 1.5);

                //Mide el lenght  del texto
                int textlength = DrawTextParser.GetTextLength(_Text, _Settings.DrawControl, fon);
                int xorigen = 0;
                int leftlength = 0;
                //mide la caja 
                if (textlength > ancho)
                {
                    if (_Extend2Right)
                    {
                        xorigen = ancho + _Mark;
                        leftlength = textlength;
                    }
                    else
                    {
                        xorigen = -(textlength - ancho) / 2;
                    }
                    ancho = textlength;
                }

                textpos.X = xorigen;
                textpos.Y = pstartdraw.Y - alto;

                //Textbox:
                Rectangle rect = new Rectangle(textpos.X, textpos.Y, ancho, alto);

                //cota: me
                if (_drawLine)
                {
                    // The first and third strokes are the extension lines at each end, from
                    // _ExtOffset to _Offset. The middle stroke is the dimension line, lengthened
                    // by leftlength when the label extends to the right.
                    objGraphics.DrawLine(this._DrawPen, penddraw.X, penddraw.Y, pstartdraw.X, pstartdraw.Y);
                    objGraphics.DrawLine(this._DrawPen, pstartdraw.X, pstartdraw.Y, pend.X + leftlength, pend.Y);
                    objGraphics.DrawLine(this._DrawPen, pend.X, pend.Y, poffestdraw.X, poffestdraw.Y);
                }
                if (_drawMark)
                {
                    objGraphics.DrawLine(this._DrawPen, y1_m0.X, y1_m0.Y, y1_m1.X, y1_m1.Y);
                    objGraphics.DrawLine(this._DrawPen, y2_m0.X, y2_m0.Y, y2_m1.X, y2_m1.Y);

                    objGraphics.DrawLine(this._DrawPen, x1_m0.X, x1_m0.Y, x1_m1.X, x1_m1.Y);
                    objGraphics.DrawLine(this._DrawPen, x2_m0.X, x2_m0.Y, x2_m1.X, x2_m1.Y);
                }

                using StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;

                // Centred horizontally in rect. Because of the rotation, the label runs parallel
                // to the measured segment.
                objGraphics.DrawString(_Text, fon, _DrawTxtBrush, rect, sf);

                // ResetTransform restores identity, which also clears any transform the caller had
                // set on objGraphics before this call.
                objGraphics.ResetTransform();
            }
            catch
            {
                objGraphics.ResetTransform();
            }
        }

        #endregion

    }
}
