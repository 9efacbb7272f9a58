using System;
using Autodesk.Revit.DB;
using REX.Common;
using Autodesk.REX.Framework;

namespace Units
{
	internal class UnitConverter
	{
		private const EUnitType LengthUnitType = (EUnitType)3;

		public UnitConverter(REXExtension Ext)
		{
			this.extension = Ext;
		}

		public double ToBaseUnits(double a)
		{
			a = this.extension.Units.BaseFromInterface(a, LengthUnitType);
			return a;
		}

		public XYZ ToBaseVector(XYZ a)
		{
			double x = a.X;
			double y = a.Y;
			double z = a.Z;
			XYZ result = new XYZ(this.ToBaseUnits(x), this.ToBaseUnits(y), this.ToBaseUnits(z));
			return result;
		}

		public double ToInterfaceUnits(double a)
		{
			a = this.extension.Units.Interface(a, LengthUnitType, this.extension.Context.Product.Type);
			return a;
		}

		public XYZ ToInterfaceVector(XYZ a)
		{
			double x = a.X;
			double y = a.Y;
			double z = a.Z;
			XYZ result = new XYZ(this.ToInterfaceUnits(x), this.ToInterfaceUnits(y), this.ToInterfaceUnits(z));
			return result;
		}

		public double ToDisplayUnits(double a)
		{
			a = this.extension.Units.Display(a, LengthUnitType);
			return a;
		}

		private REXExtension extension;
	}
}
