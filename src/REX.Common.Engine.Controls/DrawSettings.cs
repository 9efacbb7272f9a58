/*
 * Holds the view state of a 2D drawing control and converts between real coordinates, where Y
 * grows upward, and control pixels, where (0,0) is the top-left corner. The view state is a real
 * range (RangeOrigin, width, height), a Zoom factor and a ZoomOrigin that marks the real point at
 * the bottom-left of the control. Every conversion uses the scale ControlWidth / width * Zoom, so
 * width and Zoom must be non-zero and ZoomOrigin must be assigned before any conversion, pan or
 * zoom is called. Pan and zoom methods change the fields of the ZoomOrigin object in place. The
 * grid methods round the spacing to 1, 2 or 5 times a power of ten and keep the rounding
 * remainder, which DrawGridText uses to thin out grid labels.
 */
using System;
using System.Drawing;

namespace REX.Common.Engine.Controls
{
    public class DrawSettings
    {
        /// <summary>
        /// Real point that the three-argument SetZoomOrigin copies into ZoomOrigin when the zoom
        /// drops to 1 or below.
        /// </summary>
        private XYdbl _RangeOrigin;
        private double _width;
        private double _height;
        /// <summary>
        /// Multiplies the base scale ControlWidth / width. It is 0 until assigned, and GetRealCoord
        /// and the grid methods divide by it.
        /// </summary>
        private double _Zoom;
        private XYdbl _ZoomOrigin;
        private int _GridPointSize;
        private double _GridSpacement;
        /// <summary>
        /// Number of grid intervals across the zoomed width. SetGridSpacement falls back to a
        /// spacing of 1 when this is 0.
        /// </summary>
        private double _GridSpacementCount;
        private int _axisGridLength;
        private int _GridDescriptRepeat;
        private Font _GridFont;
        private Brush _GridBrush;
        private UnitParser _UnitMenager;
        private XYdbl _GridStartPoint;
        private REXDrawingControl2D _DrawControl;
        /// <summary>
        /// Leading digit of the unrounded spacing minus the chosen 1, 2 or 5 step. For example,
        /// 3.75 rounded to 5 stores -1.25. DrawGridText reads it to draw every label, every second
        /// label or every third label.
        /// </summary>
        private double _HelpGridSpacement = 0;

        public DrawSettings(REXDrawingControl2D in_DCont)
        {
            _DrawControl = in_DCont;
            // GridStartPoint has no setter and is only ever replaced by new objects, so it is
            // never null.
            _GridStartPoint = new XYdbl();
        }

        /// <summary>
        /// Staring point of display 
        /// </summary>
        public XYdbl RangeOrigin
        {
            get { return _RangeOrigin; }
            set { _RangeOrigin = value; }
        }

        /// <summary>
        /// Range display width
        /// </summary>
        public double width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// Range display height
        /// </summary>
        public double height
        {
            get { return _height; }
            set { _height = value; }
        }

        public double Zoom
        {
            get { return _Zoom; }
            set { _Zoom = value; }
        }

        public XYdbl ZoomOrigin
        {
            get { return _ZoomOrigin; }
            set { _ZoomOrigin = value; }
        }

        /// <summary>
        /// Width of control where image is drawing
        /// </summary>
        public int ControlWidth
        {
            get { return _DrawControl.Width; }
        }

        /// <summary>
        /// Height of control where image is drawing
        /// </summary>
        public int ControlHeight
        {
            get { return _DrawControl.Height; }
        }

        public int GridPointSize
        {
            get { return _GridPointSize; }
            set { _GridPointSize = value; }
        }

        public double GridSpacement
        {
            get { return _GridSpacement; }
            set { _GridSpacement = value; }
        }

        public double GridSpacementCount
        {
            get { return _GridSpacementCount; }
            set { _GridSpacementCount = value; }
        }

        public int axisGridLength
        {
            get { return _axisGridLength; }
            set { _axisGridLength = value; }
        }

        public int GridDescriptRepeat
        {
            get { return _GridDescriptRepeat; }
            set { _GridDescriptRepeat = value; }
        }

        public Font GridFont
        {
            get { return _GridFont; }
            set { _GridFont = value; }
        }

        public Brush GridBrush
        {
            get { return _GridBrush; }
            set { _GridBrush = value; }
        }

        public UnitParser UnitMenager
        {
            get { return _UnitMenager; }
            set { _UnitMenager = value; }
        }

        public XYdbl GridStartPoint
        {
            get { return _GridStartPoint; }
        }

        public REXDrawingControl2D DrawControl
        {
            get { return _DrawControl; }
        }

        public double GetCurrentRealHeight()
        {
            // Real height visible at the current zoom. For example, height 20 at Zoom 2 gives 10.
            return _height / Zoom;
        }

        /// <summary>
        /// Note the parameter order (height, then width). The real height is kept and the real
        /// width is rescaled to the new aspect ratio, so with height 10 and a new size of 200 by
        /// 400 the width becomes 20. The call does nothing if the current or the new size has a
        /// side of 0 or less.
        /// </summary>
        public void SetNewControlSize(int in_height, int in_width)
        {
            if ((ControlHeight > 0) && (ControlWidth > 0)
                && in_height > 0 && in_width > 0)
            {
                width = (height * in_width) / in_height;

                SetGridSpacement();
            }
        }

        /// <summary>
        /// Calculate screen coordinates for moving x,y coordinates point (0,0)- left bottom corner
        /// </summary>
        /// <param name="in_Point">Point to recalculation</param>
        /// <returns></returns>
        public XYint GetScreenCoord(XYdbl in_Point)
        {
            // Zm is pixels per real unit at zoom 1. Example: ControlWidth 800, width 40, Zoom 2,
            // ZoomOrigin (0,0), ControlHeight 600 and point (5,3) give X = (int)(20*5*2) = 200 and
            // Y = 600 - 120 = 480. Y is subtracted from ControlHeight because control rows grow
            // downward. The int casts truncate toward zero.
            double Zm = ControlWidth / width;
            XYint S_Point = new XYint();
            //przemieszczenie o roznice wyboru punktu poczatku obszaru wyswietlanej grafiki
            S_Point.X = (int)(Zm * (in_Point.X - ZoomOrigin.X) * Zoom);
            //przemieszczenie o wielkosc tego obszaru
            S_Point.Y = ControlHeight - (int)(Zm * (in_Point.Y - ZoomOrigin.Y) * Zoom);
            return S_Point;
        }

        /// <summary>
        /// Calculate real coordinates for control point coordinates (0,0)- left top corner
        /// </summary>
        /// <param name="in_Point">Point to recalculation</param>
        /// <returns></returns>
        public XYdbl GetRealCoord(XYint in_Point)
        {
            // Inverse of GetScreenCoord, apart from its truncation. With the numbers above, pixel
            // (200,480) gives X = 0.05*200/2 = 5 and Y = 0.05*(120/2) = 3.
            double Zm = width / ControlWidth;

            XYdbl object_pt = new XYdbl();
            object_pt.X = Zm * in_Point.X / Zoom + ZoomOrigin.X;
            object_pt.Y = Zm * ((ControlHeight - in_Point.Y) / Zoom) + (ZoomOrigin.Y);

            return object_pt;
        }

        /// <summary>
        /// Calculate screen lenght (scale 1:1 nie zalezy scaly modelu -size on the monitor)
        /// </summary>
        /// <param name="in_Length"></param>
        /// <returns></returns>
        public int GetLength(double in_Length)
        {
            // Converts a real length to pixels at the current zoom. For example, width 40 on an
            // 800 pixel control at Zoom 2 turns 1.5 into 60.
            double Zm = ControlWidth / width;
            return (int)(Zm * in_Length * Zoom);
        }

        /// <summary>
        /// Check if point is in range
        /// </summary>
        /// <param name="in_Point"></param>
        /// <returns></returns>
        public bool CheckInRange(XYdbl in_Point)
        {
            bool X_In, Y_In;
            // Z is pixels per real unit, so ControlWidth / Z equals width / Zoom, the visible real
            // span. The comparisons are strict, so points exactly on a view edge count as outside.
            double Z = (Zoom) * (ControlWidth / width);
            X_In = false;
            Y_In = false;
            if (in_Point.X > ZoomOrigin.X && in_Point.X < ZoomOrigin.X + ControlWidth / Z)
                X_In = true;

            if (in_Point.Y > ZoomOrigin.Y && in_Point.Y < ZoomOrigin.Y + ControlHeight / Z)
                Y_In = true;

            if (X_In == true && Y_In == true)
                return true;

            return false;
        }

        /// <summary>
        /// Available zoom
        /// </summary>
        public void SetZoomOrigin(int in_X, int in_Y, int in_Zoom)
        {
            double Zm;
            // Zoom grows by in_Zoom / 5000, so 600 adds 0.12. If the result is not above 1, the
            // zoom resets to 1 and the origin resets to RangeOrigin. Otherwise the pixel offset
            // (in_X, in_Y) is converted to real units with the new scale and added to the origin.
            double Scale = (Zoom) + (((double)in_Zoom) / 5000);
            if (Scale > 1)
            {
                Zoom = Scale;
                Zm = (Scale)*(ControlWidth / width);
                ZoomOrigin.X = ZoomOrigin.X + (double)in_X / Zm;
                ZoomOrigin.Y = ZoomOrigin.Y + (double)in_Y / Zm;
                VerifyZoomOrigin();
            }
            else
            {
                Zoom = 1;
                ZoomOrigin.X = RangeOrigin.X;
                ZoomOrigin.Y = RangeOrigin.Y;
            }
        }

        public void SetZoomOriginCenter(int in_X, int in_Y, int in_Zoom)
        {
            double Scale;
            // Only the sign of in_Zoom matters: a negative value shrinks the zoom by 5%, and zero
            // or a positive value grows it by 5%.
            double fact = ((double)in_Zoom) / 5000;
            if (fact < 0)
                Scale = (Zoom) * (0.95);
            else
                Scale = (Zoom) * (1.05);

            int SX = in_X;
            int SY = in_Y;

            // The real point under the pixel is read before and after the zoom change, and the
            // origin is shifted by the difference, so that point stays under the cursor. Example:
            // with 0.05 units per pixel, zoom 1 to 1.05 and pixel X 200, the point moves from 10
            // to 9.524 units past the origin. The origin then moves up by 0.476, which keeps 10
            // under the cursor. Zoom must change between the two calls.
            XYdbl BP1 = GetRealCoord(new XYint(SX, SY));
            Zoom = Scale;
            XYdbl BP2 = GetRealCoord(new XYint(SX, SY));
            double dif_x, dif_y;
            dif_x = (BP2.X - BP1.X);
            dif_y = (BP2.Y - BP1.Y);
            ZoomOrigin.X = ZoomOrigin.X - dif_x;
            ZoomOrigin.Y = ZoomOrigin.Y - dif_y;

            // The grid spacing follows the new zoom before the control is asked to redraw its
            // grid.
            SetGridSpacement();
            _DrawControl.RedrawGrid();
        }

        public void SetGridSpacement()
        {
            // The visible width is divided into GridSpacementCount intervals. For example, width
            // 40, Zoom 2 and count 10 give a spacing of 2. A zero zoom or zero count gives 1.
            if (Zoom != 0 && GridSpacementCount != 0)
            {
                GridSpacement = width / Zoom / this.GridSpacementCount;
            }
            else GridSpacement = 1;
        }

        /// <summary>
        /// This calculation are better becuse take min and max value
        /// </summary>
        /// <returns></returns>
        public XYdbl GetGridStartAndSetSpace2()
        {
            // Rounds the spacing like GetGridStartAndSetSpace. The grid start is floored to whole
            // units, or for fine spacings rounded to i decimals, instead of being snapped to a
            // spacing multiple.
            bool possible = true;

            XYdbl MinP = new XYdbl(0, 0);
            MinP.X = this.ZoomOrigin.X;
            MinP.Y = this.ZoomOrigin.Y;

            SetGridSpacement();

            double dif_x = width / Zoom;
            double dif_y = height / Zoom;

            // If the visible extent is under 1e-9, the current origin is returned unrounded and
            // GridStartPoint is left unchanged.
            if ((dif_x < 0.000000001) || (dif_y < 0.000000001))
                return MinP;

            double space = GridSpacement;

            if (space >= 1)
            {
                MinP.X = Math.Floor(MinP.X);
                MinP.Y = Math.Floor(MinP.Y);

                GridSpacement = Math.Floor(space);

                int i = 0;

                // Counts the divisions by 10 needed to bring the spacing below 1. For 37.5, i is 2
                // and space is 0.375. Multiplying back by 10 gives the leading value 3.75.
                do
                {
                    i++;
                    space /= 10;
                }
                while (space >= 1);

                // Helpers:
                if (possible)
                {
                    space = space * 10;
                    double help = space;

                    // A leading value above 3.5 becomes 5, above 1.5 becomes 2, and otherwise
                    // becomes 1. The spacing is that step times 10^(i-1), so 3.75 gives 50.
                    if (space > 3.5)
                        space = 5;
                    else if (space > 1.5)
                        space = 2;
                    else
                        space = 1;

                    _HelpGridSpacement = help - space;

                    GridSpacement = Convert.ToDouble(space * Math.Pow(10, i - 1));
                }
            }
            else
            {
                int i = 0;

                // Multiplies by 10 until the spacing exceeds 1, at most 10 times. For 0.037, i is
                // 2 and space is 3.7, which rounds to 5, so the spacing becomes 5/100 = 0.05. A
                // raw spacing of 1e-10 or less sets possible to false, which leaves the raw
                // spacing and the unrounded origin.
                while (true)
                {
                    i++;
                    if (i > 10)
                    {
                        possible = false;
                        break;
                    }

                    space *= 10;
                    if (space > 1)
                        break;
                }

                // Helpers:
                if (possible)
                {
                    // With one or two decimal steps the start is floored to whole units. Otherwise
                    // X is rounded to i decimals through a long and a float, and Y starts from the
                    // floored origin.
                    if (i < 3)
                    {
                        MinP.X = Math.Floor(ZoomOrigin.X);
                        MinP.Y = Math.Floor(ZoomOrigin.Y);
                    }
                    else
                    {
                        float Y;
                        Y = Convert.ToInt64(Math.Floor(ZoomOrigin.Y) * Math.Pow(10, i));
                        MinP.Y = Convert.ToDouble(Y / Math.Pow(10, i));

                        float X;
                        X = Convert.ToInt64(ZoomOrigin.X * Math.Pow(10, i));
                        MinP.X = Convert.ToDouble(X / Math.Pow(10, i));
                    }

                    double help = space;

                    if (space > 3.5)
                        space = 5;
                    else if (space > 1.5)
                        space = 2;
                    else
                        space = 1;

                    _HelpGridSpacement = help - space;
                    GridSpacement = Convert.ToDouble(space / Math.Pow(10, i));

                    // A rounded spacing below 1e-6 is replaced by the raw spacing, and the start
                    // is reset to the floored origin.
                    if (GridSpacement < 0.000001)
                    {
                        SetGridSpacement();
                        MinP.X = Math.Floor(ZoomOrigin.X);
                        MinP.Y = Math.Floor(ZoomOrigin.Y);
                    }
                } //if
            } //if-else

            // GridStartPoint gets its own object with the same values as the returned point.
            _GridStartPoint = new XYdbl(MinP.X, MinP.Y);
            return MinP;
        }

        public XYdbl GetGridStartAndSetSpace()
        {
            // Computes the same 1, 2 or 5 rounding as GetGridStartAndSetSpace2, but snaps the grid
            // start to a multiple of the rounded spacing. It stores that start in GridStartPoint
            // and returns it.
            bool possible = true;

            XYdbl MinP = new XYdbl(0, 0);
            MinP.X = this.ZoomOrigin.X;
            MinP.Y = this.ZoomOrigin.Y;

            SetGridSpacement();

            double dif_x = width / Zoom;
            double dif_y = height / Zoom;

            if ((dif_x < 0.000000001) || (dif_y < 0.000000001))
                return MinP;

            double space = GridSpacement;

            if (space >= 1)
            {
                GridSpacement = Math.Floor(space);
                int i = 0;

                do
                {
                    i++;
                    space /= 10;
                }
                while (space >= 1);

                // Helpers:
                if (possible)
                {
                    space = space * 10;
                    double help = space;

                    if (space > 3.5)
                        space = 5;
                    else if (space > 1.5)
                        space = 2;
                    else
                        space = 1;

                    _HelpGridSpacement = help - space;

                    // Example: spacing 50 and origin X 137 give 137/50 = 2.74, which
                    // Convert.ToInt64 rounds to 3, so the start is 150. The snapped start can
                    // therefore lie on either side of the origin. Y is divided after flooring the
                    // origin.
                    GridSpacement = Convert.ToDouble(space * Math.Pow(10, i - 1));

                    float Y;
                    Y = Convert.ToInt64(Math.Floor(ZoomOrigin.Y) / GridSpacement);
                    MinP.Y = Y * GridSpacement;

                    float X;
                    X = Convert.ToInt64(ZoomOrigin.X / GridSpacement);
                    MinP.X = X * GridSpacement;
                }
            }
            else
            {
                int i = 0;

                while (true)
                {
                    i++;
                    if (i > 10)
                    {
                        possible = false;
                        break;
                    }

                    space *= 10;
                    if (space > 1)
                        break;
                }

                // Helpers:
                if (possible)
                {
                    double help = space;

                    if (space > 3.5)
                        space = 5;
                    else if (space > 1.5)
                        space = 2;
                    else
                        space = 1;

                    _HelpGridSpacement = help - space;
                    GridSpacement = Convert.ToDouble(space / Math.Pow(10, i));

                    // For spacings of 0.1 or more in this branch (fewer than 3 decimal steps), the
                    // start is the floored origin rather than a spacing multiple.
                    if (i < 3)
                    {
                        MinP.X = Math.Floor(ZoomOrigin.X);
                        MinP.Y = Math.Floor(ZoomOrigin.Y);
                    }
                    else
                    {
                        float Y;
                        Y = Convert.ToInt64(Math.Floor(ZoomOrigin.Y) / GridSpacement);
                        MinP.Y = Y * GridSpacement;

                        float X;
                        X = Convert.ToInt64(ZoomOrigin.X / GridSpacement);
                        MinP.X = X * GridSpacement;
                    }

                    if (GridSpacement < 0.000001)
                    {
                        SetGridSpacement();
                        MinP.X = Math.Floor(ZoomOrigin.X);
                        MinP.Y = Math.Floor(ZoomOrigin.Y);
                    }
                } //if
            } //if-else

            _GridStartPoint = new XYdbl(MinP.X, MinP.Y);
            return MinP;
        }

        public void VerifyZoomOrigin()
        {
        }

        /// <summary>
        /// Move zoom origin by screen offset
        /// </summary>
        public void SetZoomOrigin(int in_X, int in_Y)
        {
            // Pans the view: a pixel offset is divided by pixels per real unit and added to the
            // origin. For example, at 40 pixels per unit, in_X 80 moves the origin 2 units right.
            // A positive in_Y moves it up in real Y.
            double Zm = (Zoom) * (ControlWidth / width);
            ZoomOrigin.X = ZoomOrigin.X + (double)in_X / Zm;
            ZoomOrigin.Y = ZoomOrigin.Y + (double)in_Y / Zm;
        }

        public void IncreaseZoomOrigin(int in_X, int in_Y)
        {
            // Performs the same pan as SetZoomOrigin(int, int) and then calls VerifyZoomOrigin.
            double Zm = (Zoom) * (ControlWidth / width);
            ZoomOrigin.X = ZoomOrigin.X + (double)in_X / Zm;
            ZoomOrigin.Y = ZoomOrigin.Y + (double)in_Y / Zm;
            VerifyZoomOrigin();
        }

        /// <summary>
        /// Do draw description or not
        /// </summary>
        /// <param name="ifHorizontal">Is horizontal</param>
        /// <param name="in_Pos">Position</param>
        /// <param name="in_Number">Index (syfr)</param>
        /// <returns></returns>
        public bool DrawGridText(bool ifHorizontal, double in_Pos, int in_Number)
        {
            // Returns false for a grid line whose screen position lies within 2 * axisGridLength
            // of either control edge; horizontal lines also add the font height to that margin.
            // The remaining labels are thinned by _HelpGridSpacement: a negative value keeps every
            // index, below 2.5 keeps every second index, and otherwise keeps every third. For
            // example, a leading value of 8 rounds to 5 and leaves 3, so only indexes divisible by
            // 3 are drawn.
            XYint SPt;
            if (ifHorizontal)
            {
                SPt = GetScreenCoord(new XYdbl(0, in_Pos));
                if (SPt.Y < 2 * axisGridLength + GridFont.Height) return false;
                if (ControlHeight - SPt.Y < 2 * axisGridLength + GridFont.Height) return false;
            }
            else
            {
                SPt = GetScreenCoord(new XYdbl(in_Pos, 0));
                if (SPt.X < 2 * axisGridLength) return false;
                if (ControlWidth - SPt.X < 2 * axisGridLength) return false;
            }

            double help;

            if (_HelpGridSpacement < 0) help = 1;
            else if (_HelpGridSpacement < 2.5) help = 2;
            else help = 3;

            if (GridSpacement > 0 && in_Number % help == 0)
            {
                return true;
            }
            else
                return false;
        }

        public XYdbl TransofrmPoint(XYdbl in_Pt, double Ang)
        {
            // Rotates about (0,0) by Ang in radians. In Y-up coordinates a positive angle turns
            // clockwise, so (1,0) at pi/2 becomes about (0,-1).
            double cs = Math.Cos(Ang);
            double sn = Math.Sin(Ang);

            return new XYdbl(cs * in_Pt.X + sn * in_Pt.Y, -sn * in_Pt.X + cs * in_Pt.Y);
        }
        public XYdbl TransofrmPoint(XYdbl in_Pt, XYdbl in_center, double Ang)
        {

            // Rotates about in_center by moving the point so the center sits at (0,0), rotating
            // it, then moving it back.
            XYdbl in_copy = new XYdbl(in_Pt);
            in_copy.X -= in_center.X;
            in_copy.Y -= in_center.Y;

            XYdbl res = TransofrmPoint(in_copy, Ang);
            res.X += in_center.X;
            res.Y += in_center.Y;

            return res;
        }

        /// <summary>
        /// Get text in unit format (i.e. 100.28 -> 10'0")
        /// </summary>
        /// <param name="in_Value"></param>
        /// <returns></returns>
        public string GetFormatedText(double in_Value)
        {
            // Without a unit parser the value is rounded to two decimals, so 100.286 becomes 10029
            // / 100.0 = 100.29. The result is written with the current culture's number format.
            if (_UnitMenager != null)
                return _UnitMenager.GetFormatedText(in_Value);

            return Convert.ToString((int)Math.Round(in_Value * 100) / 100.0);
        }
    }
}
