namespace REX.ATimberFraming.Resources.Strings
{
	using global::System;
	
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public class Texts
	{
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Texts()
		{
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager StringStore
		{
			get
			{
				if ((object.ReferenceEquals(resourceMan, null)))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("REX.ATimberFraming.Resources.Strings.Texts", typeof(REX.ATimberFraming.Resources.Strings.Texts).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}
		
		internal static string DefaultText()
		{
			return StringStore.GetString("Default", resourceCulture);
		}
		
		internal static string DefaultWallLayer_Name()
		{
			return StringStore.GetString("DefaultWallLayer_Name", resourceCulture);
		}
		
		internal static string EmptyText()
		{
			return StringStore.GetString("Empty", resourceCulture);
		}
		
		internal static string LayoutConnectionText()
		{
			return StringStore.GetString("Layout_Connection", resourceCulture);
		}
		
		internal static string LayoutExternalFramingText()
		{
			return StringStore.GetString("Layout_ExternalFraming", resourceCulture);
		}
		
		internal static string LayoutFreePositionText()
		{
			return StringStore.GetString("Layout_FreePosition", resourceCulture);
		}
		
		internal static string LayoutGeometryText()
		{
			return StringStore.GetString("Layout_Geometry", resourceCulture);
		}
		
		internal static string LayoutInfoText()
		{
			return StringStore.GetString("Layout_Info", resourceCulture);
		}
		
		internal static string LayoutOpeningText()
		{
			return StringStore.GetString("Layout_Opening", resourceCulture);
		}
		
		internal static string LayoutProjectText()
		{
			return StringStore.GetString("Layout_Project", resourceCulture);
		}
		
		internal static string LayoutSheathingText()
		{
			return StringStore.GetString("Layout_Sheathing", resourceCulture);
		}
		
		internal static string LayoutStudText()
		{
			return StringStore.GetString("Layout_Stud", resourceCulture);
		}
		
		internal static string LayoutStudsAndBlockingText()
		{
			return StringStore.GetString("Layout_StudsAndBlocking", resourceCulture);
		}
		
		internal static string LayoutWallAssemblyText()
		{
			return StringStore.GetString("Layout_WallAssembly", resourceCulture);
		}
		
		internal static string ListDataText()
		{
			return StringStore.GetString("LIST_Data", resourceCulture);
		}
		
		internal static string ListResultsText()
		{
			return StringStore.GetString("LIST_Results", resourceCulture);
		}
		
		internal static string LocationBottomLineText()
		{
			return StringStore.GetString("Location_BottomLine", resourceCulture);
		}
		
		internal static string LocationCenterLineText()
		{
			return StringStore.GetString("Location_CenterLine", resourceCulture);
		}
		
		internal static string LocationTopLineText()
		{
			return StringStore.GetString("Location_TopLine", resourceCulture);
		}
		
		internal static string MessageBoxCaptionQuestionText()
		{
			return StringStore.GetString("MessageBox_CaptionQuestion", resourceCulture);
		}
		
		internal static string MessageBoxDataUpdatedText()
		{
			return StringStore.GetString("MessageBox_DataUpdated", resourceCulture);
		}
		
		internal static string MessageBoxErrorQuestionText()
		{
			return StringStore.GetString("MessageBox_ErrorQuestion", resourceCulture);
		}
		
		internal static string MessageBoxIncorrectDataInCellText()
		{
			return StringStore.GetString("MessageBox_IncorrectDataInCell", resourceCulture);
		}
		
		internal static string MessageBoxIncorrectDataProfileOrMaterialText()
		{
			return StringStore.GetString("MessageBox_IncorrectDataProfileOrMaterial", resourceCulture);
		}
		
		internal static string MessageBoxSelectProfileAndMaterialText()
		{
			return StringStore.GetString("MessageBox_SelectProfileAndMaterial", resourceCulture);
		}
		
		internal static string NullText()
		{
			return StringStore.GetString("Null", resourceCulture);
		}
		
		internal static string RexModuleDescriptionText()
		{
			return StringStore.GetString("REX_ModuleDescription", resourceCulture);
		}
		
		internal static string RexModuleNameText()
		{
			return StringStore.GetString("REX_ModuleName", resourceCulture);
		}
		
		internal static string RexNotSupportedText()
		{
			return StringStore.GetString("REX_NotSupported", resourceCulture);
		}
		
		internal static string RexNotSupportedConnectionTypeText()
		{
			return StringStore.GetString("REX_NotSupportedConnectionType", resourceCulture);
		}
		
		internal static string RexNotSupportedCurtainWallText()
		{
			return StringStore.GetString("REX_NotSupportedCurtainWall", resourceCulture);
		}
		
		internal static string RexNotSupportedGeometryText()
		{
			return StringStore.GetString("REX_NotSuppotredGeometry", resourceCulture);
		}
		
		internal static string RexNoWallsText()
		{
			return StringStore.GetString("REX_NoWalls", resourceCulture);
		}
		
		internal static string RexVersionInfoText()
		{
			return StringStore.GetString("REX_VersionInfo", resourceCulture);
		}
		
		internal static string RexFamilyErrorText()
		{
			return StringStore.GetString("REX_FamilyError", resourceCulture);
		}
		
		internal static string ConnectionLabel()
		{
			return StringStore.GetString("Text_Connection", resourceCulture);
		}
		
		internal static string DoorLabel()
		{
			return StringStore.GetString("Text_Door", resourceCulture);
		}
		
		internal static string HoleLabel()
		{
			return StringStore.GetString("Text_Hole", resourceCulture);
		}
		
		internal static string LayersAndPropLabel()
		{
			return StringStore.GetString("Text_LayersAndProp", resourceCulture);
		}
		
		internal static string MaterialLabel()
		{
			return StringStore.GetString("Text_Material", resourceCulture);
		}
		
		internal static string OpeningLabel()
		{
			return StringStore.GetString("Text_Opening", resourceCulture);
		}
		
		internal static string ThicknessLabel()
		{
			return StringStore.GetString("Text_Thickness", resourceCulture);
		}
		
		internal static string WallLabel()
		{
			return StringStore.GetString("Text_Wall", resourceCulture);
		}
		
		internal static string WindowLabel()
		{
			return StringStore.GetString("Text_Window", resourceCulture);
		}
		
		internal static string WoodLabel()
		{
			return StringStore.GetString("Text_Wood", resourceCulture);
		}
		
		internal static string WallAssemblyExternalText()
		{
			return StringStore.GetString("WA_External", resourceCulture);
		}
		
		internal static string WallAssemblyInternalText()
		{
			return StringStore.GetString("WA_Internal", resourceCulture);
		}
		
		internal static string WallAssemblyNoneText()
		{
			return StringStore.GetString("WA_None", resourceCulture);
		}
	}
}
