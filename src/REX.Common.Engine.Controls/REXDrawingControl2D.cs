using System.Windows.Forms;

namespace REX.Common.Engine.Controls
{
	/// <summary>
	/// The 2-D canvas the drawing settings measure and repaint.
	/// </summary>
	public class REXDrawingControl2D : UserControl
	{
		/// <summary>
		/// Repaints the canvas after the zoom changed the grid.
		/// </summary>
		public void RedrawGrid()
		{
			// Invalidate only queues the repaint; painting happens on the next paint message.
			Invalidate();
		}
	}
}
