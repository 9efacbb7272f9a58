/*
 * Drawing elements for text, descriptions with a leader line and box, and variants of line, point,
 * polygon and description that carry pixel offsets. Each DrawMe either maps its start through
 * DrawSettings.GetScreenCoord when _Transform is set, or treats the stored coordinates as pixels
 * counted up from the bottom of the control. It then draws with GDI+ on the given Graphics, and
 * most drawing failures are swallowed by an empty catch. The variant classes set _TransformType
 * and fill _TransVectorList with pixel offsets. DrawStaticDescription applies a single offset
 * itself, adding X and subtracting Y. DrawTextParser measures text width, either exactly through a
 * Graphics created for the control or approximately from per-character factors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace REX.Common.Engine.Controls
{
    /// <summary>
    /// Description which is not moved
    /// </summary>
    public class DrawStaticDescription : DrawElement
    {
        public XYdbl _PointStart;
        /// <summary>
        /// Pixel offset, with Y pointing up, from the anchor to the bottom-left corner of the label
        /// box. A leader line is drawn along it.
        /// </summary>
        public XYdbl _LineVector;
        public double _RectWidth;
        public double _RectHeight;
        public string _Text;
        /// <summary>
        /// Font size passed to the Font constructor. The label box is 1.5 times this value tall in
        /// pixels.
        /// </summary>
        public int _Txtheight;

        public Brush _DrawTxtBrush;
        public FontStyle _DrawFontStyle;
        public string _FontName;

        public bool _DrawLine;
        public bool _DrawRect;

        public DrawStaticDescription(bool in_DrawLine, bool in_DrawRect, Brush in_TxtBrush, FontStyle in_TxtStyle, string in_FontName, int in_TxtHeight, Pen in_Pen, Brush in_Brush, XYdbl in_Start, XYdbl in_Vector, string in_Text, DrawSettings in_Settings, DrawLayer in_Layer, int in_Id, bool in_Transform)
            : base(in_Pen, in_Brush, in_Settings, in_Layer, in_Id, in_Transform, false, DrawElementType.desc, false, 0)
        {
            _PointStart = in_Start;
            _DrawBrush = in_Brush;

            _LineVector = in_Vector;
            _Text = in_Text;

            _DrawTxtBrush = in_TxtBrush;
            _DrawFontStyle = in_TxtStyle;
            _FontName = in_FontName;
            _Txtheight = in_TxtHeight;

            _DrawLine = in_DrawLine;
            _DrawRect = in_DrawRect;
        }

        public XYdbl PointStart
        {
            get { return _PointStart; }
            set { _PointStart = value; }
        }
        public XYdbl LineVector
        {
            get { return _LineVector; }
            set { _LineVector = value; }
        }

        public double RectWidth
        {
            get { return _RectWidth; }
            set { _RectWidth = value; }
        }
        public double RectHeight
        {
            get { return _RectHeight; }
            set { _RectHeight = value; }
        }

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        public int Txtheight
        {
            get { return _Txtheight; }
            set { _Txtheight = value; }
        }

        public Brush DrawTxtBrush
        {
            get { return _DrawTxtBrush; }
            set { _DrawTxtBrush = value; }
        }
        public FontStyle DrawFontStyle
        {
            get { return _DrawFontStyle; }
            set { _DrawFontStyle = value; }
        }
        public string FontName
        {
            get { return _FontName; }
            set { _FontName = value; }
        }

        public bool DrawLine
        {
            get { return _DrawLine; }
            set { _DrawLine = value; }
        }
        public bool DrawRect
        {
            get { return _DrawRect; }
            set { _DrawRect = value; }
        }

        /// <summary>
        /// Drawing method
        /// </summary>
        /// <param name="objGraphics"></param>
        public override void DrawMe(Graphics objGraphics)
        {
            // A null _Text throws inside the try and is swallowed, so nothing is drawn, just as
            // for empty or whitespace-only text.
            XYint p1, p2 = new XYint(), p3 = new XYint();
            try
            {
                if (_Text.Trim() != "")
                {
                    // When _Transform is false, _PointStart is read as pixels with Y measured from
                    // the bottom. The casts truncate.
                    if (_Transform)
                        p1 = _Settings.GetScreenCoord(_PointStart);
                    else
                        p1 = new XYint((int)_PointStart.X, _Settings.ControlHeight - (int)_PointStart.Y);

                    // The offset applies only when the list holds exactly one vector, as
                    // DrawTransStaticDescription sets it. Y is subtracted because offsets are Y-up
                    // while control rows grow downward.
                    if (_TransformType == true && _TransVectorList.Count == 1)
                    {
                        p1.X += _TransVectorList[0].X;
                        p1.Y -= _TransVectorList[0].Y;
                    }

                    p2.X = p1.X + Convert.ToInt32(_LineVector.X);
                    p2.Y = p1.Y - Convert.ToInt32(_LineVector.Y);

                    using Font font = new Font(_FontName, _Txtheight, _DrawFontStyle);
                    // The box width comes from measuring the text with the real font on the
                    // control, and the box height is 1.5 times the font size. For example, a size
                    // of 10 gives 15.
                    int szerokosc = DrawTextParser.GetTextLength(_Text, _Settings.DrawControl, font);
                    int wysokosc = System.Convert.ToInt32(_Txtheight * 1.5);

                    p3.X = p2.X;
                    p3.Y = p2.Y - wysokosc;

                    // Example: p1 (100,300), vector (20,30), size 10 and a text 60 pixels wide
                    // give p2 (120,270) and p3 (120,255). The box is then 60 by 15 pixels with its
                    // bottom-left corner at p2.
                    Rectangle re = new Rectangle(p3.X, p3.Y, szerokosc, wysokosc);

                    if (_DrawLine)
                    {
                        // A zero vector draws no leader line, because start and end would
                        // coincide.
                        if (_LineVector.X != 0 || _LineVector.Y != 0)
                        {
                            objGraphics.DrawLine(_DrawPen, p1.X, p1.Y, p2.X, p2.Y);
                        }
                    }

                    if (_DrawRect)
                    {
                        // The fill comes before the outline so the border stays visible on top of
                        // it.
                        if (_DrawBrush != null)
                            objGraphics.FillRectangle(_DrawBrush, re);
                        if (_DrawPen != null)
                            objGraphics.DrawRectangle(_DrawPen, re);
                    }

                    using StringFormat F = new StringFormat();
                    // Centres the text horizontally inside the measured box.
                    F.Alignment = StringAlignment.Center;
                    objGraphics.DrawString(_Text, font, _DrawTxtBrush, re, F);
                }
            }
            catch { }
        }
    }

    /// <summary>
    /// Draws text at a fixed font size that does not follow the zoom. The base receives a null pen,
    /// because only the brush is used.
    /// </summary>
    public class DrawStaticText : DrawElement
    {
        public XYdbl _PointStart;
        public int _height;
        public System.Drawing.FontStyle _DrawFontStyle;
        public string _FontName;
        public string _Text;

        public DrawStaticText(System.Drawing.Brush in_Brush, System.Drawing.FontStyle in_Style, string in_FontName, XYdbl in_Start, int in_Height, string in_Text, DrawSettings in_Settings, DrawLayer in_Layer, int in_Id, bool in_Transform)
            : base(null, in_Brush, in_Settings, in_Layer, in_Id, in_Transform, false, DrawElementType.sText, false, 0)
        {
            _PointStart = in_Start;
            _height = in_Height;
            _DrawFontStyle = in_Style;
            _FontName = in_FontName;
            _Text = in_Text;
        }

        public XYdbl PointStart
        {
            get { return _PointStart; }
            set { _PointStart = value; }
        }

        public int height
        {
            get { return _height; }
            set { _height = value; }
        }

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public System.Drawing.FontStyle DrawFontStyle
        {
            get { return _DrawFontStyle; }
            set { _DrawFontStyle = value; }
        }
        public string FontName
        {
            get { return _FontName; }
            set { _FontName = value; }
        }

        public override void DrawMe(System.Drawing.Graphics objGraphics)
        {
            XYint po;
            if (_Transform)
                po = _Settings.GetScreenCoord(_PointStart);
            else
                po = new XYint((int)_PointStart.X, _Settings.ControlHeight - (int)_PointStart.Y);

            using System.Drawing.Font txtFont = new Font(_FontName, _height, _DrawFontStyle);
            // DrawString with an x, y pair places the top-left of the text at this point. Creating
            // the Font happens outside the try, so a failure there is not swallowed.
            float pox = po.X;
            float poy = po.Y;
            try
            {
                objGraphics.DrawString(_Text, txtFont, this.DrawBrush, pox, poy);
            }
            catch { }
        }
    }

    /// <summary>
    /// Text which is drawn on the control
    /// </summary>
    public class DrawText : DrawElement
    {

        /// <summary>
        /// _height is in real units when _Transform is set, and is converted by GetLength so the
        /// text scales with the zoom. Otherwise it is used directly as the font size.
        /// </summary>
        private XYdbl _PointStart;
        private double _height;
        private System.Drawing.FontStyle _DrawFontStyle;
        private string _FontName;
        private string _Text;

        public DrawText(System.Drawing.Brush in_Brush, System.Drawing.FontStyle in_Style, string in_FontName, XYdbl in_Start, double in_Height, string in_Text, DrawSettings in_Settings, DrawLayer in_Layer, int in_Id, bool in_Transform)
            : base(null, in_Brush, in_Settings, in_Layer, in_Id, in_Transform, false, DrawElementType.Text, false, 0)
        {
            _PointStart = in_Start;
            _height = in_Height;

            _DrawFontStyle = in_Style;
            _FontName = in_FontName;
            _Text = in_Text;
        }

        public XYdbl PointStart
        {
            get { return _PointStart; }
            set { _PointStart = value; }
        }
        public double height
        {
            get { return _height; }
            set { _height = value; }
        }

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        public System.Drawing.FontStyle DrawFontStyle
        {
            get { return _DrawFontStyle; }
            set { _DrawFontStyle = value; }
        }
        public string FontName
        {
            get { return _FontName; }
            set { _FontName = value; }
        }

        public override void DrawMe(System.Drawing.Graphics objGraphics)
        {
            XYint po;
            int length;
            if (_Transform)
            {
                po = _Settings.GetScreenCoord(_PointStart);
                // Example: height 0.5 at 40 pixels per real unit gives font size 20.
                length = _Settings.GetLength(_height);
            }
            else
            {
                po = new XYint((int)_PointStart.X, _Settings.ControlHeight - (int)_PointStart.Y);
                length = (int)_height;
            }

            // A size that truncates to 0 or less is skipped, because Font rejects non-positive
            // sizes.
            if (length <= 0) return;

            using System.Drawing.Font txtFont = new Font(_FontName, length, _DrawFontStyle);
            float pox = po.X;
            float poy = po.Y;
            try
            {
                objGraphics.DrawString(_Text, txtFont, this.DrawBrush, pox, poy);
            }
            catch { }
        }
    }

    public static class DrawTextParser
    {
        /// <summary>
        /// Control.Handle creates the window handle if it does not exist yet. The measured width is
        /// rounded up to a whole pixel.
        /// </summary>
        public static int GetTextLength(string in_Text, Control in_c, Font in_Font)
        {
            using Graphics gr = Graphics.FromHwnd(in_c.Handle);

            SizeF size;
            size = gr.MeasureString(in_Text, in_Font);
            return Convert.ToInt32(Math.Ceiling(size.Width));
        }

        /// <summary>
        /// Sums per-character estimates and rounds up. For example, "a, b" at height 10 gives 10 +
        /// 3 + 2 + 10 = 25.
        /// </summary>
        public static int GetTextLengthApproximate(string in_Text, int in_TxtHeight)
        {
            char[] Sign = in_Text.ToCharArray();

            double Length = 0;
            foreach (char c in Sign)
            {
                Length += GetCharLength(c, in_TxtHeight);
            }
            return Convert.ToInt32(Math.Ceiling(Length));
        }

        /// <summary>
        /// A space counts as 0.2 of the height, the listed narrow punctuation as 0.3, and every
        /// other character as the full height.
        /// </summary>
        public static double GetCharLength(char in_Sign, int in_TxtHeight)
        {
            switch (in_Sign)
            {
                case ' ': return 0.2 * in_TxtHeight;

                case '.':
                case ',':
                case '|':
                case '[':
                case ']':
                case '{':
                case '}':
                case ';':
                case ':':
                case '\"': return 0.3 * in_TxtHeight;

                default: return in_TxtHeight; ;
            }
        }
    }

    public class DrawTransLine : DrawLine
    {
        public DrawTransLine(Pen in_Pen, XYdbl in_Start, XYdbl in_End, XYint in_VekStart, XYint in_VekEnd, DrawSettings in_Settings, DrawLayer in_Layer, int in_Id, bool in_Transform, bool in_AnalyzeSelect, int in_shadow, bool in_virtual)
            : base(in_Pen, in_Start, in_End, in_Settings, in_Layer, in_Id, in_Transform, in_AnalyzeSelect, in_shadow, in_virtual)
        {
            // Clearing first ensures that index 0 holds the start offset and index 1 the end
            // offset, which the two properties rely on.
            _TransVectorList.Clear();
            _TransformType = true;

            _TransVectorList.Add(in_VekStart);
            _TransVectorList.Add(in_VekEnd);
        }

        public XYint VectorStart
        {
            get { return _TransVectorList[0]; }
            set { _TransVectorList[0] = value; }
        }
        public XYint VectorEnd
        {
            get { return _TransVectorList[1]; }
            set { _TransVectorList[1] = value; }
        }
    }

    public class DrawTransPoint : DrawPoint
    {
        public DrawTransPoint(Brush in_Brush, XYdbl in_Start, int in_Height, XYint in_VekStart, DrawSettings in_Settings, DrawLayer in_Layer, int in_Id, bool in_Transform, bool in_AnalyzeSelect, bool in_virtual, int in_shadow)
            : base(in_Brush, in_Start, in_Height, in_Settings, in_Layer, in_Id, in_Transform, in_AnalyzeSelect, in_virtual, in_shadow)
        {
            // Single pixel offset at index 0, read and written by VectorStart.
            _TransVectorList.Clear();
            _TransVectorList.Add(in_VekStart);
            _TransformType = true;
        }
        public XYint VectorStart
        {
            get { return _TransVectorList[0]; }
            set { _TransVectorList[0] = value; }
        }
    }

    public class DrawTransPolygon : DrawPolygon
    {
        public DrawTransPolygon(Pen in_Pen, Brush in_Brush, List<XYdbl> in_PointTab, List<XYint> in_TransVecTab, DrawSettings in_Settings, DrawLayer in_Layer, bool in_Close, int in_Id, bool in_Transform, bool in_AnalyzeSelect, bool in_virtual, int in_shadow)
            : base(in_Pen, in_Brush, in_PointTab, in_Settings, in_Layer, in_Close, in_Id, in_Transform, in_AnalyzeSelect, in_virtual, in_shadow)
        {
            // Stores the caller's list reference, so later changes to that list are seen by this
            // element and the reverse.
            _TransVectorList = in_TransVecTab;
            _TransformType = true;
        }
        public List<XYint> VectorTab
        {
            get { return _TransVectorList; }
            set { _TransVectorList = value; }
        }
    }

    public class DrawTransStaticDescription : DrawStaticDescription
    {
        public DrawTransStaticDescription(bool in_DrawLine, bool in_DrawRect, Brush in_TxtBrush, FontStyle in_TxtStyle, string in_FontName, int in_TxtHeight, Pen in_Pen, Brush in_Brush, XYdbl in_Start, XYdbl in_Vector, XYint in_TransVector, string in_Text, DrawSettings in_Settings, DrawLayer in_Layer, int in_Id, bool in_Transform)
            : base(in_DrawLine, in_DrawRect, in_TxtBrush, in_TxtStyle, in_FontName, in_TxtHeight, in_Pen, in_Brush, in_Start, in_Vector, in_Text, in_Settings, in_Layer, in_Id, in_Transform)
        {
            // A single offset makes DrawStaticDescription.DrawMe shift the anchor by this pixel
            // vector.
            _TransformType = true;
            _TransVectorList.Clear();
            _TransVectorList.Add(in_TransVector);
        }
    }
}
