/*
 * A base 3D viewer for a Windows Forms control. It keeps the camera, viewport and projection
 * state. Update turns that state into the combined _ProjectionModel matrix. Project maps world
 * points to pixel coordinates, and ProjectOnProjectionPlane and ViewRay go the other way for
 * picking. The low-level primitives (DrawLine, DrawPoly, DrawString, DrawRectangle) are empty
 * virtual methods here, while the grid, arrows, cursors and extruded boxes are built from them.
 * Initialize (directly or through SetParentControl) must run before grid drawing or ray casting,
 * and SetViewport or Update must run before projecting. Within a frame, Begin comes before the
 * drawing calls and End after them.
 */
using System;
using System.Drawing;
using REX.ATimberFraming.Model;
using System.Windows.Forms;
using REX.ATimberFraming;
using System.Collections.Generic;

namespace REX.ATimberFraming.View
{
    public class Renderer : IDisposable
    {
        /// <summary>
        /// render base generique
        /// </summary>
        public enum ViewerType { Base, GDI };

        /// <summary>
        /// LookAt and PlaneXZ get their own model matrices in Update; PlaneXY and PlaneYZ leave the
        /// model matrix at identity.
        /// </summary>
        public enum ViewerCameraMode { LookAt, PlaneXY, PlaneXZ, PlaneYZ };

        public enum ProjectionType { Perspective, Parallel };

        protected bool _Antialiasing = false;

        protected System.Windows.Forms.Control _ParentCtrl = null;

        protected int _MouseX, _MouseY = 0;

        protected Rectangle _Viewport = new Rectangle();
        /// <summary>
        /// Height divided by width, set in Update. For an 800x600 viewport it is 0.75, which scales
        /// the vertical extent of both projection volumes.
        /// </summary>
        protected double _ViewportRatio = 0.0;
        /// <summary>
        /// Each helper is drawn once per frame from End, through DrawHelpers, in list order.
        /// </summary>
        protected List<HlpObject> _Helpers = null;

        protected Color _ClearColor;
        
        protected bool _DrawGrid = true;

        protected Model.Matrix4 _Model = new Model.Matrix4();
        protected Model.Matrix4 _Projection = new Model.Matrix4();
        protected Model.Matrix4 _LookAt = new Model.Matrix4();
        /// <summary>
        /// _Projection combined with _Model. Project reads it, so it is only current after Update
        /// has run.
        /// </summary>
        protected Model.Matrix4 _ProjectionModel = new Model.Matrix4();

        /// <summary>
        /// Scratch points shared by DrawGrid and ViewRay. They are created only in Initialize, so
        /// those methods throw a NullReferenceException before Initialize has run.
        /// </summary>
        protected Model.Point tmpP1, tmpP2;
        /// <summary>
        /// The two outlines of the solid drawn by DrawBox, filled by InitializeBox and consumed by
        /// DrawBoxWalls.
        /// </summary>
        protected Model.Point[] BoxFaceRef, BoxFaceSec;
        protected Model.Point[] _poly;
        protected PointF[] _polyf = null;

        /// <summary>
        /// When set, InitializeBox transforms copies of the box outline points through this matrix.
        /// When null, the points are used unchanged.
        /// </summary>
        protected Model.Matrix4 _ObjectTransform = null;
        
        /// <summary>
        /// Grid bounds are counted in fifths of a world unit, since DrawGrid divides them by 5.0.
        /// The defaults span X from -2 to 8 and Z from -2 to 2.
        /// </summary>
        protected Model.Matrix4 _GridPlaneXZ = new Model.Matrix4();
        protected int _GridPlaneXZMinX = -10, _GridPlaneXZMaxX = 40, _GridPlaneXZMinZ = -10, _GridPlaneXZMaxZ = 10;

        protected string _ViewerVersion = null;

        protected double _Zoom = 1;

        /// <summary>
        /// Scene bounds set by SetBoundary, stored with Y and Z swapped. CameraMode uses them to
        /// recentre the camera.
        /// </summary>
        protected Model.Point _BoundaryMin = new Model.Point(), _BoundaryMax = new Model.Point();

        protected Model.Point _CameraTarget = new Model.Point(0.0, 0.0, 0.0);
        protected Model.Point _CameraPosition = new Model.Point(0.0, 0.0, 0.0);
        protected Model.Point _CameraOrbit = new Model.Point();
        protected double _CameraFov = 60.0;
        protected double _CameraNear = 1.0, _CameraFar = 100.0;

        /// <summary>
        /// Half-width of the near plane (perspective) or of the ortho volume (parallel), written by
        /// Update. ProjectOnProjectionPlane reads it, so it reflects the last Update.
        /// </summary>
        protected double _FinalFov;

        protected ProjectionType _ProjectionType;

        protected ViewerType _Type;

        protected ViewerCameraMode _CameraMode;

        protected int _FontSize = 11;
        protected string _FontName = "Tahoma";

        /// <summary>
        /// Its colour is overwritten for each group of lines in DrawGrid.
        /// </summary>
        Pen _GridPen = new Pen(Color.FromArgb(240, 240, 240));
        SolidBrush _BlankBrush = new SolidBrush(Color.FromArgb(192, 192, 192));

        protected System.Drawing.Color _FontColor = new System.Drawing.Color();

        /// <summary>
        /// Last measured string size. StringSize returns it unchanged when measuring throws.
        /// </summary>
        System.Drawing.SizeF _size = new SizeF();
        /// <summary>
        /// Scratch eye position. Update, ProjectOnProjectionPlane and ViewRay all recompute it from
        /// the camera, the target and the zoom.
        /// </summary>
        Model.Point _Eye = new Model.Point();

        #region Constructors

        /// <summary>
        /// Without a control, StringSize cannot measure and returns the last stored size, which
        /// starts empty. SetParentControl can attach a control later.
        /// </summary>
        public Renderer()
        {
            _Type = ViewerType.GDI;
            _Helpers = new List<HlpObject>();
            _Viewport = new Rectangle();
            _FontColor = System.Drawing.Color.FromArgb(255, 160, 160, 160);
            _ClearColor = System.Drawing.Color.FromArgb(255, 255, 255);
        }

        /// <summary>
        /// Unlike SetParentControl, this constructor does not call Initialize, so tmpP1 and tmpP2
        /// stay null until Initialize runs.
        /// </summary>
        public Renderer(System.Windows.Forms.Control ctrl)
        {
            _Type = ViewerType.GDI;
            _ParentCtrl = ctrl;
            _Helpers = new List<HlpObject>();
            _Viewport = new Rectangle();
            _FontColor = System.Drawing.Color.FromArgb(255, 160, 160, 160);
            _ClearColor = System.Drawing.Color.FromArgb(255, 255, 255);
        }

        #endregion

        #region Antialiasing
        /// <summary>
        /// Get, set the antialiasing flag.
        /// </summary>
        public virtual bool Antialiasing
        {
            get { return _Antialiasing; }
            set { _Antialiasing = value; }
        }
        #endregion

        #region Camera Mode

        public Renderer.ViewerCameraMode CameraMode
        {
            get { return _CameraMode; }
            // Setting any mode recentres the camera position on the middle of the stored bounds.
            // With bounds (0,0,0) to (5,9,7) the position becomes (2.5,4.5,3.5). The target is
            // left unchanged.
            set
            {
                _CameraPosition.X = ((_BoundaryMin.X + _BoundaryMax.X) / 2);
                _CameraPosition.Y = ((_BoundaryMin.Y + _BoundaryMax.Y) / 2);
                _CameraPosition.Z = ((_BoundaryMin.Z + _BoundaryMax.Z) / 2);
                _CameraMode = value;
            }
        }

        #endregion

        #region Type

        public Renderer.ViewerType Type
        {
            get { return _Type; }
        }

        #endregion

        #region Functions : Zoom, Boundary Bound

        public void SetZoom(double zoom)
        {
            _Zoom = zoom;
        }

        /// <summary>
        /// Builds bounds that always include the origin, the sum min+max and the given corners. It
        /// then swaps Y and Z and derives the XZ grid extent in fifths of a unit.
        /// </summary>
        public void SetBoundary(Model.Point min, Model.Point max)
        {
            // Starts from extreme values so the first Min and Max calls replace them.
            _BoundaryMin.Set(1E10, 1E10, 1E10);
            _BoundaryMax.Set(-1E10, -1E10, -1E10);

            // dp is min+max. For min (1,2,3) and max (4,5,6) it is (5,7,9), which widens the upper
            // bound beyond max.
            Model.Point dp = new Model.Point(min);

            dp.Add(max);

            // With the origin included, and if Min and Max keep componentwise extremes, min
            // (1,2,3) and max (4,5,6) give bounds (0,0,0) to (5,7,9).
            _BoundaryMin.Min(new Model.Point(0, 0, 0));
            _BoundaryMax.Max(new Model.Point(0, 0, 0));
            _BoundaryMin.Min(dp);
            _BoundaryMax.Max(dp);
            _BoundaryMin.Min(min);
            _BoundaryMin.Min(min);
            _BoundaryMax.Max(max);
            _BoundaryMax.Max(max);

            // After the swap the example upper bound is (5,9,7), so the grid X and Z extents come
            // from world X and the old Z.
            _BoundaryMin.SwapYZ();
            _BoundaryMax.SwapYZ();

            // The bounds are truncated to int, padded by 2 units and scaled by 5. From
            // (0,0,0)-(5,9,7) this gives X -10..35 and Z -10..45, that is -2..7 and -2..9 units.
            _GridPlaneXZMinX = (((int)_BoundaryMin.X - 2) * 5);
            _GridPlaneXZMaxX = (((int)_BoundaryMax.X + 2) * 5);
            _GridPlaneXZMinZ = (((int)_BoundaryMin.Z - 2) * 5);
            _GridPlaneXZMaxZ = (((int)_BoundaryMax.Z + 2) * 5);
        }

        #endregion

        #region Projection Type
        public Renderer.ProjectionType Projection
        {
            get { return _ProjectionType; }
            set { _ProjectionType = value; }
        }

        #endregion

        #region Projection Model

        public Model.Matrix4 ProjectionModel
        {
            get { return _ProjectionModel; }
        }

        #endregion

        #region Object Transform

        /// <summary>
        /// The same matrix instance is kept, not copied, so later changes made by the caller affect
        /// the next InitializeBox.
        /// </summary>
        public Model.Matrix4 ObjectTransform
        {
            get { return _ObjectTransform; }
            set { _ObjectTransform = value; }
        }

        #endregion

        #region Camera Position, Orbit, Target, Field of View

        /// <summary>
        /// This property returns the live point, so changes made through it take effect at the next
        /// Update. TranslateCamera moves the camera this way.
        /// </summary>
        public Model.Point CameraPosition
        {
            get { return _CameraPosition; }
        }

        public Model.Point CameraOrbit
        {
            get { return _CameraOrbit; }
        }

        public Model.Point CameraTarget
        {
            get { return _CameraTarget; }
        }

        public double CameraFov
        {
            get { return _CameraFov; }
            set { _CameraFov = value; }
        }

        #endregion

        #region Parent Control

        /// <summary>
        /// Also runs Initialize, which creates the scratch points that grid drawing and ViewRay
        /// need.
        /// </summary>
        public void SetParentControl(System.Windows.Forms.Control ctrl)
        {
            _ParentCtrl = ctrl;
            this.Initialize();
        }
        #endregion Parent Control

        #region Viewport

        public System.Drawing.Rectangle Viewport
        {
            get { return _Viewport; }
        }

        #endregion

        #region Helpers
        public List<HlpObject> Helpers
        {
            get { return _Helpers; }
        }
        #endregion

        #region Viewport Modification

        /// <summary>
        /// Recomputes the matrices immediately, because the aspect ratio and pixel mapping depend
        /// on the viewport.
        /// </summary>
        public virtual void SetViewport(int x, int y, int width, int height)
        {
            _Viewport.X = x;
            _Viewport.Y = y;
            _Viewport.Width = width;
            _Viewport.Height = height;

            Update();
        }

        #endregion

        #region Mouse Position

        /// <summary>
        /// Set mouse position
        /// </summary>
        public void SetMousePosition(int mouseX, int mouseY)
        {
            _MouseX = mouseX;
            _MouseY = mouseY;
        }
        #endregion

        #region Text Format Functions

        /// <summary>
        /// String size in selected font and current dpi
        /// </summary>
        /// <param name="str">string</param>
        /// <param name="bold">bold font</param>
        /// <returns>return the size the size</returns>
        public virtual System.Drawing.SizeF StringSize(String str, bool bold)
        {
            try
            {
                // With no parent control this call throws a NullReferenceException. The empty
                // catch then makes the method return the previously stored size.
                System.Drawing.Graphics g = _ParentCtrl.CreateGraphics();
                System.Drawing.Font font = new Font(_FontName, _FontSize, bold? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);

                _size = g.MeasureString(str, font);
                g.Dispose();
                font.Dispose();
                g = null;
                font = null;
            }
            catch { }

            // The measured size is also kept in _size, so a later failed call returns it again.
            return _size;
        }

        #endregion

        /// <summary>
        /// Viwer update camera
        /// </summary>
        public virtual void Update()
        {
            // A zero width gives Infinity, or NaN when the height is also zero, because this is
            // floating-point division.
            _ViewportRatio = (double)_Viewport.Height / (double)_Viewport.Width;

            _Eye.Set(_CameraPosition);

            _Projection.Identity();
            switch (_ProjectionType)
            {
                // In perspective, the zoom scales the camera's offset from the target. Position
                // (0,0,10), target at the origin and zoom 0.5 give an eye at (0,0,5).
                case ProjectionType.Perspective:
                    _Eye.Set(_CameraPosition);
                    _Eye.Sub(_CameraTarget);
                    _Eye.Mul(_Zoom);
                    _Eye.Add(_CameraTarget);

                    // Half the near-plane width is near·tan(fov/2). For fov 60 and near 1 this is
                    // about 0.577, and with ratio 0.75 the vertical bound is about ±0.433.
                    _FinalFov = 1.0;
                    _FinalFov *= _CameraNear * Math.Tan(Math.PI * _CameraFov * 0.5 / 180.0);
                    _Projection.Frustum(-_FinalFov, _FinalFov, -_FinalFov * _ViewportRatio, _FinalFov * _ViewportRatio, _CameraNear, _CameraFar);
                    break;

                // Parallel projection ignores the fov, and the zoom scales the volume instead.
                // Zoom 1 gives ±4 horizontally and ±3 vertically at ratio 0.75.
                case ProjectionType.Parallel:
                    _FinalFov = _Zoom;
                    _FinalFov *= 4.0;
                    _Projection.Ortho(-_FinalFov, _FinalFov, -_FinalFov * _ViewportRatio, _FinalFov * _ViewportRatio, _CameraNear, _CameraFar);
                    break;
            }

            // PlaneXY and PlaneYZ have no case below, so for them the model matrix stays at
            // identity.
            _Model.Identity();

            switch (_CameraMode)
            {
                case ViewerCameraMode.LookAt:
                    _Model.LookAt(_Eye, _CameraTarget, _LookAt);
                    break;

                // The rows take the negated X, -Z and -Y axes, with the eye as the translation
                // column.
                case ViewerCameraMode.PlaneXZ:
                    _Model.Set(-1, 0, 0, _Eye.X,
                               0, 0, -1, _Eye.Z,
                               0, -1, 0, _Eye.Y,
                               0, 0, 0, 1);
                    break;
            }

            // This must come last, after both matrices for this frame have been rebuilt.
            _ProjectionModel.Set(_Projection);
            _ProjectionModel.Mul(_Model);
        }

        /// <summary>
        /// Transforms the point in place through _ProjectionModel and then maps it to pixel
        /// coordinates.
        /// </summary>
        public void Project(ref Model.Point pnt)
        {
            Transform(pnt);
            Division(pnt);
        }


        /// <summary>
        /// Translate the camera.
        /// </summary>
        /// <param name="dx">x translation</param>
        /// <param name="dy">y translation</param>
        public void TranslateCamera(double dx, double dy)
        {
            // Model elements 0-2 are scaled by dx and elements 4-6 by dy to form the world-space
            // offset.
            double xx = _Model.GetM(0) * dx;
            double xy = _Model.GetM(1) * dx;
            double xz = _Model.GetM(2) * dx;
            double zx = _Model.GetM(4) * dy;
            double zy = _Model.GetM(5) * dy;
            double zz = _Model.GetM(6) * dy;
            // Position and target move by the same offset, so the viewing direction is kept and
            // only the view pans. Update then rebuilds the matrices.
            CameraPosition.X += xx + zx;
            CameraPosition.Y += xy + zy;
            CameraPosition.Z += xz + zz;

            CameraTarget.X += xx + zx;
            CameraTarget.Y += xy + zy;
            CameraTarget.Z += xz + zz;
            this.Update();
        }

        private bool _Initialized = false;
        public bool IsInitialized
        {
            get { return _Initialized; }
        }


        protected Model.Point CursorStart = new Model.Point(), CursorEnd = new Model.Point();

        /// <summary>
        /// Allocates the scratch points used by DrawGrid and ViewRay. Derived classes that override
        /// it need to keep these allocations.
        /// </summary>
        public virtual void Initialize()
        {
            tmpP1 = new Model.Point();
            tmpP2 = new Model.Point();

            _Initialized = true;
        }

        protected bool _EnableGrid = true;

        public bool EnableGrid
        {
            get { return _EnableGrid; }
            set { _EnableGrid = value; }
        }

        /// <summary>
        /// Draws lines parallel to the plane's local X and Z axes at every fifth of a unit,
        /// transformed by gridPlane. Minor lines are drawn first in light grey, then whole-unit
        /// lines in mid grey, and the zero lines darkest.
        /// </summary>
        protected virtual void DrawGrid(Model.Matrix4 gridPlane, int gridMin1, int gridMax1, int gridMin2, int gridMax2)
        {
            if (!_EnableGrid)
            {
                return;
            }

            double g = 0.0;

            _GridPen.Color = Color.FromArgb(128, 230, 230, 230);
            double min1, max1, min2, max2;
            // Converts fifth-unit counts to world units. -10..35 becomes -2.0..7.0.
            min1 = gridMin1 / 5.0;
            max1 = gridMax1 / 5.0;
            min2 = gridMin2 / 5.0;
            max2 = gridMax2 / 5.0;

            // C# remainders keep the sign, so -3 % 5 is -3 and index -3 counts as a minor line,
            // while -5 and 0 count as major lines.
            for (int i = gridMin2; i <= gridMax2; i++)
            {
                if (i % 5 != 0)
                {
                    g = i / 5.0;
                    tmpP1.Set(min1, 0, g);
                    tmpP2.Set(max1, 0, g);
                    gridPlane.Transform(tmpP1);
                    gridPlane.Transform(tmpP2);
                    DrawLine(_GridPen, tmpP1, tmpP2);
                }
            }

            for (int i = gridMin1; i <= gridMax1; i++)
            {
                if (i % 5 != 0)
                {
                    g = i / 5.0;
                    tmpP1.Set(g, 0, min2);
                    tmpP2.Set(g, 0, max2);
                    gridPlane.Transform(tmpP1);
                    gridPlane.Transform(tmpP2);
                    DrawLine(_GridPen, tmpP1, tmpP2);
                }
            }

            // Major lines are drawn after all minor lines, so they overlap them.
            for (int i = gridMin2; i <= gridMax2; i++)
            {
                if (i % 5 == 0)
                {
                    // Index 0 is the axis line through the origin, and it gets the darkest colour.
                    if (i != 0)
                    {
                        _GridPen.Color = Color.FromArgb(128, 190, 190, 190);
                    }
                    else
                    {
                        _GridPen.Color = Color.FromArgb(128, 64, 64, 64);
                    }
                    g = i / 5.0;
                    tmpP1.Set(min1, 0, g);
                    tmpP2.Set(max1, 0, g);
                    gridPlane.Transform(tmpP1);
                    gridPlane.Transform(tmpP2);
                    DrawLine(_GridPen, tmpP1, tmpP2);
                }
            }

            for (int i = gridMin1; i <= gridMax1; i++)
            {
                if (i % 5 == 0)
                {
                    if (i != 0)
                    {
                        _GridPen.Color = Color.FromArgb(128, 190, 190, 190);
                    }
                    else
                    {
                        _GridPen.Color = Color.FromArgb(128, 64, 64, 64);
                    }
                    g = i / 5.0;
                    tmpP1.Set(g, 0, min2);
                    tmpP2.Set(g, 0, max2);
                    gridPlane.Transform(tmpP1);
                    gridPlane.Transform(tmpP2);
                    DrawLine(_GridPen, tmpP1, tmpP2);
                }
            }
        }

        public virtual void Begin()
        {
            // The grid is drawn here, before the frame's other drawing, when the camera is above
            // it. End draws it when the camera is below it. At exactly Y = 0 it is not drawn at
            // all.
            if (_CameraPosition.Y > 0 && _DrawGrid)
            {
                DrawGrid(_GridPlaneXZ, _GridPlaneXZMinX, _GridPlaneXZMaxX, _GridPlaneXZMinZ, _GridPlaneXZMaxZ);
            }
        }

        /// <summary>
        /// Each helper gets this renderer, so it draws through the same projection and primitives.
        /// </summary>
        protected virtual void DrawHelpers()
        {
            for (int i = 0; i < _Helpers.Count; i++)
            {
                _Helpers[i].Draw(this);
            }
        }

        /// <summary>
        /// Draws the grid for a camera below the plane, then the helpers, then the version string
        /// anchored at the bottom-right of the viewport.
        /// </summary>
        public virtual void End()
        {
            if (_CameraPosition.Y < 0 && _DrawGrid)
            {
                DrawGrid(_GridPlaneXZ, _GridPlaneXZMinX, _GridPlaneXZMaxX, _GridPlaneXZMinZ, _GridPlaneXZMaxZ);
            }

            DrawHelpers();

            // Positions the text so that its measured width and height end at the viewport's right
            // and bottom edges.
            SizeF s = StringSize(_ViewerVersion, true);

            int posy = _Viewport.Height - (int)s.Height;
            int posx = _Viewport.Width - (int)s.Width;

            DrawString(_ViewerVersion, posx, posy, System.Drawing.Color.FromArgb(232, 232, 232), true);
        }

        protected void Transform(Model.Point pnt)
        {
            _ProjectionModel.Transform(pnt);
        }

        /// <summary>
        /// Divides by W and maps the range -1..1 to pixels. For width 800, X = 0.5 becomes
        /// 0.5·400+400 = 600.
        /// </summary>
        protected void Division(Model.Point pnt)
        {
            switch (_ProjectionType)
            {
                case ProjectionType.Perspective:
                        // Perspective negates X and parallel negates Y, so each mode lines up with
                        // its own model matrix convention.
                        pnt.X = -pnt.X / pnt.W;
                        pnt.Y = pnt.Y / pnt.W;
                    break;

                case ProjectionType.Parallel:
                        pnt.X = pnt.X / pnt.W;
                        pnt.Y = -pnt.Y / pnt.W;
                    break;
            }

            // Scales by half the viewport and offsets to the centre, ignoring the viewport's X and
            // Y origin.
            pnt.X *= (_Viewport.Width * 0.5);
            pnt.Y *= (_Viewport.Height * 0.5);

            pnt.X += (_Viewport.Width * 0.5);
            pnt.Y += (_Viewport.Height * 0.5);
        }

        /// <summary>
        /// Reverses the pixel mapping to get a world-space point on the near plane for pixel (x,
        /// y). It uses _FinalFov and _ViewportRatio from the last Update.
        /// </summary>
        public void ProjectOnProjectionPlane(int x, int y, Model.Point point)
        {
            double lx = x;
            // Flips Y because pixel rows grow downward. With height 600, y = 150 becomes 450.
            double ly = _Viewport.Height - y;
            double lz = _CameraNear;            

            lx -= (_Viewport.Width / 2.0);
            ly -= (_Viewport.Height / 2.0);

            lx /= (_Viewport.Width / 2.0);
            ly /= (_Viewport.Height / 2.0);

            // Example: x = 600 at width 800 gives 0.5. Multiplying by -near (near 1) gives -0.5,
            // and the perspective step below (-0.577) then gives about 0.289.
            lx *= -_CameraNear;
            ly *= _CameraNear;

            // In the parallel case the averaged expressions reduce to -_FinalFov and
            // _FinalFov·ratio, the same factors as in perspective.
            switch (_ProjectionType)
            {
                case ProjectionType.Perspective:
                    lx *= -_FinalFov;
                    ly *= _FinalFov * _ViewportRatio;
                    break;

                case ProjectionType.Parallel:
                    lx *= (-_FinalFov - _FinalFov) * 0.5;
                    ly *= (_FinalFov * _ViewportRatio + _FinalFov * _ViewportRatio) * 0.5;
                    break;
            }

            // The eye is recomputed with the zoom only in perspective. Parallel uses the raw
            // camera position.
            _Eye.Set(_CameraPosition);

            switch (_ProjectionType)
            {
                case ProjectionType.Perspective:
                    _Eye.Set(_CameraPosition);
                    _Eye.Sub(_CameraTarget);
                    _Eye.Mul(_Zoom);
                    _Eye.Add(_CameraTarget);
                    break;
            }

            // The offsets lx, ly and lz are applied along model elements 0-2, 4-6 and 8-10, then
            // the eye is added.
            point.Set((_Model.GetM(0) * lx + _Model.GetM(4) * ly + _Model.GetM(8) * lz + _Eye.X),
                    (_Model.GetM(1) * lx + _Model.GetM(5) * ly + _Model.GetM(9) * lz + _Eye.Y),
                    (_Model.GetM(2) * lx + _Model.GetM(6) * ly + _Model.GetM(10) * lz + _Eye.Z));
        }

        protected Pen _CursorPen = new Pen(Color.FromArgb(128, 0, 0, 0));
        /// <summary>
        /// Draws three lines of length 0.5 through p. Two lie in the XZ plane, along orientation
        /// elements 0-1 and 4-5. The third is vertical and runs from Y = 0 to 0.25 past p.
        /// </summary>
        public virtual void DrawCursor(Model.Point p, Model.Matrix4 orientation)
        {
            CursorStart.Set(p);
            CursorEnd.Set(p);
            CursorStart.X += orientation.GetM(0) * 0.25;
            CursorStart.Z += orientation.GetM(1) * 0.25;
            CursorEnd.X -= orientation.GetM(0) * 0.25;
            CursorEnd.Z -= orientation.GetM(1) * 0.25;
            DrawLine(_CursorPen, CursorStart, CursorEnd);
            CursorStart.Set(p);
            CursorEnd.Set(p);
            // The vertical line extends away from the plane. For p.Y = 1 it runs from Y 0 to 1.25,
            // and for p.Y = -1 from 0 to -1.25.
            CursorEnd.Y += CursorStart.Y < 0 ? -0.25 : 0.25;
            CursorStart.Y = 0;
            DrawLine(_CursorPen, CursorStart, CursorEnd);
            CursorStart.Set(p);
            CursorEnd.Set(p);
            CursorStart.X += orientation.GetM(4) * 0.25;
            CursorStart.Z += orientation.GetM(5) * 0.25;
            CursorEnd.X -= orientation.GetM(4) * 0.25;
            CursorEnd.Z -= orientation.GetM(5) * 0.25;
            DrawLine(_CursorPen, CursorStart, CursorEnd);
        }

        /// <summary>
        /// Draws a cross of two 0.5-long lines along world X and Z through p, with no vertical
        /// line.
        /// </summary>
        public virtual void DrawCursor(Model.Point p)
        {
            CursorStart.Set(p);
            CursorEnd.Set(p);
            CursorStart.X += 0.25;
            CursorStart.Z += 0.0;
            CursorEnd.X -= 0.25;
            CursorEnd.Z -= 0.0;
            DrawLine(_CursorPen, CursorStart, CursorEnd);
            CursorStart.Set(p);
            CursorEnd.Set(p);
            CursorStart.X += 0.0;
            CursorStart.Z += 0.25;
            CursorEnd.X -= 0.0;
            CursorEnd.Z -= 0.25;
            DrawLine(_CursorPen, CursorStart, CursorEnd);
        }

        Model.Point _AxisX = new Model.Point(1.0, 0.0, 0.0);
        Model.Point _AxisY = new Model.Point(0.0, 1.0, 0.0);
        Model.Point _AxisZ = new Model.Point(0.0, 0.0, 1.0);

        Model.Point _ArrowDir = new Model.Point();
        Model.Point _CrossX = new Model.Point();
        Model.Point _CrossY = new Model.Point();
        Model.Point _CrossZ = new Model.Point();
        Model.Point _ArrowSide1 = new Model.Point();
        Model.Point _ArrowSide2 = new Model.Point();
        Model.Point _ArrowP1 = new Model.Point();
        Model.Point _ArrowP2 = new Model.Point();
        Model.Point _ArrowP3 = new Model.Point();
        Model.Point _ArrowP4 = new Model.Point();

        /// <summary>
        /// Draws the shaft p1→p2 and an arrowhead of size k at p2. The head is two crossed
        /// triangles plus a square base, all filled in the pen colour. The arrow reuses shared
        /// scratch points on every call.
        /// </summary>
        public virtual void DrawVector(System.Drawing.Pen pen, Model.Point p1, Model.Point p2, double k)
        {
            // Culling is switched off while the head is drawn and then restored. Because the catch
            // swallows exceptions, the restore also runs after a failure.
            bool cull = this.Culling;
            this.Culling = false;

            try
            {
                _ArrowDir.Set(p1, p2);
                double linelength = _ArrowDir.Length();

                // Short arrows get a proportionally smaller head. Length 0.5 with k = 0.2 gives
                // 0.1.
                if (linelength < 1)
                {
                    k *= linelength;
                }

                DrawLine(pen, p1, p2);

                // Crosses the direction with each world axis and keeps the longest result. This
                // gives a perpendicular that is far from degenerate even when the arrow runs along
                // an axis.
                _CrossX.CrossProd(ref _ArrowDir, ref _AxisX);
                _CrossY.CrossProd(ref _ArrowDir, ref _AxisY);
                _CrossZ.CrossProd(ref _ArrowDir, ref _AxisZ);

                double crossLengthX = _CrossX.Length();
                double crossLengthY = _CrossY.Length();
                double crossLengthZ = _CrossZ.Length();

                // For a direction along X, the X cross product is zero, so the Y or Z one is
                // chosen instead.
                if ((crossLengthX >= crossLengthY) && (crossLengthX >= crossLengthZ))
                {
                    _ArrowSide1.Set(_CrossX);
                    _ArrowSide1.Mul(1 / crossLengthX);
                    _ArrowSide2.CrossProd(ref _ArrowDir, ref _ArrowSide1);
                }
                else if ((crossLengthY >= crossLengthX) && (crossLengthY >= crossLengthZ))
                {
                    _ArrowSide1.Set(_CrossY);
                    _ArrowSide1.Mul(1 / crossLengthY);
                    _ArrowSide2.CrossProd(ref _ArrowDir, ref _ArrowSide1);
                }
                else if ((crossLengthZ >= crossLengthX) && (crossLengthZ >= crossLengthY))
                {
                    _ArrowSide1.Set(_CrossZ);
                    _ArrowSide1.Mul(1 / crossLengthZ);
                    _ArrowSide2.CrossProd(ref _ArrowDir, ref _ArrowSide1);
                }

                // The side vectors reach k·0.5 from the axis, and the head base sits k back from
                // the tip.
                double coeff = 0.5;

                _ArrowSide1.Normalize();
                _ArrowSide2.Normalize();

                _ArrowSide1.Mul(k * coeff);
                _ArrowSide2.Mul(k * coeff);

                // The direction is reversed so that adding it to p2 steps back toward p1.
                _ArrowDir.Normalize();
                _ArrowDir.Mul(-k);

                // DrawPoly receives arrays that reference these shared points, which are then
                // modified. An override that kept the array would see its points change.
                _ArrowP1.Set(p2);
                _ArrowP2.Set(p2);
                _ArrowP3.Set(p2);
                _ArrowP4.Set(p2);
                _ArrowP2.Add(_ArrowDir);
                _ArrowP2.Add(_ArrowSide2);
                _ArrowP3.Add(_ArrowDir);
                _ArrowP3.Sub(_ArrowSide2);

                // The first fin runs from the tip to the two base corners along _ArrowSide2.
                DrawPoly(null, pen.Color, new Model.Point[3] { _ArrowP1, _ArrowP2, _ArrowP3 });
            
                _ArrowP1.Set(p2);
                _ArrowP2.Set(p2);
                _ArrowP3.Set(p2);
                _ArrowP2.Add(_ArrowDir);
                _ArrowP2.Add(_ArrowSide1);
                _ArrowP3.Add(_ArrowDir);
	            _ArrowP3.Sub(_ArrowSide1);

                DrawPoly(null, pen.Color, new Model.Point[3] { _ArrowP1, _ArrowP2, _ArrowP3 });

                // The base square has its four corners k behind the tip, at ±side1 and ±side2.
                _ArrowP1.Set(p2);
                _ArrowP2.Set(p2);
                 _ArrowP3.Set(p2);
                 _ArrowP4.Set(p2);
                _ArrowP1.Add(_ArrowDir);
                _ArrowP2.Add(_ArrowDir);
                 _ArrowP3.Add(_ArrowDir);
                 _ArrowP4.Add(_ArrowDir);
                _ArrowP1.Add(_ArrowSide1);
                _ArrowP2.Add(_ArrowSide2);
                 _ArrowP3.Sub(_ArrowSide1);
                 _ArrowP4.Sub(_ArrowSide2);

                DrawPoly(null, pen.Color, new Model.Point[4] { _ArrowP1, _ArrowP2, _ArrowP3, _ArrowP4 });
            }
            catch (Exception) { }

            this.Culling = cull;

        }

        /// <summary>
        /// Does nothing in this class. The grid, cursor and vector routines route all lines through
        /// it, so their output depends on an override.
        /// </summary>
        public virtual void DrawLine(System.Drawing.Pen pen, Model.Point p1, Model.Point p2) { }

        public virtual void DrawVector(Pen pen, Model.Point p1, Model.Point p2) { }

        protected virtual void DrawRectangle(Pen pen, System.Drawing.Brush brush, float x, float y, float width, float height) { }

        protected bool _Culling = true;

        public virtual bool Culling
        {
            get { return _Culling; }
            set { _Culling = value; }
        }

        /// <summary>
        /// Finds the vertex with the lowest Y (ties go to the larger X) and returns true when the
        /// turn through its neighbours has a negative determinant. For (0,0),(1,0),(0,1) the pivot
        /// is (1,0), the determinant is 1 and the result is false; the reversed order gives true.
        /// </summary>
        protected bool IsPolyVisible(PointF[] poly)
        {
            // poly[0] is read unconditionally, so an empty array throws an
            // IndexOutOfRangeException.
            int l_loc_index = 0;
            double l_pivot_x = poly[0].X;
            double l_pivot_y = poly[0].Y;
            int i;
            for (i = 1; i < poly.Length; i++)
            {
                if (poly[i].Y == l_pivot_y)
                {
                    if (poly[i].X > l_pivot_x)
                    {
                        l_loc_index = i;
                        l_pivot_x = poly[i].X;
                    }
                }
                else if (poly[i].Y < l_pivot_y)
                {
                    l_loc_index = i;
                    l_pivot_y = poly[i].Y;
                    l_pivot_x = poly[i].X;
                }
            }
            // Neighbours wrap around the ends, so the pivot at index 0 uses the last vertex as its
            // left neighbour.
            int l_left_index = l_loc_index - 1;
            if (l_left_index < 0)
            {
                l_left_index = poly.Length - 1;
            }
            int l_right_index = l_loc_index + 1;
            if (l_right_index == poly.Length)
            {
                l_right_index = 0;
            }
            // The 2D cross product of (pivot − left) and (right − left). Its sign gives the
            // winding at the extreme vertex, which is always convex.
            float det = (float)((poly[l_loc_index].X - poly[l_left_index].X) * (poly[l_right_index].Y - poly[l_left_index].Y) - (poly[l_loc_index].Y - poly[l_left_index].Y) * (poly[l_right_index].X - poly[l_left_index].X));

            return -det > 0;
        }

        /// <summary>
        /// Both overloads are empty here. DrawVector and DrawBoxWalls pass all their faces through
        /// the first overload.
        /// </summary>
        public virtual void DrawPoly(System.Drawing.Pen pen, System.Drawing.Color brush, Model.Point[] poly) { }
        public virtual void DrawPoly(System.Drawing.Pen pen, System.Drawing.Color brush, Model.Point[] poly, bool cullFace) { }

        /// <summary>
        /// Draws the reference outline, then the second outline with its vertex order reversed,
        /// then one quad per edge joining the two. BoxFaceSec must have at least as many points as
        /// BoxFaceRef.
        /// </summary>
        protected void DrawBoxWalls(System.Drawing.Pen pen, System.Drawing.Color fillColor)
        {
            int l_count = BoxFaceRef.Length;
            _poly = new Model.Point[l_count];

            int i;
            for (i = 0; i < l_count; i++)
            {
                _poly[i] = BoxFaceRef[i];
            }

            this.DrawPoly(pen, fillColor, _poly);

            // Reversing the second outline gives it the opposite winding to the reference outline.
            i = 0;
            int j = l_count - 1;
            while (i < l_count)
            {
                _poly[i] = BoxFaceSec[j];
                i++;
                j--;
            }

            this.DrawPoly(pen, fillColor, _poly);

            _poly = null;
            _poly = new Model.Point[4];
            // Side quad i joins Ref[i], Sec[i], Sec[i+1] and Ref[i+1], wrapping at the end. With 4
            // points, i = 3 pairs with index 0.
            for (i = 0; i < l_count; i++)
            {
                int ni = (i + 1) % l_count;
                _poly[0] = BoxFaceRef[i];
                _poly[1] = BoxFaceSec[i];
                _poly[2] = BoxFaceSec[ni];
                _poly[3] = BoxFaceRef[ni];

                this.DrawPoly(pen, fillColor, _poly);
            }
        }

        /// <summary>
        /// ToArray makes new arrays that still hold the caller's point objects. When a transform is
        /// set, those points are replaced by copies before being transformed, so the caller's
        /// points are not altered.
        /// </summary>
        protected void InitializeBox(List<Model.Point> faceRef, List<Model.Point> faceSec)
        {
            int l_count = faceRef.Count;
            BoxFaceRef = faceRef.ToArray();
            BoxFaceSec = faceSec.ToArray();

            if (_ObjectTransform != null)
            {
                for (int i = 0; i < l_count; i++)
                {
                    BoxFaceRef[i] = new Model.Point(BoxFaceRef[i]);
                    BoxFaceSec[i] = new Model.Point(BoxFaceSec[i]);
                    _ObjectTransform.Transform(BoxFaceRef[i]);
                    _ObjectTransform.Transform(BoxFaceSec[i]);
                }
            }
        }

        /// <summary>
        /// Extrudes a single outline into two outlines offset by half the thickness, along Y when
        /// global and along Z otherwise. Only the Y or Z component of dt is assigned.
        /// </summary>
        protected void InitializeBox(bool global, List<Model.Point> poly, double thick)
        {
            List<Model.Point> a = new List<Model.Point>();
            List<Model.Point> b = new List<Model.Point>();

            Model.Point dt = new Model.Point();

            // Global puts the reference outline below and the second outline above. With thick
            // 0.2, a point at Y = 1 yields Y 0.9 and 1.1. In local mode the Z offsets are the
            // other way round.
            if (global)
            {
                dt.Y = 0.5 * thick;
            }
            else
            {
                dt.Z = -0.5 * thick;
            }

            Model.Point p = null;

            foreach (Model.Point pt in poly)
            {
                p = new Model.Point(pt);
                p.Sub(dt);
                a.Add(p);
                p = new Model.Point(pt);
                p.Add(dt);
                b.Add(p);
            }

            InitializeBox(a, b);
        }

        /// <summary>
        /// Outlines with fewer than three points, or null lists, draw nothing. The lengths of the
        /// two outlines are not compared.
        /// </summary>
        public void DrawBox(System.Drawing.Pen pen, System.Drawing.Color brush, List<Model.Point> faceRef, List<Model.Point> faceSec)
        {
            if (faceRef == null || faceRef.Count < 3 || faceSec == null || faceSec.Count < 3)
            {
                return;
            }
            InitializeBox(faceRef, faceSec);
            DrawBoxWalls(pen, brush);
        }

        public void DrawBox(System.Drawing.Pen pen, System.Drawing.Color brush, bool global, List<Model.Point> faceRef, double thick)
        {
            if (faceRef == null || faceRef.Count < 3)
            {
                return;
            }
            InitializeBox(global, faceRef, thick);
            DrawBoxWalls(pen, brush);
        }

        /// <summary>
        /// Uses a default thickness of 0.2.
        /// </summary>
        public void DrawBox(System.Drawing.Pen pen, System.Drawing.Color brush, bool global, List<Model.Point> faceRef)
        {
            DrawBox(pen, brush, global, faceRef, 0.2);
        }

        /// <summary>
        /// Builds a pick ray for pixel (x, y). In perspective it starts at the zoomed eye and
        /// points through the near-plane point. In parallel it starts at the near-plane point and
        /// follows model elements 8-10.
        /// </summary>
        public void ViewRay(int x, int y, Model.Point rayStart, Model.Point rayDirection)
        {
            ProjectOnProjectionPlane(x, y, tmpP1);

            switch (_ProjectionType)
            {
                case ProjectionType.Perspective:

                    _Eye.Set(_CameraPosition);
                    _Eye.Set(_CameraPosition);
                    _Eye.Sub(_CameraTarget);
                    _Eye.Mul(_Zoom);
                    _Eye.Add(_CameraTarget);

                    rayStart.Set(_Eye);
                    rayDirection.Set(_Eye, tmpP1);

                    break;

                // Here the start is moved one direction length along the ray from the near-plane
                // point.
                case ProjectionType.Parallel:
                    rayDirection.Set(_Model.GetM(8), _Model.GetM(9), _Model.GetM(10));
                    rayStart.Set(tmpP1);
                    rayStart.Add(rayDirection);
                    break;
            }
        }
        #region Viewer String

        /// <summary>
        /// Display a string.
        /// </summary>
        /// <param name="str">string</param>
        /// <param name="x">X pos px</param>
        /// <param name="y">Y pos px</param>
        public virtual void DrawString(String str, int x, int y)
        {
            }
        /// <summary>
        /// Display a string.
        /// </summary>
        /// <param name="str">string</param>
        /// <param name="x">X pos px</param>
        /// <param name="y">Y pos px</param>
        /// <param name="color">color</param>
        /// <param name="bold">bold font</param>
        public virtual void DrawString(String str, int x, int y, System.Drawing.Color color, bool bold)
        {
        }

        public virtual void DrawString(String str, int x, int y, System.Drawing.Brush brush)
        {
        }

        public virtual void DrawString(String str, int x, int y, System.Drawing.Brush brush, System.Drawing.Font font)
        {
        }
        #endregion

        #region Static Functions
        /// <summary>
        /// Multiplies the channels as fractions of 255. (200,100,50) times (128,255,0) gives
        /// (100,100,0), since 200/255·128/255·255 ≈ 100.4 is truncated to 100. The alpha already in
        /// output is kept.
        /// </summary>
        public static void Modulate(Color in1, Color in2, ref Color output)
        {
            double r1 = (double)in1.R / 255.0;
            double g1 = (double)in1.G / 255.0;
            double b1 = (double)in1.B / 255.0;
            double r2 = (double)in2.R / 255.0;
            double g2 = (double)in2.G / 255.0;
            double b2 = (double)in2.B / 255.0;
            // A product of fractions is at most 1, so the clamps below never change these values.
            int cr = (int)((r1 * r2) * 255.0);
            int cg = (int)((g1 * g2) * 255.0);
            int cb = (int)((b1 * b2) * 255.0);
            if (cr > 255)
            {
                cr = 255;
            }
            if (cg > 255)
            {
                cg = 255;
            }
            if (cb > 255)
            {
                cb = 255;
            }
            output = Color.FromArgb(output.A, cr, cg, cb);
        }
        /// <summary>
        /// Adds mod, a fraction of full intensity, to each channel. With mod 0.2, 200 becomes 251
        /// and 100 becomes 151. Values are clamped at 255 and keep output's alpha.
        /// </summary>
        public static void Add(Color in1, double mod, ref Color output)
        {
            double r1 = (double)in1.R / 255.0;
            double g1 = (double)in1.G / 255.0;
            double b1 = (double)in1.B / 255.0;
            // Only values above 255 are clamped. A sum below zero reaches Color.FromArgb
            // unclamped, which throws an ArgumentException for negative components.
            int cr = (int)((r1 + mod) * 255.0);
            int cg = (int)((g1 + mod) * 255.0);
            int cb = (int)((b1 + mod) * 255.0);
            if (cr > 255)
            {
                cr = 255;
            }
            if (cg > 255)
            {
                cg = 255;
            }
            if (cb > 255)
            {
                cb = 255;
            }
            output = Color.FromArgb(output.A, cr, cg, cb);
        }
        #endregion

        /// <summary>
        /// Releases the three GDI objects this class creates. Derived classes that override it need
        /// to call it as well.
        /// </summary>
        public virtual void Dispose() { _GridPen.Dispose(); _BlankBrush.Dispose(); _CursorPen.Dispose(); }

        #region Camera Settings
        /// <summary>
        /// A private nested holder for a target, an offset, default zoom, near, far and fov values,
        /// and model and view matrices exposed by getters.
        /// </summary>
        private class CameraSettings
        {
            protected Model.Point Target = new Model.Point();
            protected Model.Point Offset = new Model.Point();

            // Default camera values
            protected double Zoom = 1;
            protected double Far = 100;
            protected double Fov = 45;
            protected double Near = 1.0;

            protected Model.Matrix4 ModelMatrix = new Model.Matrix4();

            protected Model.Matrix4 ViewMatrix = new Model.Matrix4();

            public Model.Matrix4 GetModelMatrix()
            {
                return ModelMatrix;
            }

            public Model.Matrix4 GetViewMatrix()
            {
                return ViewMatrix;
            }

            /// <summary>
            /// This method has an empty body, so calling it changes none of the stored values.
            /// </summary>
            public void Reset()
            {
            }
        }
        #endregion

    }
}
