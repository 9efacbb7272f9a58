/*
 * Draws a timber-framing panel as a translucent filled outline through the renderer's DrawBox.
 * Draw starts from a fixed glass-brick fill, runs it through Renderer.Modulate with ModulateColor
 * and Renderer.Add with Modulate, then sets the alpha of both fill and outline from AlphaCoeff at
 * half strength. The corner list comes from FaceRef. It is copied as is when GlobalCoords is set,
 * and otherwise each point has its Y and Z exchanged.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using REX.ATimberFraming.View;

namespace REX.ATimberFraming.Model
{
	public class Panel : Frame
	{
		#region Fields

		public EdgeType EdgeNorth;
		public EdgeType EdgeEast;
		public EdgeType EdgeSouth;
		public EdgeType EdgeWest;
		private int m_FromObjectIdx;
		private PanelType m_Type;
        private PanelFrom m_From;
        /// <summary>
        /// Base fill color; Draw copies it into a local on each call, so modulation never builds up
        /// in the field.
        /// </summary>
        private Color m_GlassBrickColor = Color.FromArgb(128, 255, 255, 128);
        private Color m_GlassBrickLineColor = Color.FromArgb(128, 164, 164, 96);
		/// <summary>
		/// Shared by every Panel instance; Draw sets its color on each call, so any color set
		/// elsewhere lasts only until the next panel draws.
		/// </summary>
		private static Pen m_GlassBrickPen = new Pen(Color.FromArgb(128, 128, 0));

        protected Point _ViewerPos = new Point();    // Position 
        protected Point _ViewerDim = new Point();    // Dimensions
        protected Point _ReducedDim = new Point();   // Dimensions without BorderRadius

		#endregion
		#region Constructors

		public Panel(Matrix4 orientation)
		{
			_Orientation = orientation;
			Type = PanelType.Internal;
			From = PanelFrom.None;
		}
		#endregion
		#region Access Methods

		public int FromObjectIdx
		{
			get { return m_FromObjectIdx; }
			set { m_FromObjectIdx = value; }
		}
		
		public PanelType Type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}
		
		public PanelFrom From
		{
			get { return m_From; }
			set { m_From = value; }
		}
		
		public override bool GlobalCoords		// do we have GlobalCoords actual?
		{
			get { return _GlobalCoords; }
			set {
				if (_GlobalCoords != value) {
					_GlobalCoords = value;
				}
			}
		}
		
		public override Color ModulateColor
    	{
        	get {
		        return base.ModulateColor;
		    }
        	set { 
		        _ModulateColor = value; 
		    }
    	}


        public override double Modulate
		{
			get { 
				return base.Modulate;
			}
			set {
				if (_Modulate != value) {
					_Modulate = value;
				}
			}
		}
		
        // Colorize Alpha coeff
        public override double AlphaCoeff
		{
			get {
				return base.AlphaCoeff;
			}
			set {
				if (value != _AlphaCoeff) {
					base.AlphaCoeff = value;
				}
			}
		}
		
		#endregion
		#region Public Methods


		public override bool Draw(Renderer vwr)
		{
			Color color = m_GlassBrickColor;
			Color linecolor = Color.FromArgb(255, 128, 128, 0);

			// first apply Modulate
			Renderer.Modulate(color, ModulateColor, ref color);
			Renderer.Add(color, Modulate, ref color);
			
			// next apply AlphaCoeff
			// we have to modify colors for soluble Modulated color
			m_GlassBrickPen.Color = Color.FromArgb((int)(255 * _AlphaCoeff * 0.5), linecolor.R, linecolor.G, linecolor.B);
			// Alpha is 255 × AlphaCoeff × 0.5, truncated by the int cast: AlphaCoeff 1.0 gives 127
			// and 0.4 gives 51, while a value that pushes it outside 0..255 makes Color.FromArgb
			// throw.
			color = Color.FromArgb((int)(255 * _AlphaCoeff * 0.5), color.R, color.G, color.B);
		

			_ReducedDim.Set(Dimension); // without BorderRadius
			List<Point> pos = null;

            int c = this.FaceRef.Count;
            if (_GlobalCoords)
            {
                // The new list holds the same Point objects as FaceRef, so anything that changes
                // them changes the panel's geometry.
                pos = new List<Point>(FaceRef);
            }
            else 
            {
                // Prepare local coords for drawing
                _ViewerPos.Set(Position);
                _ViewerDim.Set(_ReducedDim); // without BorderRadius

                // Swap YZ
                _ViewerPos.SwapYZ();
                _ViewerDim.SwapYZ();

                pos = new List<Point>(c);

                for (int i = 0; i < c; i++)
                {
                    // Builds fresh points with Y and Z exchanged, e.g. (1, 2, 3) becomes (1, 3,
                    // 2); W resets to 1 and FaceRef stays untouched.
                    pos.Add(new Point(FaceRef[i].X, FaceRef[i].Z, FaceRef[i].Y));
                }
            }

		    vwr.DrawBox(m_GlassBrickPen, color, _GlobalCoords, pos);
			return true;
		}

		#endregion
	}
}
