/*
 * Holds the shared data for a dimension annotation: two end points, the side flag, the tick mark
 * size, the label, and the label's font and brush. It draws nothing itself; subclasses supply
 * DrawMe. The base element is built with selection analysis off, not virtual and with no shadow,
 * so these dimensions take no part in path hit-testing.
 */
using System.Drawing;


namespace REX.Common.Engine.Controls {
	public class DrawDimension : DrawElement {

		#region Atributs

		protected XYdbl _PointStart;
		protected XYdbl _PointEnd;

		/// <summary>
		/// Cota agachada
		/// </summary>
		protected bool _Up;

		/// <summary>
		/// Tamanho del Mark
		/// </summary>
		protected int _Mark;

		/// <summary>
		/// Texto de la Cota
		/// </summary>
		protected string _Text;


		//Textbox
		protected int _Txtheight;
		/// <summary>
		/// Brush for the label text only. It is kept separate from the base _DrawBrush, which both
		/// shown subclasses pass as null.
		/// </summary>
		protected Brush _DrawTxtBrush;
		protected FontStyle _DrawFontStyle;
		/// <summary>
		/// Together with _Txtheight and _DrawFontStyle, this is used by the subclasses to create a
		/// new Font on every draw. _Txtheight is the font size in points, and the text box is 1.5
		/// times that height.
		/// </summary>
		protected string _FontName;
		#endregion

		#region Constructor and destructor

		public DrawDimension(Brush in_TxtBrush, FontStyle in_TxtStyle, string in_FontName, int in_TxtHeight,
			Pen in_Pen,
			Brush in_Brush,
			XYdbl in_Start,
			XYdbl in_End,
			bool in_up,
			int in_Mark,
			string in_Text,
			DrawSettings in_Settings,
			DrawLayer in_Layer,
			int in_Id,
			bool in_Transform)
			: base(in_Pen, in_Brush, in_Settings, in_Layer, in_Id, in_Transform, false, DrawElementType.desc, false, 0) {
			_PointStart = in_Start;
			_PointEnd = in_End;
			_Up = in_up;
			_Mark = in_Mark;
			_DrawBrush = in_Brush;
			_Text = in_Text;
			//Textbox:
			_DrawTxtBrush = in_TxtBrush;
			_DrawFontStyle = in_TxtStyle;
			_FontName = in_FontName;
			_Txtheight = in_TxtHeight;
		}

		#endregion

		#region Atribs method

		public XYdbl PointStart {
			get { return _PointStart; }
			set { _PointStart = value; }
		}

		public XYdbl PointEnd {
			get { return _PointEnd; }
			set { _PointEnd = value; }
		}

		public string Text {
			get { return _Text; }
			set { _Text = value; }
		}
		//Textbox
		public int Txtheight {
			get { return _Txtheight; }
			set { _Txtheight = value; }
		}

		public Brush DrawTxtBrush {
			get { return _DrawTxtBrush; }
			set { _DrawTxtBrush = value; }
		}

		public FontStyle DrawFontStyle {
			get { return _DrawFontStyle; }
			set { _DrawFontStyle = value; }
		}

		public string FontName {
			get { return _FontName; }
			set { _FontName = value; }
		}
		#endregion
	}
}
