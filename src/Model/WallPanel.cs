/*
 * A wall frame that owns a list of Panel children and keeps them in step with it. Each appearance
 * setter (transparency, modulation, modulate colour, coordinate mode) pushes its value to every
 * child panel as well as to the frame. The Add...Panel helpers create a panel with the frame's
 * orientation, place and size it, and tag it Internal or External and by origin. Draw renders only
 * one of those two groups, chosen by a single flag.
 */
using System.Collections.Generic;

namespace REX.ATimberFraming.Model
{
    public class WallPanel : Frame
    {
        #region Inerit Properties

        /// <summary>
        /// Returns the live list itself, so panels added here directly skip AddPanel and the
        /// orientation it supplies.
        /// </summary>
        public List<Panel> PanelCollection { get { return _PanelCollection; } }

        /// <summary>
        /// Intensidad de la transparencia.
        /// </summary>
        public override double AlphaCoeff
        {
            get { return base.AlphaCoeff; }
            set
            {
                // Compares against the inherited _AlphaCoeff, so setting the same value again does
                // not touch the panels.
                if (_AlphaCoeff != value)
                {
                    // Each panel gets the same transparency as the frame.
                    for (int i = 0; i < _PanelCollection.Count; i++)
                    {
                        _PanelCollection[i].AlphaCoeff = value;
                    }

                    base.AlphaCoeff = value;
                }
            }
        }

        public override double Modulate
        {
            get { return base.Modulate; }
            set
            {
                // Unlike AlphaCoeff there is no change check, so every set pushes the value to all
                // panels again and then to the base.
                for (int i = 0; i < _PanelCollection.Count; i++)
                {
                    _PanelCollection[i].Modulate = value;
                }
                base.Modulate = value;
            }
        }

        public override System.Drawing.Color ModulateColor
        {
            get { return base.ModulateColor; }
            set
            {
                // This follows the same order as Modulate: panels first, then the base frame.
                for (int i = 0; i < _PanelCollection.Count; i++)
                {
                    _PanelCollection[i].ModulateColor = value;
                }
                base.ModulateColor = value;
            }
        }

        public override bool GlobalCoords
        {
            get { return _GlobalCoords; }
            set
            {
                // The field is assigned only when the value changes, but the loop below runs on
                // every set, so panels that differ from the frame are corrected even when the
                // value is unchanged.
                if (_GlobalCoords != value)
                {
                    _GlobalCoords = value;
                }

                for (int i = 0; i < _PanelCollection.Count; i++)
                {
                    _PanelCollection[i].GlobalCoords = _GlobalCoords;
                }
            }
        }
        #endregion

        #region Properties

        public Matrix4 ViewerOrientation
        {
            get { return _ViewerOrientation; }
            set { _ViewerOrientation = value; }
        }

        /// <summary>
        /// Despite the name, true makes Draw render the Internal panels and false the External
        /// ones; it starts as true.
        /// </summary>
        public bool DrawFrontPanels
        {
            get { return _DrawInternalPanels; }
            set { _DrawInternalPanels = value; }
        }

        public bool PanelTwosided
        {
            get { return _PanelTwosided; }
            set { _PanelTwosided = value; }
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Creates a panel with the frame's _Orientation, appends it, and returns the last element,
        /// which is the one just added.
        /// </summary>
        public Panel AddPanel()
        {
            _PanelCollection.Add(new Panel(_Orientation));

            return _PanelCollection[_PanelCollection.Count - 1];
        }

        /// <summary>
        /// Each of the six Add...Panel methods takes the same steps: AddPanel, copy position and
        /// size axis by axis, then set Type and From. Arguments alternate position and size per
        /// axis; for example, AddExternalPanelFromWall(0, 1.2, 0, 2.4, 0, 0.1) gives an External,
        /// FromWall panel 1.2 by 2.4 by 0.1 at the origin.
        /// </summary>
        public Panel AddInternalPanelFromBottomOpening(double pos_x, double dim_x, double pos_y, double dim_y, double pos_z, double dim_z)
        {
            Panel _rtPanel = AddPanel();

            _rtPanel.Position.X = pos_x;
            _rtPanel.Position.Y = pos_y;
            _rtPanel.Position.Z = pos_z;

            _rtPanel.Dimension.X = dim_x;
            _rtPanel.Dimension.Y = dim_y;
            _rtPanel.Dimension.Z = dim_z;

            _rtPanel.Type = PanelType.Internal;
            _rtPanel.From = PanelFrom.FromBottomOpening;

            return _rtPanel;
        }

        public Panel AddExternalPanelFromBottomOpening(double pos_x, double dim_x, double pos_y, double dim_y, double pos_z, double dim_z)
        {
            Panel _rtPanel = AddPanel();

            _rtPanel.Position.X = pos_x;
            _rtPanel.Position.Y = pos_y;
            _rtPanel.Position.Z = pos_z;

            _rtPanel.Dimension.X = dim_x;
            _rtPanel.Dimension.Y = dim_y;
            _rtPanel.Dimension.Z = dim_z;

            _rtPanel.Type = PanelType.External;
            _rtPanel.From = PanelFrom.FromBottomOpening;

            return _rtPanel;
        }

        public Panel AddInternalPanelFromTopOpening(double pos_x, double dim_x, double pos_y, double dim_y, double pos_z, double dim_z)
        {
            Panel _rtPanel = AddPanel();

            _rtPanel.Position.X = pos_x;
            _rtPanel.Position.Y = pos_y;
            _rtPanel.Position.Z = pos_z;

            _rtPanel.Dimension.X = dim_x;
            _rtPanel.Dimension.Y = dim_y;
            _rtPanel.Dimension.Z = dim_z;

            _rtPanel.Type = PanelType.Internal;
            _rtPanel.From = PanelFrom.FromTopOpening;

            return _rtPanel;
        }

        public Panel AddExternalPanelFromTopOpening(double pos_x, double dim_x, double pos_y, double dim_y, double pos_z, double dim_z)
        {
            Panel _rtPanel = AddPanel();

            _rtPanel.Position.X = pos_x;
            _rtPanel.Position.Y = pos_y;
            _rtPanel.Position.Z = pos_z;

            _rtPanel.Dimension.X = dim_x;
            _rtPanel.Dimension.Y = dim_y;
            _rtPanel.Dimension.Z = dim_z;

            _rtPanel.Type = PanelType.External;
            _rtPanel.From = PanelFrom.FromTopOpening;

            return _rtPanel;
        }

        /// <summary>
        /// External with FromWall is one of the two pairs not tied to an opening.
        /// </summary>
        public Panel AddExternalPanelFromWall(double pos_x, double dim_x, double pos_y, double dim_y, double pos_z, double dim_z)
        {
            Panel _rtPanel = AddPanel();

            _rtPanel.Position.X = pos_x;
            _rtPanel.Position.Y = pos_y;
            _rtPanel.Position.Z = pos_z;

            _rtPanel.Dimension.X = dim_x;
            _rtPanel.Dimension.Y = dim_y;
            _rtPanel.Dimension.Z = dim_z;

            _rtPanel.Type = PanelType.External;
            _rtPanel.From = PanelFrom.FromWall;

            return _rtPanel;
        }

        public Panel AddInternalPanelFromWall(double pos_x, double dim_x, double pos_y, double dim_y, double pos_z, double dim_z)
        {
            Panel _rtPanel = AddPanel();

            _rtPanel.Position.X = pos_x;
            _rtPanel.Position.Y = pos_y;
            _rtPanel.Position.Z = pos_z;

            _rtPanel.Dimension.X = dim_x;
            _rtPanel.Dimension.Y = dim_y;
            _rtPanel.Dimension.Z = dim_z;

            _rtPanel.Type = PanelType.Internal;
            _rtPanel.From = PanelFrom.FromWall;

            return _rtPanel;
        }

        #endregion

        #region Drawing Members

        /// <summary>
        /// Draws one group only: Internal panels when _DrawInternalPanels is true, External ones
        /// otherwise, so a panel of any other Type is never drawn. Returns true whatever the
        /// panels' Draw calls return.
        /// </summary>
        public override bool Draw(REX.ATimberFraming.View.Renderer vwr)
        {
            if (_DrawInternalPanels == true)
            {
                for (int i = 0; i < _PanelCollection.Count; i++)
                {
                    if (_PanelCollection[i].Type == PanelType.Internal)
                    {
                        _PanelCollection[i].Draw(vwr);
                    }
                }
            }
            else
            {
                for (int i = 0; i < _PanelCollection.Count; i++)
                {
                    if (_PanelCollection[i].Type == PanelType.External)
                    {
                        _PanelCollection[i].Draw(vwr);
                    }
                }
            }

            return true;
        }
        #endregion

        #region Protected Members

        protected bool _PanelTwosided;
        /// <summary>
        /// Each wall panel gets its own empty list; the appearance setters and Draw loop over it.
        /// </summary>
        protected List<Panel> _PanelCollection = new List<Panel>();
        /// <summary>
        /// Starts as true, so a new wall panel draws its Internal panels until DrawFrontPanels is
        /// set to false.
        /// </summary>
        protected bool _DrawInternalPanels = true;

        /// <summary>
        /// A public field with no accessor that starts as false.
        /// </summary>
        public bool IsCalculable;

        protected Matrix4 _ViewerOrientation;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Panels created later read _Orientation through AddPanel, so the orientation must be
        /// given here.
        /// </summary>
        public WallPanel(Matrix4 orientation)
        {
            _Orientation = orientation;
        }
        #endregion
    }
}
