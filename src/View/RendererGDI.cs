using System;
using System.Drawing;
using System.Windows.Forms;
using REX.ATimberFraming.Model;



namespace REX.ATimberFraming.View
{
    public class RendererGDI : Renderer
    {
        #region Variables

        // Private variables
        protected Font _Font;
        protected Font _FontBold;
        protected Graphics _Viewer;
        protected Graphics _g;   // Buffer
        protected Bitmap _BackBuffer;


        private Model.Point _pBis1 = new Model.Point();
        private Model.Point _pBis2 = new Model.Point();
        private SolidBrush _dynBrush = new SolidBrush(Color.Black);
        private SolidBrush _TextBrush = new SolidBrush(Color.FromArgb(0));

        #endregion

        #region Constructors and destructors

        public RendererGDI()  
        {
            // Font sizes are in pixels, so text size does not follow the display's DPI setting.
            _Font = new Font(_FontName, _FontSize, FontStyle.Regular, GraphicsUnit.Pixel);
            _FontBold = new Font(_FontName, _FontSize, FontStyle.Bold, GraphicsUnit.Pixel);

            _BackBuffer = null;

            _Type = ViewerType.GDI;
        }

        public RendererGDI(Control ctrl) : base(ctrl)
        {
            _Font = new Font(_FontName, _FontSize, FontStyle.Regular, GraphicsUnit.Pixel);
            _FontBold = new Font(_FontName, _FontSize, FontStyle.Bold, GraphicsUnit.Pixel);

            _BackBuffer = null;

            _Type = ViewerType.GDI;
        }

        #endregion


        #region Implementation Renderer Objet

        /// <summary>
        /// Begins the scene
        /// </summary>
        public override void Begin()
        {
			// SetViewport must have run first, since it creates _BackBuffer. Each frame is drawn
			// into this bitmap, and End copies it to the control.
			_g = Graphics.FromImage(_BackBuffer);

            _g.Clear(_ClearColor);           
            _g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
            _g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
			
            base.Begin();
        }
		
        /// <summary>
        /// Ends the scene
        /// </summary>
        public override void End()
        {
            base.End();

            // The buffer's Graphics is released before the bitmap is copied to the screen, so the
            // copy includes every drawing call of the frame.
            _g.Dispose();
            _Viewer.DrawImageUnscaled(_BackBuffer, 0, 0);
        }

        /// <summary>
        /// Sets the viewport
        /// </summary>
        /// <param name="x">X drawing coordinate</param>
        /// <param name="y">Y drawing coordinate</param>
        /// <param name="width">Width in pixels</param>
        /// <param name="height">Height in pixels</param>
        public override void SetViewport(int x, int y, int width, int height)
        {
            base.SetViewport(x, y, width, height);

            // The old buffer Graphics is dropped and the control's Graphics is recreated. Begin
            // must run again before any drawing call.
            _g = null;
            _Viewer?.Dispose();
            _Viewer = _ParentCtrl.CreateGraphics();

			// The bitmap is rebuilt only when its size differs from the viewport, so repeated
			// calls at the same size keep the existing buffer.
			if (_BackBuffer == null || _BackBuffer.Width != _Viewport.Width || _BackBuffer.Height != _Viewport.Height)
			{
				if (_BackBuffer != null) _BackBuffer.Dispose();
				
				_BackBuffer = new Bitmap(_Viewport.Width, _Viewport.Height);
			}
        } // SetViewport

        /// <summary>
        /// Draws a line using two points
        /// </summary>
        /// <param name="pen"></param>
        /// <param name="p1">Point p1</param>
        /// <param name="p2">Point p2</param>
        public override void DrawLine(Pen pen, Model.Point p1, Model.Point p2)
        {
            // This works on the scratch points rather than on p1 and p2. Each point is transformed
            // and then passed to Division, in that order, as in the line and polygon paths;
            // DrawRectangle skips Division.
            _pBis1.Set(p1);
            _pBis2.Set(p2);

            Transform(_pBis1);
            Transform(_pBis2);
			
			Division(_pBis1);
			Division(_pBis2);
			
			// Any exception from the GDI+ call is dropped, so a line that cannot be drawn is
			// simply missing from the frame.
			try
			{
	            _g.DrawLine(pen, (float)_pBis1.X, (float)_pBis1.Y, (float)_pBis2.X, (float)_pBis2.Y);
			}
			catch{}
        }

        /// <summary>
        /// Draws a vector
        /// </summary>
        /// <param name="pen">Pen</param>
        /// <param name="p1">P1</param>
        /// <param name="p2">P2 delta vector</param>
        public override void DrawVector(Pen pen, Model.Point p1, Model.Point p2)
		{
            // p2 is an offset, so the end point is p1 + p2, formed before either point is
            // transformed.
            tmpP1.Set(p1);
            tmpP1.Add(p2);
            _pBis1.Set(p1);

            Transform(_pBis1);
            Transform(tmpP1);
            Division(_pBis1);
            Division(tmpP1);

            _g.DrawLine(pen, (float)_pBis1.X, (float)_pBis1.Y, (float)tmpP1.X, (float)tmpP1.Y);
        } // DrawVector

        /// <summary>
        /// Draws a rectangle
        /// </summary>
        /// <param name="pen">Pen to draw rectangle</param>
        /// <param name="brush">Brush to fill rectangle</param>
        /// <param name="x">Rectangle x coordinate</param>
        /// <param name="y">Rectangle y coordinate</param>
        /// <param name="width">Rectangle width</param>
        /// <param name="height">Ractangle Height</param>
        protected override void DrawRectangle(Pen pen, Brush brush, float x, float y, float width, float height)
        {
            tmpP1.Set(x, y, 0);
            tmpP2.Set(x + width, y + height, 0);

            Transform(tmpP1);
            Transform(tmpP2);

            // A transform can reverse corner order on either axis. Taking min and max gives GDI+ a
            // top-left corner and non-negative sizes: transformed corners (10,50) and (40,20)
            // become x 10, y 20, width 30, height 30.
            double _minx = Math.Min(tmpP1.X, tmpP2.X);
            double _miny = Math.Min(tmpP1.Y, tmpP2.Y);
            double _maxx = Math.Max(tmpP1.X, tmpP2.X);
            double _maxy = Math.Max(tmpP1.Y, tmpP2.Y);

            tmpP1.Set(_minx, _miny, 0);
            tmpP2.Set(_maxx, _maxy, 0);

            if (brush != null)
            {
                _g.FillRectangle(brush, (float)tmpP1.X, (float)tmpP1.Y, (float)Math.Abs(tmpP2.X - tmpP1.X), (float)Math.Abs(tmpP2.Y - tmpP1.Y));
            }

            _g.DrawRectangle(pen, (float)tmpP1.X, (float)tmpP1.Y, (float)Math.Abs(tmpP2.X - tmpP1.X), (float)Math.Abs(tmpP2.Y - tmpP1.Y));
        } // DrawRectangle


        /// <summary>
        /// Draws the poly lineElem
        /// </summary>
        /// <param name="pen">Pen</param>
        /// <param name="brush">Brush</param>
        /// <param name="poly">Points</param>
        public override void DrawPoly(Pen pen, Color brush, Model.Point[] poly)
        {
            // Fresh arrays are allocated on every call, and the transformed results stay in _poly
            // and _polyf afterwards.
            _poly = new Model.Point[poly.Length];
            _polyf = new PointF[poly.Length];

            for (int i = 0; i < poly.Length; i++)
            {
                _poly[i] = new Model.Point(poly[i].X, poly[i].Y, poly[i].Z);
                Transform(_poly[i]);
            }

			for (int i = 0 ; i < _poly.Length ; i++)
				Division(_poly[i]);

            for (int i = 0; i < _poly.Length; i++)
            {
                _polyf[i] = new PointF((float)_poly[i].X, (float)_poly[i].Y);
            }

            // Culling here comes from the Culling property, while the overload below takes it from
            // cullFace. When the polygon is drawn, it is always filled, but outlined only when a
            // pen is given.
            if ((IsPolyVisible(_polyf) || !Culling))
            {
                _dynBrush.Color = brush;
                _g.FillPolygon(_dynBrush, _polyf);

                if (pen != null)
                {
                    _g.DrawPolygon(pen, _polyf);
                }
            }
        } // DrawPoly

        /// <summary>
        /// Draws the poly lineElem
        /// </summary>
        /// <param name="pen">Pen</param>
        /// <param name="brush">Brush</param>
        /// <param name="poly">Points</param>
        /// <param name="cullFace">Culling</param>
        public override void DrawPoly(Pen pen, Color brush, Model.Point[] poly, bool cullFace)
        {
            // Unlike the overload above, this one keeps no transformed points after the call.
            PointF[] polyf = new PointF[poly.Length];

            int i = 0;
            foreach(Model.Point p in poly)
            {
                _pBis1.Set(p);
                Transform(_pBis1);
                Division(_pBis1);
                polyf[i] = new PointF((float)_pBis1.X, (float)_pBis1.Y);
                i++;
            }

            if ((IsPolyVisible(polyf) || !cullFace))
            {
                _dynBrush.Color = brush;
                _g.FillPolygon(_dynBrush, polyf);

                if (pen != null)
                {
                    _g.DrawPolygon(pen, polyf);
                }
            }
        } // DrawPoly

        /// <summary>
        /// Draws plain text
        /// </summary>
        /// <param name="str">String to be drawn</param>
        /// <param name="x">X drawing coordinate</param>
        /// <param name="y">Y drawing coordinate</param>
        public override void DrawString(string str, int x, int y)
        {
            // The shared text brush takes _FontColor on each call, because the colour overload
            // below also changes it.
            _TextBrush.Color = _FontColor;
            _g.DrawString(str, _Font, _TextBrush, x, y);
        } // DrawString

        /// <summary>
        /// Draws plain text
        /// </summary>
        /// <param name="str">String to be drawn</param>
        /// <param name="x">X drawing coordinate</param>
        /// <param name="y">Y drawing coordinate</param>
        /// <param name="color">Drawing color</param>
        /// <param name="bold">Font bolder</param>
        public override void DrawString(string str, int x, int y, Color color, bool bold)
        {
            _TextBrush.Color = color;
            if (bold) _g.DrawString(str, _FontBold, _TextBrush, x, y);
            else _g.DrawString(str, _Font, _TextBrush, x, y);
        } // DrawString

        /// <summary>
        /// Draw a string using color and brush on coord X, Y
        /// </summary>
        /// <param name="str">String</param>
        /// <param name="x">Coord X</param>
        /// <param name="y">Coord Y</param>
        /// <param name="brush">Brush</param>
        public override void DrawString(string str, int x, int y, Brush brush)
        {
            _g.DrawString(str, _Font, brush, x, y);
        }

        /// <summary>
        /// Draw a string using color and brush on coord X, Y
        /// </summary>
        /// <param name="str">String</param>
        /// <param name="x">Coord X</param>
        /// <param name="y">Coord Y</param>
        /// <param name="brush">Brush</param>
        /// <param name="font">Font</param>
        public override void DrawString(string str, int x, int y, Brush brush, Font font)
        {
            _g.DrawString(str, font, brush, x, y);
        }

        /// <summary>
        /// Initializes the renderer
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            _ViewerVersion = "GDI+";
        } // Initialize

        #endregion
    }
}
