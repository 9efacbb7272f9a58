/*
 * Holds one wall layer's name, description, thickness and weight, which are read and written
 * through internal get/set methods. The constructor fills the name and description from localized
 * texts and sets both numbers to zero, and ToString shows the name.
 */
using REX.ATimberFraming.Resources.Strings;

namespace REX.ATimberFraming.Model
{
    public class WallLayer
    {
        /// <summary>
        /// This backs GetLabel and SetLabel despite its name.
        /// </summary>
        private string _Name;
        private string _Description;
        private double _Thickness;
        private double _Weight;

        /// <summary>
        /// A new layer is 0 thick and weighs 0 until callers set real values.
        /// </summary>
        public WallLayer()
        {
            SetLabel(Texts.DefaultWallLayer_Name());
            SetDescription(Texts.WoodLabel());
            SetThickness(0.0);
            SetWeight(0.0);
        }

        internal string GetLabel()
        {
            return _Name;
        }

        internal void SetLabel(string value)
        {
            _Name = value;
        }

        internal string GetDescription()
        {
            return _Description;
        }

        internal void SetDescription(string value)
        {
            _Description = value;
        }

        internal double GetThickness()
        {
            return _Thickness;
        }

        internal void SetThickness(double value)
        {
            _Thickness = value;
        }

        internal double GetWeight()
        {
            return _Weight;
        }

        internal void SetWeight(double value)
        {
            _Weight = value;
        }

        /// <summary>
        /// Returns the name, so the layer appears as its label wherever it is turned into text.
        /// </summary>
        public override string ToString()
        {
            return GetLabel();
        }
    }
}
