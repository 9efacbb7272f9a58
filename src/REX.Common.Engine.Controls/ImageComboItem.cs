/*
 * Holds one entry of an image combo box: text, an image index, a mark flag, a fore color and a
 * tag. The constructor overloads set progressively more of these, and ToString returns the text so
 * that a list showing items by ToString displays Text.
 */
using System.Drawing;

namespace REX.Common.Engine.Controls
{
    public class ImageComboItem
    {
        private bool _Mark;
        private object _Tag;
        private string _Text;
        /// <summary>
        /// Transparent unless a constructor or the setter supplies a color.
        /// </summary>
        private Color _ForeColor = Color.FromKnownColor(KnownColor.Transparent);
        /// <summary>
        /// Starts at -1 unless a constructor or the setter gives an index.
        /// </summary>
        private int _ImageIndex = -1;
        public ImageComboItem() { }
        public ImageComboItem(string Text)
        {
            _Text = Text;
        }
        /// <summary>
        /// Text is set to an empty string here, so ToString returns "" rather than null.
        /// </summary>
        public ImageComboItem(int ImageIndex)
        {
            _Text = "";
            _ImageIndex = ImageIndex;
        }
        public ImageComboItem(string Text, int ImageIndex)
        {
            _Text = Text;
            _ImageIndex = ImageIndex;
        }
        public ImageComboItem(string Text, int ImageIndex, bool Mark)
        {
            _Text = Text;
            _ImageIndex = ImageIndex;
            _Mark = Mark;
        }
        public ImageComboItem(string Text, int ImageIndex, bool Mark, Color ForeColor)
        {
            _Text = Text;
            _ImageIndex = ImageIndex;
            _Mark = Mark;
            _ForeColor = ForeColor;
        }
        public ImageComboItem(string Text, int ImageIndex, bool Mark, Color ForeColor, object Tag)
        {
            _Text = Text;
            _ImageIndex = ImageIndex;
            _Mark = Mark;
            _ForeColor = ForeColor;
            _Tag = Tag;
        }
        public Color ForeColor
        {
            get { return _ForeColor; }
            set { _ForeColor = value; }
        }
        public int ImageIndex
        {
            get { return _ImageIndex; }
            set { _ImageIndex = value; }
        }
        public bool Mark
        {
            get { return _Mark; }
            set { _Mark = value; }
        }
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        /// <summary>
        /// Returns null for items built with the parameterless constructor.
        /// </summary>
        public override string ToString()
        {
            return _Text;
        }
    }
}
