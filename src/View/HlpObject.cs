/*
 * Base for helper overlays: Draw returns false unless overridden, and IsValid reads a flag that
 * starts false.
 */
namespace REX.ATimberFraming.View
{
	using REX.ATimberFraming.Model;
	
	public class HlpObject
	{
		protected bool _IsValid = false;
		
		public HlpObject ()
		{
		}
		
		public virtual bool Draw (Renderer vwr)
		{
			return false;
		}
		
		public virtual bool IsValid { get { return _IsValid; } }
	} // class HlpObject
} // namespace REX.ATimberFraming.View
