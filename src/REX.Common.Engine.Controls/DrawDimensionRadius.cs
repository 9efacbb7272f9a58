/*
 * Draws a radius dimension as a line from the start point to the end point with a two-stroke
 * arrowhead at the end. It uses the same rotate-about-start local frame as the linear dimension.
 * The transform is then reset, and the label is drawn upright: at the end point when _Up is set,
 * otherwise at the start point. On any exception the transform is reset as well.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace REX.Common.Engine.Controls
{
	public class DrawDimensionRadius : DrawDimension
    {
        #region Constructor and destructor

        public DrawDimensionRadius(Brush in_TxtBrush, FontStyle in_TxtStyle, string in_FontName, int in_TxtHeight,
            Pen in_Pen,
            XYdbl in_Start,
            XYdbl in_End,
            bool in_up,
            int in_Mark,
            string in_Text,
            DrawSettings in_Settings,
            DrawLayer in_Layer,
            int in_Id,
            bool in_Transform)
      : base(in_TxtBrush, in_TxtStyle, in_FontName, in_TxtHeight, in_Pen, null, in_Start, in_End, in_up, in_Mark, in_Text, in_Settings, in_Layer, in_Id, in_Transform)
        {
        }

        #endregion

        #region Implementation methods

        public override void DrawMe(Graphics objGraphics)
        {
            XYdbl diff = PointEnd.SubstractVector(PointStart);
            double len = diff.GetLength();
            diff = diff.GetUnitVector();

            // The segment angle in degrees, negated for the Y-down screen. For example, a segment
            // pointing straight up in drawing space gives -90°.
            double ang = -Math.Atan2(diff.Y, diff.X) * 180.0 / Math.PI;

            XYint pstart;
            XYint pend;

            XYint textpos = new XYint();

            try
            {
                if (_Transform)
                {
                    pstart = _Settings.GetScreenCoord(_PointStart);
                    // The screen positions of both points are kept so that the label can be placed
                    // after the rotation is removed.
                    pend = _Settings.GetScreenCoord(_PointEnd);
                    len = _Settings.GetLength(len);
                }
                else
                {
                    pstart = new XYint((int)_PointStart.X, _Settings.ControlHeight - (int)_PointStart.Y);
                    pend = new XYint((int)_PointEnd.X, _Settings.ControlHeight - (int)_PointEnd.Y);
                }

                // Prepend rotates first and then translates, so local (0,0) is the start point and
                // local +X runs toward the end point.
                objGraphics.TranslateTransform(pstart.X, pstart.Y, MatrixOrder.Prepend);
                objGraphics.RotateTransform((float)ang, MatrixOrder.Prepend);

                int M = _Mark;
                XYint p_diag1, p_diag2, pa, pc;
                pa = new XYint((int)len, 0);
                // Both arrowhead strokes meet at local (len, 0). With len 100 and M 6, they end at
                // (94, 6) and (94, -6), forming a 45° head.
                p_diag1 = new XYint((int)len - M, M);
                pc = new XYint((int)len, 0);
                p_diag2 = new XYint((int)len - M, -M);

                using Font fon = new Font(_FontName, _Txtheight, _DrawFontStyle);
                int alto = Convert.ToInt32(_Txtheight * 1.5);

                objGraphics.DrawLine(this._DrawPen, 0, 0, (int)len, 0);
                objGraphics.DrawLine(this._DrawPen, pa.X, pa.Y, p_diag1.X, p_diag1.Y);
                objGraphics.DrawLine(this._DrawPen, pc.X, pc.Y, p_diag2.X, p_diag2.Y);
               
                // The rotation is removed before drawing the label, so the text stays horizontal
                // at a plain screen point.
                objGraphics.ResetTransform();

                // The text's top-left corner is placed at the chosen point, not centred on it.
                if (_Up)
                {
                    objGraphics.DrawString(_Text, fon, _DrawTxtBrush, (float)pend.X, (float)pend.Y);
                }
                else
                {
                    objGraphics.DrawString(_Text, fon, _DrawTxtBrush, (float)pstart.X, (float)pstart.Y);
                }

                objGraphics.ResetTransform();
            }
            catch
            {
                // Clears the transform on failure too, so a rotated frame is not left on
                // objGraphics.
                objGraphics.ResetTransform();
            }


        }

        #endregion

    }
}
