/*
 * Draws nothing, yet Draw returns true; IsValid returns the base flag, and Clear is empty.
 */
namespace REX.ATimberFraming.View
{
	using REX.ATimberFraming.Model;
	
	public class HlpMesh : HlpObject
	{
		public HlpMesh ()
		{
		}
		
		public override bool Draw (Renderer vwr)
		{
			return true;
		}
		
		public override bool IsValid { get { return base.IsValid; } }
		
		public virtual void Clear()
		{
		}
	} // class HlpMesh
} // namespace REX.ATimberFraming.View
