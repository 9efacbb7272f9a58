// Stand-in for Autodesk's REX framework (REX.Common.REXDFM): binds edit boxes to keys and unit types, shows base
// values in display units, parses and checks what the user commits; written from the callers in src/; not Autodesk's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Autodesk.REX.Framework;
using REX.Controls.Common;
using REX.Controls.Forms;

namespace REX.Common
{
    /// <summary>
    /// The extension's unit-aware edit-box binder. A value is committed by Enter or by leaving the box: it is parsed
    /// from display units, checked against the box's range (as shown), the minimum and the user validator, and on
    /// success stored in base units and announced by <see cref="ControlUnitObjectOk"/>; otherwise the box shows its
    /// error colour.
    /// </summary>
    public class REXDFM
    {
        public delegate void EventHandlerChange(IUnitObject unitObject);

        /// <summary>Raised after a valid value was committed in any bound box, with that box.</summary>
        public event EventHandlerChange ControlUnitObjectOk;

        private sealed class Item
        {
            public REXEditBox Box;
            public EUnitType Unit;
            public int SubType;
            public double Base;
            public string Shown;
            public bool Error;
            public bool MinEnabled;
            public double Min;
            public Func<double, IUnitObject, bool> Valid;
        }

        private readonly Dictionary<string, Item> items = new Dictionary<string, Item>();

        /// <summary>Binds a box to a key with its unit type and display sub-type.</summary>
        public void AddUnitObject(IUnitObject box, string key, EUnitType unit, int subType)
        {
            var item = new Item { Box = (REXEditBox)box, Unit = unit, SubType = subType };
            items[key] = item;
            item.Box.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Commit(item); };
            item.Box.Leave += (s, e) => Commit(item);
        }

        /// <summary>Sets the smallest base value a commit may give.</summary>
        public void SetBaseMinValue(string key, bool enabled, double minBase)
        {
            items[key].MinEnabled = enabled;
            items[key].Min = minBase;
        }

        /// <summary>Sets the check a committed base value must pass.</summary>
        public void SetUserValidFunction(REXEditBox box, Func<double, IUnitObject, bool> valid)
        {
            foreach (Item item in items.Values)
                if (item.Box == box)
                    item.Valid = valid;
        }

        public void SetDataBase(string key, double baseValue) => Show(items[key], baseValue);
        public double GetDataBase(string key) => items[key].Base;

        public void SetDataDisplay(string key, double displayValue) =>
            Show(items[key], displayValue / REXUnits.Scale(items[key].Unit, items[key].SubType));
        public double GetDataDisplay(string key) => items[key].Base * REXUnits.Scale(items[key].Unit, items[key].SubType);

        /// <summary>Shows a value given in Revit internal units.</summary>
        public void SetDataInterface(string key, double interfaceValue) =>
            Show(items[key], new REXUnits().BaseFromInterface(interfaceValue, items[key].Unit));

        private static void Show(Item item, double baseValue)
        {
            item.Base = baseValue;
            item.Box.Text = item.Shown = REXUnits.Text(baseValue, item.Unit, item.SubType);
            if (item.Error)
                item.Box.BackColor = item.Box.ColorBackgroundStandard;
            item.Error = false;
        }

        private static void MarkError(Item item)
        {
            item.Box.BackColor = item.Box.ColorBackgroundError;
            item.Error = true;
        }

        private void Commit(Item item)
        {
            if (!item.Box.Enabled || item.Box.Text == item.Shown)
                return;
            string text = item.Box.Text.Trim();
            string symbol = REXUnits.Symbol(item.Unit, item.SubType);
            if (symbol.Length > 0 && text.EndsWith(symbol))
                text = text.Substring(0, text.Length - symbol.Length);
            if (!double.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double display))
            {
                MarkError(item);
                return;
            }
            if (item.Unit == EUnitType.Integer)
                display = Math.Round(display);
            double value = display / REXUnits.Scale(item.Unit, item.SubType);
            if ((item.MinEnabled && value < item.Min) || (item.Box.RangeMinCheck && display < item.Box.RangeMin) ||
                (item.Box.RangeMaxCheck && display > item.Box.RangeMax) || (item.Valid != null && !item.Valid(value, item.Box)))
            {
                MarkError(item);
                return;
            }
            Show(item, value);
            ControlUnitObjectOk?.Invoke(item.Box);
        }
    }
}
