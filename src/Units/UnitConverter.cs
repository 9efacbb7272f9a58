using System;
using Autodesk.Revit.DB;
using REX.Common;
using Autodesk.REX.Framework;

namespace Units
{
	internal class UnitConverter
	{
		/// <summary>
		/// Every conversion here treats values as lengths.
		/// </summary>
		private const EUnitType LengthUnitType = EUnitType.Length;

		public UnitConverter(REXExtension Ext)
		{
			this.extension = Ext;
		}

		public double ToBaseUnits(double value)
		{
			return this.extension.Units.BaseFromInterface(value, LengthUnitType);
		}

		/// <summary>
		/// Converts each coordinate separately, so the vector is scaled component-wise.
		/// </summary>
		public XYZ ToBaseVector(XYZ vector)
		{
			double x = vector.X;
			double y = vector.Y;
			double z = vector.Z;
			return new XYZ(this.ToBaseUnits(x), this.ToBaseUnits(y), this.ToBaseUnits(z));
		}

		public double ToInterfaceUnits(double value)
		{
			// Unlike the other conversions, this result also depends on the current product type.
			return this.extension.Units.Interface(value, LengthUnitType, this.extension.Context.Product.Type);
		}

		public XYZ ToInterfaceVector(XYZ vector)
		{
			double x = vector.X;
			double y = vector.Y;
			double z = vector.Z;
			return new XYZ(this.ToInterfaceUnits(x), this.ToInterfaceUnits(y), this.ToInterfaceUnits(z));
		}

		public double ToDisplayUnits(double value)
		{
			return this.extension.Units.Display(value, LengthUnitType);
		}

		private REXExtension extension;
	}
}
