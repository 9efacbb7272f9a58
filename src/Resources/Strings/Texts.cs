/*
 * Supplies the module's localized interface strings as static methods, each reading one fixed key
 * through one shared ResourceManager. The manager is built the first time any method runs, over
 * the resource set "REX.ATimberFraming.Resources.Strings.Texts" in this assembly, and is then
 * reused. Every lookup passes the culture stored in Culture. Assigning Culture therefore switches
 * the language of every later call, and while it stays null the ResourceManager falls back to the
 * thread's current UI culture. The methods cover several groups of text: layout captions, location
 * names, message-box texts, module name and description, item labels and wall-assembly options.
 */
namespace REX.ATimberFraming.Resources.Strings
{
	using global::System;
	
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public class Texts
	{
		
		/// <summary>
		/// Cached manager; null until the ResourceManager getter first runs, and the same instance
		/// afterwards for every lookup.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceMan;
		
		/// <summary>
		/// Culture override shared by every lookup method; it starts as null, so lookups follow the
		/// current UI culture until it is set.
		/// </summary>
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		/// <summary>
		/// Kept empty, because every member is static and no instance is needed to read a string.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Texts()
		{
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// Lazy creation: the first caller builds the manager and later callers reuse it.
				// Nothing locks this step, so two first calls at once can each build one; the last
				// assignment is the one kept.
				if ((object.ReferenceEquals(resourceMan, null)))
				{
					// The base name must equal the embedded resource's full name; when no matching
					// resource set is found, GetString throws MissingManifestResourceException.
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
			// GetString returns null when the key is missing in the chosen culture and all its
			// fallbacks. Method names and keys differ (this method reads "Default"), so renaming a
			// key in the resource file means changing the literal here as well.
			return ResourceManager.GetString("Default", resourceCulture);
		}
		
		internal static string DefaultWallLayer_Name()
		{
			return ResourceManager.GetString("DefaultWallLayer_Name", resourceCulture);
		}
		
		internal static string EmptyText()
		{
			return ResourceManager.GetString("Empty", resourceCulture);
		}
		
		internal static string LayoutConnectionText()
		{
			return ResourceManager.GetString("Layout_Connection", resourceCulture);
		}
		
		internal static string LayoutExternalFramingText()
		{
			return ResourceManager.GetString("Layout_ExternalFraming", resourceCulture);
		}
		
		internal static string LayoutFreePositionText()
		{
			return ResourceManager.GetString("Layout_FreePosition", resourceCulture);
		}
		
		internal static string LayoutGeometryText()
		{
			return ResourceManager.GetString("Layout_Geometry", resourceCulture);
		}
		
		internal static string LayoutInfoText()
		{
			return ResourceManager.GetString("Layout_Info", resourceCulture);
		}
		
		internal static string LayoutOpeningText()
		{
			return ResourceManager.GetString("Layout_Opening", resourceCulture);
		}
		
		internal static string LayoutProjectText()
		{
			return ResourceManager.GetString("Layout_Project", resourceCulture);
		}
		
		internal static string LayoutSheathingText()
		{
			return ResourceManager.GetString("Layout_Sheathing", resourceCulture);
		}
		
		internal static string LayoutStudText()
		{
			return ResourceManager.GetString("Layout_Stud", resourceCulture);
		}
		
		internal static string LayoutStudsAndBlockingText()
		{
			return ResourceManager.GetString("Layout_StudsAndBlocking", resourceCulture);
		}
		
		internal static string LayoutWallAssemblyText()
		{
			return ResourceManager.GetString("Layout_WallAssembly", resourceCulture);
		}
		
		internal static string ListDataText()
		{
			// Matching is exact and case-sensitive by default, so these keys must keep their
			// upper-case "LIST_" prefix in the resource file.
			return ResourceManager.GetString("LIST_Data", resourceCulture);
		}
		
		internal static string ListResultsText()
		{
			return ResourceManager.GetString("LIST_Results", resourceCulture);
		}
		
		internal static string LocationBottomLineText()
		{
			return ResourceManager.GetString("Location_BottomLine", resourceCulture);
		}
		
		internal static string LocationCenterLineText()
		{
			return ResourceManager.GetString("Location_CenterLine", resourceCulture);
		}
		
		internal static string LocationTopLineText()
		{
			return ResourceManager.GetString("Location_TopLine", resourceCulture);
		}
		
		internal static string MessageBoxCaptionQuestionText()
		{
			// Message-box captions and bodies are read from keys starting with "MessageBox_".
			return ResourceManager.GetString("MessageBox_CaptionQuestion", resourceCulture);
		}
		
		internal static string MessageBoxDataUpdatedText()
		{
			return ResourceManager.GetString("MessageBox_DataUpdated", resourceCulture);
		}
		
		internal static string MessageBoxErrorQuestionText()
		{
			return ResourceManager.GetString("MessageBox_ErrorQuestion", resourceCulture);
		}
		
		internal static string MessageBoxIncorrectDataInCellText()
		{
			return ResourceManager.GetString("MessageBox_IncorrectDataInCell", resourceCulture);
		}
		
		internal static string MessageBoxIncorrectDataProfileOrMaterialText()
		{
			return ResourceManager.GetString("MessageBox_IncorrectDataProfileOrMaterial", resourceCulture);
		}
		
		internal static string MessageBoxSelectProfileAndMaterialText()
		{
			return ResourceManager.GetString("MessageBox_SelectProfileAndMaterial", resourceCulture);
		}
		
		internal static string NullText()
		{
			return ResourceManager.GetString("Null", resourceCulture);
		}
		
		internal static string RexModuleDescriptionText()
		{
			// Module name, description, version information and the not-supported messages come
			// from keys prefixed "REX_".
			return ResourceManager.GetString("REX_ModuleDescription", resourceCulture);
		}
		
		internal static string RexModuleNameText()
		{
			return ResourceManager.GetString("REX_ModuleName", resourceCulture);
		}
		
		internal static string RexNotSupportedText()
		{
			return ResourceManager.GetString("REX_NotSupported", resourceCulture);
		}
		
		internal static string RexNotSupportedConnectionTypeText()
		{
			return ResourceManager.GetString("REX_NotSupportedConnectionType", resourceCulture);
		}
		
		internal static string RexNotSupportedCurtainWallText()
		{
			return ResourceManager.GetString("REX_NotSupportedCurtainWall", resourceCulture);
		}
		
		internal static string RexNotSupportedGeometryText()
		{
			// The key is matched exactly as written in this literal, so the resource file entry
			// must use the same spelling.
			return ResourceManager.GetString("REX_NotSuppotredGeometry", resourceCulture);
		}
		
		internal static string RexNoWallsText()
		{
			return ResourceManager.GetString("REX_NoWalls", resourceCulture);
		}
		
		internal static string RexVersionInfoText()
		{
			return ResourceManager.GetString("REX_VersionInfo", resourceCulture);
		}
		
		internal static string RexFamilyErrorText()
		{
			return ResourceManager.GetString("REX_FamilyError", resourceCulture);
		}
		
		internal static string ConnectionLabel()
		{
			// Short item labels are read from keys prefixed "Text_", even though the methods
			// themselves are named ...Label.
			return ResourceManager.GetString("Text_Connection", resourceCulture);
		}
		
		internal static string DoorLabel()
		{
			return ResourceManager.GetString("Text_Door", resourceCulture);
		}
		
		internal static string HoleLabel()
		{
			return ResourceManager.GetString("Text_Hole", resourceCulture);
		}
		
		internal static string LayersAndPropLabel()
		{
			return ResourceManager.GetString("Text_LayersAndProp", resourceCulture);
		}
		
		internal static string MaterialLabel()
		{
			return ResourceManager.GetString("Text_Material", resourceCulture);
		}
		
		internal static string OpeningLabel()
		{
			return ResourceManager.GetString("Text_Opening", resourceCulture);
		}
		
		internal static string ThicknessLabel()
		{
			return ResourceManager.GetString("Text_Thickness", resourceCulture);
		}
		
		internal static string WallLabel()
		{
			return ResourceManager.GetString("Text_Wall", resourceCulture);
		}
		
		internal static string WindowLabel()
		{
			return ResourceManager.GetString("Text_Window", resourceCulture);
		}
		
		internal static string WoodLabel()
		{
			return ResourceManager.GetString("Text_Wood", resourceCulture);
		}
		
		internal static string WallAssemblyExternalText()
		{
			// The three wall-assembly options are read from keys prefixed "WA_".
			return ResourceManager.GetString("WA_External", resourceCulture);
		}
		
		internal static string WallAssemblyInternalText()
		{
			return ResourceManager.GetString("WA_Internal", resourceCulture);
		}
		
		internal static string WallAssemblyNoneText()
		{
			return ResourceManager.GetString("WA_None", resourceCulture);
		}
	}
}
