using System.Drawing;
using System.Windows.Forms;
using REX.Common.Engine.Controls;

/// <summary>
/// Owner-drawn combo box: each <see cref="ImageComboItem"/> is drawn as the image of its index in the
/// combo's image list, followed by its text; the items are as high as the images.
/// </summary>
public class ImageComboBox : ComboBox
{
	private ImageList _ImageList;

	/// <summary>
	/// Creates the combo box drawn by <see cref="OnDrawItem"/>.
	/// </summary>
	public ImageComboBox()
	{
		DrawMode = DrawMode.OwnerDrawFixed;
	}

	/// <summary>
	/// Sets the images the items refer to by index.
	/// </summary>
	public void SetImageList( ImageList imageList )
	{
		_ImageList = imageList;
		// Items take the image height. Text is drawn from the item's top, not centred.
		ItemHeight = imageList.ImageSize.Height;
	}

	/// <summary>
	/// Gets the images the items refer to, or null before <see cref="SetImageList"/>.
	/// </summary>
	public ImageList GetImageList()
	{
		return _ImageList;
	}

	protected override void OnDrawItem( DrawItemEventArgs e )
	{
		e.DrawBackground();
		// Index is -1 when there is no item to draw; then only the background and the focus
		// rectangle are drawn.
		if( e.Index >= 0 )
		{
			int x = e.Bounds.Left;
			ImageComboItem item = Items[ e.Index ] as ImageComboItem;
			// Items that are not ImageComboItem, or whose index is outside the list, are drawn as
			// text only, starting at the left edge.
			if( item != null && _ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < _ImageList.Images.Count )
			{
				_ImageList.Draw( e.Graphics, x, e.Bounds.Top, item.ImageIndex );
				x += _ImageList.ImageSize.Width;
			}
			using( Brush brush = new SolidBrush( e.ForeColor ) )
				e.Graphics.DrawString( Items[ e.Index ].ToString(), e.Font, brush, x, e.Bounds.Top );
		}
		e.DrawFocusRectangle();
		// The base call raises DrawItem after this drawing, so handlers draw over it.
		base.OnDrawItem( e );
	}
}
