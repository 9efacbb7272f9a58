namespace REX.Common.Engine.Controls
{
	/// <summary>
	/// Layer a drawing element belongs to (a handle only).
	/// </summary>
	public class DrawLayer
	{
	}
}
