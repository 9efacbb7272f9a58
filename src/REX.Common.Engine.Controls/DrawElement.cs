/*
 * Abstract base for drawable items. It holds the pen, brush, settings, layer, id and the flags
 * that the subclasses read in DrawMe and InMyRange. Subclasses that analyse selection rebuild the
 * shared _ElemPath inside DrawMe and hit-test it in InMyRange, so drawing must come before
 * hit-testing. Here, DrawMe does nothing and InMyRange returns false until a subclass overrides
 * them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace REX.Common.Engine.Controls {
	public abstract class DrawElement {
		#region Atributs

		protected Pen _DrawPen;
		protected Brush _DrawBrush;

		protected DrawSettings _Settings;
		protected DrawLayer _Layer;
		protected DrawElementType _Type;

		protected int _Id;
		/// <summary>
		/// In the shown subclasses, true maps coordinates and lengths through _Settings. False
		/// treats them as pixels, with Y measured upward from the control's bottom edge.
		/// </summary>
		protected bool _Transform;

		/// <summary>
		/// The screen-space outline from the last DrawMe, built only when _AnalyzeSelection is
		/// true.
		/// </summary>
		protected GraphicsPath _ElemPath;
		protected bool _AnalyzeSelection;
		protected object _Tag;
		protected int _ShadowHeight;
		/// <summary>
		/// In the shown subclasses, virtual elements build their hit path but skip all painting.
		/// </summary>
		protected bool _Virtual;
        protected List<XYint> _TransVectorList;
        protected bool _TransformType;

		#endregion

		#region Constructors and destructors

		public DrawElement(Pen in_Pen,
			Brush in_Brush,
			DrawSettings in_Settings,
			DrawLayer in_Layer,
			int in_Id,
			bool in_Transform,
			bool in_AnalyzeSelect,
			DrawElementType in_Type,
			bool in_Virtual,
			int in_shadow) {
			_Layer = in_Layer;
			_DrawPen = in_Pen;
			_DrawBrush = in_Brush;
			_Settings = in_Settings;
			_Id = in_Id;
			_Transform = in_Transform;
			_AnalyzeSelection = in_AnalyzeSelect;
			_ElemPath = new GraphicsPath();
			_ShadowHeight = 0;
			_Virtual = in_Virtual;
			_Type = in_Type;
			_ShadowHeight = in_shadow;
            _TransVectorList = new List<XYint>();
            _TransformType = false;
		}

		#endregion

		#region Atribs method

		public Pen DrawPen {
			get { return _DrawPen; }
			set { _DrawPen = value; }
		}

		public Brush DrawBrush {
			get { return _DrawBrush; }
			set { _DrawBrush = value; }
		}

		public DrawLayer Layer {
			get { return _Layer; }
			set { _Layer = value; }
		}

		public DrawElementType Type {
			get { return _Type; }
		}

		public int Id {
			get { return _Id; }
		}

		public bool Transform {
			get { return _Transform; }
			set { _Transform = value; }
		}

		public bool AnalyzeSelection {
			get { return _AnalyzeSelection; }
			set { _AnalyzeSelection = value; }
		}

		public object Tag {
			get { return _Tag; }
			set { _Tag = value; }
		}

		public int ShadowHeight {
			get { return _ShadowHeight; }
			set { _ShadowHeight = value; }
		}

		public bool Virtual {
			get { return _Virtual; }
			set { _Virtual = value; }
		}
		#endregion

		#region virtual methods

		public virtual void DrawMe(Graphics objGraphics) {
		}

		public virtual bool InMyRange(XYint in_Point) {
			return false;
		}

		#endregion

		#region Selection helpers

		/// <summary>
		/// Width used for outline hit-testing. A positive shadow height wins. Otherwise the pen
		/// width is rounded by Convert.ToInt32, which rounds half to even (2.5 becomes 2). With
		/// neither, it returns 0.
		/// </summary>
		protected int GetShadowHeight() {
			if (_ShadowHeight > 0) return _ShadowHeight;
			if (_DrawPen != null) return Convert.ToInt32(_DrawPen.Width);
			return 0;
		}

		protected Pen GetSelectionPen() {
			// Only the width matters because the pen is used just for IsOutlineVisible. A new Pen
			// is created on every call.
			return new Pen(Color.Empty, GetShadowHeight());
		}

		#endregion


	}
}
