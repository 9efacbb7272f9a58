/*
 * A helper overlay segment: Draw passes the renderer a half-transparent black line from Start to
 * End and always returns true.
 */
namespace REX.ATimberFraming.View
{
	using System.Drawing;
	using REX.ATimberFraming.Model;
	using Point = REX.ATimberFraming.Model.Point;
	
	public class HlpLine : HlpObject
	{
		public Point Start = new Point();
		public Point End = new Point();
		protected Pen _Pen = new Pen(Color.FromArgb(128,0,0,0));
		
		public HlpLine ()
		{
		}
		
		public override bool Draw (Renderer vwr)
		{
			vwr.DrawLine(_Pen, Start, End);
			return true;
		}
	} // class HlpLine
} // namespace REX.ATimberFraming.View
