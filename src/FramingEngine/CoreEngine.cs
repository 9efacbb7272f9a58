using System.Collections;
using Autodesk.Revit.DB;
using Autodesk.REX.Framework;
using HostApi;
using REX.ATimberFraming;
using REX.ATimberFraming.Model;
using REX.ATimberFraming.Resources;
using REX.Common;
using REX.Common.Geometry;
using REX.Common.Revit.Geometry;
using REX.ContentGenerator.Converters;
using REX.ContentGenerator.Families;
using Units;
using Floor = REX.ATimberFraming.Model.Floor;
using Material = REX.ATimberFraming.Model.Material;
using Opening = REX.ATimberFraming.Model.Opening;
using Point = REX.ATimberFraming.Model.Point;
using Wall = Autodesk.Revit.DB.Wall;
using Strings = REX.ATimberFraming.Resources.Strings;

namespace FramingEngine;

/// <summary>
///     Generates timber framing for the selected walls.
/// </summary>
/// <seealso cref="REX.Common.REXExtensionObject" />
internal sealed partial class CoreEngine : REXExtensionObject
{
    //  Constants
    public const double RightAngle = 1.5707963267948966;
    /// <summary>
    /// Used as a one-degree angular tolerance when classifying wall joins in BuildWallAssembly.
    /// </summary>
    public const double DegToRad = 0.017453292519943295;

    #region Constructor

    /// <summary>	    
    /// Initializes a new instance of the <see cref="CoreEngine"/> class.
    /// </summary>
    public CoreEngine(REXExtension ext)
        : base(ext)
    {
        //  Unit System
        SetUnits(new UnitConverter(ext));

        //  Framer
        SetFramer(new RegularFramer(ext));
        // PlaceStuds generates its own families while this is on, and uses the loaded library
        // symbols when it is off.
        SetUseRexFamilies(true);

        //
        SetWallIds(new Collection<int>());
        SetGhostWallIds(new Collection<int>());
        SetSections(new Collection<Section>());
        SetSectionNames(new Collection<string>());
        SetMaterialNames(new Collection<string>());
        SetWallLayers(new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<WallLayer>>());
        SetWallAssemblyIds(new System.Collections.Generic.Dictionary<string, int>());
        // Throws InvalidCastException if the owning extension is not a StudFramingExtension;
        // GetData and the document accessors use the same cast.
        SetProgress(((StudFramingExtension)ThisExtension).Progress);

        //  Setup Progress Bar
        GetProgress().Header = Strings.Texts.RexModuleDescriptionText();

        //
        wallsAdvanced = new System.Collections.Generic.List<REXWallAdvanced>();
        sectionSymbols = new System.Collections.Generic.Dictionary<string, Element>();
        woodMaterials = new System.Collections.Generic.Dictionary<string, MaterialWood>();
        // Its origin is set in LoadWalls, in base units, before any ToLocal or ToGlobal call.
        localTransform = new TransformRvt();

        //  Set a tolerance to satisfy wall assemblies in all axes 
        REXGeometry.EpsilonLength = 0.000001;
    }

    #endregion

    #region Run Methods

    /// <summary>
    ///     Demands loading data and validating before generating.
    /// </summary>
    /// <returns>
    ///   <c>true</c> if no errors have occurred during loading and validation; otherwise, <c>false</c>.
    /// </returns>
    public bool PrepareData()
    {
        //  Code that will only be executed when the extension is running:

        //  Load wood materials
        if (!LoadMaterials()) return false;

        //  Load the available framing sections
        LoadSections();
            
        //  Load model and calculate transformation matrices.
        if (!LoadWalls()) return false;

        //
        if (!LoadHostParameters()) return false;
        //
        GetFramer().Initialize();

        //
        return true;
    }

    /// <summary>
    ///     Demands generating the geometry.
    /// </summary>
    /// <returns>
    ///   <c>true</c> if no errors have occurred during generating; otherwise, <c>false</c>.
    /// </returns>
    public bool GenerateFraming()
    {
        //
        if (GetFloor() is not {} floorInstance)
            return false;

        //  Show progress
        ShowProgress();

        //
        try
        {
            //  Generate Wall Assemblies
            int int_WallAssemblyId;
            // Assembly i is paired with wallsAdvanced[i]. LoadWalls and CreateWallAssemblies keep
            // both lists in the same id order, and ghost assemblies live in a separate list, so
            // they never shift these indexes.
            int assemblyCount = floorInstance.WallAssemblies.Count;
            for (int wallAssemblyIndex = 0; wallAssemblyIndex < assemblyCount; wallAssemblyIndex++)
            {
                //  Get wall geometry
                REXWallAdvanced rex_Wall = wallsAdvanced[wallAssemblyIndex];
                // A null Wall or a read-only assembly is skipped without touching its old studs.
                Wall rvt_Wall = rex_Wall.Wall;

                //
                SetCurrentWallAssembly(floorInstance.WallAssemblies[wallAssemblyIndex]);

                //
                if (rvt_Wall != null && !GetCurrentWallAssembly().IsReadOnly)
                {
                    //  Get the wall assembly id
                    if (!GetWallAssemblyIds().TryGetValue(rex_Wall.Wall.WallType.Name, out int_WallAssemblyId))
                        int_WallAssemblyId = 0;

                    //
                    SetAssemblyPosition(rex_Wall, GetCurrentWallAssembly(), int_WallAssemblyId);

                    //  Calculate Studs of every wallAssembly
                    GetFramer().Generate(GetCurrentWallAssembly());

                    //  Place family instances
                    DeleteOldStuds(rvt_Wall.Id.IntegerValue);
                    // The wall's earlier studs were deleted just above, so these placements
                    // replace them. Both calls record the new instance ids under this wall id in
                    // OldStuds for the next run.
                    PlaceStuds(GetCurrentWallAssembly().Studs, rvt_Wall);
                    PlaceStuds(GetCurrentWallAssembly().FreeStuds, rvt_Wall);

                    //  Update REX parameters
                    ThisExtension.Revit.Parameters.SaveToHost(rvt_Wall);   // **has to be done at the end (after studs are created)
                }
            }
        }
        catch (System.Exception exception)
        {
            // An exception ends the whole run; walls finished before it keep their new studs and
            // saved parameters.
            ThisExtension.System.SystemBase.Errors.AddError(Strings.Texts.RexModuleNameText(), exception.Message, null);
            return false;
        }
        finally
        {
            // Runs on success and on failure alike.
            GetProgress().Hide();
        }

        //
        return true;
    }

    /// <summary>
    ///     Demands removing REX parameters of values from wall elements.
    /// </summary>
    /// <returns>
    ///   <c>true</c> if no errors have occurred during loading and validation; otherwise, <c>false</c>.
    /// </returns>
    public bool RemoveFromHosts()
    {
        //
        System.Collections.Generic.HashSet<int> set_WallIds = GetSelectedWallIds();
        //
        if (set_WallIds.Count <= 0) return true;
        
        // An empty selection returns before the progress form is shown.
        try
        {
            //  Show progress
            ShowProgress();
        
            //
            Wall rvt_Wall = null;
            foreach (int int_Id in set_WallIds)
            {
                //
                rvt_Wall = GetElement(int_Id) as Wall;
                // Binary search is valid because LoadWalls sorts the id list; the found index is
                // also the wall's position in Floor.WallAssemblies.
                int int_Index = GetWallIds().BinarySearch(int_Id);
                //
                if (rvt_Wall!=null && int_Index >= 0)
                {
                    //  Load all host parameter into the host
                    SetCurrentWallAssembly(GetFloor().WallAssemblies[int_Index]);
                    // LoadFromHost also deletes the wall's generated studs. A false result
                    // abandons the remaining walls, while walls handled earlier stay stripped.
                    if (!LoadFromHost(rvt_Wall))
                        return false;
                    //
                    ThisExtension.Revit.Parameters.RemoveFromHost(rvt_Wall);
                }
                //
                GetProgress().Step();
                GetProgress().Step();
            }
        }
        catch (System.Exception exception)
        {
            // Unlike GenerateFraming, errors here are logged at Error level.
            ThisExtension.System.SystemBase.Errors.AddError(Strings.Texts.RexModuleNameText(), exception.Message, null, REXErrorLevel.Error);
            return false;
        }
        finally
        {
            GetProgress().Hide();
        }
        //
        return true;
    }

    #endregion

    /// <summary>
    /// Gets the connections data.
    /// </summary>
    /// <value>
    /// The connections data.
    /// </value>
    public Data GetData() =>
        ((StudFramingExtension)ThisExtension).GetDataStore();
    /// <summary>
    ///     The minimum wall base offset.
    /// </summary>
    public double GetMinOffset() => minOffset;
    /// <summary>
    ///     The minimum wall base offset.
    /// </summary>
    public void SetMinOffset(double a) => minOffset = a;
    private double minOffset;
    /// <summary>
    ///     The maximum wall top offset.
    /// </summary>
    public double GetMaxOffset() => maxOffset;
    /// <summary>
    ///     The maximum wall top offset.
    /// </summary>
    public void SetMaxOffset(double a) => maxOffset = a;
    private double maxOffset;
    /// <summary>
    /// Indicates whether [use REX families].
    /// </summary>
    /// <value>
    /// <c>true</c> if [use REX families]; otherwise, <c>false</c>.
    /// </value>
    public bool GetUseRexFamilies() => useRexFamilies;
    /// <summary>
    /// Mark whether Framer is framing to use REX families instead of some that are in the ‘RAC Wood’ Library
    /// </summary>
    /// <value>
    /// <c>true</c> if [use REX families]; otherwise, <c>false</c>.
    /// </value>
    public void SetUseRexFamilies(bool a) => useRexFamilies = a;
    private bool useRexFamilies;
    /// <summary>Generates framing.</summary>
    public Framer GetFramer() => framer;
    private void SetFramer(Framer a) => framer = a;
    private Framer framer;
    /// <summary>
    ///     The floor instance (it can contain one or more wall assemblies selected in Revit).
    /// </summary>
    public Floor GetFloor() => GetFramer().Floor;
    /// <summary>
    ///     The current wall assembly instance.
    /// </summary>
    public WallAssembly GetCurrentWallAssembly() => currentWallAssembly;
    /// <summary>
    ///     The current wall assembly instance.
    /// </summary>
    public void SetCurrentWallAssembly(WallAssembly a) => currentWallAssembly = a;
    private WallAssembly currentWallAssembly;
    /// <summary>
    ///     The current wall joining instance.
    /// </summary>
    public Connection GetCurrentConnection() => currentConnection;
    /// <summary>
    ///     The current wall joining instance.
    /// </summary>
    public void SetCurrentConnection(Connection a) => currentConnection = a;
    private Connection currentConnection;
    /// <summary>
    ///     The current opening instance.
    /// </summary>
    public Opening GetCurrentOpening() => currentOpening;
    /// <summary>
    ///     The current opening instance.
    /// </summary>
    public void SetCurrentOpening(Opening a) => currentOpening = a;
    private Opening currentOpening;
    /// <summary>
    /// Gets or sets the wall ids.
    /// </summary>
    /// <value>
    /// The wall ids.
    /// </value>
    public Collection<int> GetWallIds() => wallIds;
    /// <summary>
    /// Gets or sets the wall ids.
    /// </summary>
    /// <value>
    /// The wall ids.
    /// </value>
    private void SetWallIds(Collection<int> a) => wallIds = a;
    private Collection<int> wallIds;
    /// <summary>
    /// Gets or sets the ids of joined walls that are not framed (ghost walls).
    /// </summary>
    public Collection<int> GetGhostWallIds() => ghostWallIds;
    private void SetGhostWallIds(Collection<int> a) => ghostWallIds = a;
    private Collection<int> ghostWallIds;
    /// <summary>
    /// Gets the available sections.
    /// </summary>
    /// <value>
    /// The available sections.
    /// </value>
    public Collection<Section> GetSections() => sections;
    /// <summary>
    /// Gets the available sections.
    /// </summary>
    /// <value>
    /// The available sections.
    /// </value>
    private void SetSections(Collection<Section> a) => sections = a;
    private Collection<Section> sections;
    /// <summary>
    /// Gets the wood custom section.
    /// </summary>
    /// <value>
    /// The wood custom section.
    /// </value>
    public Section GetDefaultSection() =>
        GetSections() != null && !GetSections().IsEmpty ? GetSections().FirstItem : new Section();

    /// <summary>
    /// Gets the available section names.
    /// </summary>
    /// <value>
    /// The available section names.
    /// </value>
    public Collection<string> GetSectionNames() => sectionNames;
    /// <summary>
    /// Gets the available section names.
    /// </summary>
    /// <value>
    /// The available section names.
    /// </value>
    private void SetSectionNames(Collection<string> a) => sectionNames = a;
    private Collection<string> sectionNames;
    /// <summary>
    /// Gets the available materials.
    /// </summary>
    /// <value>
    /// The available materials.
    /// </value>
    public Collection<string> GetMaterialNames() => materialNames;
    /// <summary>
    /// Gets the available materials.
    /// </summary>
    /// <value>
    /// The available materials.
    /// </value>
    private void SetMaterialNames(Collection<string> a) => materialNames = a;
    private Collection<string> materialNames;
    /// <summary>
    /// Gets the first available material.
    /// </summary>
    /// <value>
    /// The first available material.
    /// </value>
    public string GetDefaultMaterial()
    {
        return GetMaterialNames() != null && !GetMaterialNames().IsEmpty ? GetMaterialNames().FirstItem : Strings.Texts.WoodLabel();
    }

    /// <summary>
    /// Gets the walls layers information (it uses the wall type name as key to retreive low level information).
    /// </summary>
    /// <value>
    /// The walls layers information.
    /// </value>
    internal System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<WallLayer>> GetWallLayers() => wallLayers;
    /// <summary>
    /// Sets the walls layers information (it uses the wall type name as key to retreive low level information).
    /// </summary>
    /// <value>
    /// The walls layers information.
    /// </value>
    internal void SetWallLayers(System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<WallLayer>> a) => wallLayers = a;
    private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<WallLayer>> wallLayers;
    /// <summary>
    /// Gets a list between wall type and unique wall ids (it uses the wall type name as the key).
    /// </summary>
    /// <value>
    /// The walls layers information.
    /// </value>
    internal System.Collections.Generic.Dictionary<string, int> GetWallAssemblyIds() => wallAssemblyIds;
    /// <summary>
    /// Sets a list between wall type and unique wall ids (it uses the wall type name as the key).
    /// </summary>
    /// <value>
    /// The walls layers information.
    /// </value>
    internal void SetWallAssemblyIds(System.Collections.Generic.Dictionary<string, int> a) => wallAssemblyIds = a;
    private System.Collections.Generic.Dictionary<string, int> wallAssemblyIds;
    /// <summary>
    ///     Utility object (for all unit conversions).
    /// </summary>
    public UnitConverter GetUnits() => units;
    /// <summary>
    ///     Utility object (for all unit conversions).
    /// </summary>
    private void SetUnits(UnitConverter a) => units = a;
    private UnitConverter units;
    /// <summary>
    ///     Loads the REX parameters of the walls that were framed by this extension.
    /// </summary>
    public bool LoadHostParameters()
    {
        //  If remove extension data, don't need to load it
        if (GetData().Mode == REXExtensionData.DataMode.Removal) return false;

        // Reached only outside Removal mode; in Removal mode the method returns false and
        // PrepareData stops before the framer is initialized. The element list is passed by ref
        // and shared across walls.
        System.Collections.Generic.List<Element> list_Elements = new System.Collections.Generic.List<Element>();
        System.Collections.Generic.List<string> list_ExtensionIds = null;

        //
        foreach (int int_WallId in GetWallIds())
        {
            Wall rvt_Wall = GetElement(int_WallId) as Wall;
            if (rvt_Wall != null)
            {
                list_ExtensionIds = ThisExtension.Revit.Parameters.GetExtensionsIdFromElement(rvt_Wall, ref list_Elements);
                // Only walls that already carry this extension's parameters are reloaded; the
                // others keep the defaults set in CreateWallAssemblies.
                if (list_ExtensionIds.Contains(ThisApplication.Context2.Extension.Name))
                {
                    // The id comes from the sorted list itself, so the search finds it, and the
                    // index doubles as the assembly index.
                    int int_Index = GetWallIds().BinarySearch(int_WallId);
                    if (int_Index >= 0)
                    {
                        // Set first, so the current assembly matches the wall whose parameters are
                        // read next.
                        SetCurrentWallAssembly(GetFloor().WallAssemblies[int_Index]);
                        ThisExtension.Revit.Parameters.LoadFromHost(rvt_Wall);
                    }
                }
            }
        }

        // Returns true even when no wall had stored parameters.
        return true;
    }
    /// <summary>
    /// Initialize All Available Materials
    /// </summary>
    /// <returns>False if there are no materials (or categories) in the Revit document</returns>
    private bool LoadMaterials()
    {
        //  Used for properties: WallAssemblies.Data 
        woodMaterials.Clear();
        // The dictionary and the name list are cleared together. The list feeds autocompletion,
        // and its first entry becomes the default material.
        GetMaterialNames().Clear(); // for AutoCompleting

        //
        System.Collections.Generic.IList<Element> list_Materials = REXGeometryRvt.FilterElements(ActiveDocument, new[] { typeof(Autodesk.Revit.DB.Material) });

        foreach (var element in list_Materials)
        {
            if (element is MaterialWood material_Wood)
            {
                try
                {
                    // A duplicate name makes Add throw before the name is listed, so the first
                    // material with a given name wins and the list gets no repeats.
                    woodMaterials.Add(material_Wood.Name, material_Wood);
                    GetMaterialNames().Add(material_Wood.Name);
                }
                catch (System.ArgumentException)
                {
                    //
                }
            }
        }

        // With no wood material in the project, one named REXWood is created in the document,
        // inside the command's open transaction.
        if (woodMaterials.Count == 0) {
            
            //  If there are no Wood materials in the Revit project we create a generic REXWood one
            try {
                var rvt_Material = ActiveDocument.Settings.Materials.AddWood("REXWood");
                woodMaterials.Add(rvt_Material.Name, rvt_Material as MaterialWood);
                GetMaterialNames().Add(rvt_Material.Name);
            }
            catch (System.ArgumentException) {
            }
        }
                  
        // Still empty here only when the document had none and creation threw; PrepareData then
        // stops.
        if(woodMaterials.Count == 0) {
            ThisExtension.System.SystemBase.Errors.AddError(Strings.Texts.RexModuleNameText(), "You need to load Wood materials to the project.", null, REXErrorLevel.Error);
            return false;
        }
    
        return true;
    }
    /// <summary>
    ///     Gets section and materials dimensions from wood structural framing families.
    /// </summary>
    private void LoadSections()
    {
        //  Used for properties: WallAssemblies.Data 
        sectionSymbols.Clear();
        // Symbols, names and sections are rebuilt together; all three use the same family:type
        // name.
        GetSectionNames().Clear();    // for AutoCompleting

        GetSections().Clear();

        //
        System.Collections.Generic.IList<Element> list_Wood2x = REXGeometryRvt.FilterElements(ActiveDocument, new[] { typeof(Autodesk.Revit.DB.Family) });

        // A family without the structural material parameter yields null from the
        // null-conditional, and the comparison below skips it.
        foreach (Autodesk.Revit.DB.Family family_Wood2x in list_Wood2x)
        {
            //  Wood structural material
            if (3 == family_Wood2x.get_Parameter(BuiltInParameter.FAMILY_STRUCT_MATERIAL_TYPE)?.AsInteger())
            {

                foreach (Autodesk.Revit.DB.FamilySymbol item_FamilySymbol in family_Wood2x.Symbols)
                {
            
                    // A usable symbol needs a "b" width and, below, a "d" or "h" depth.
                    if (item_FamilySymbol != null && item_FamilySymbol.Category.Id.IntegerValue == -2001320 && item_FamilySymbol.get_Parameter("b") != null) // OST_StructuralFraming
                    {
                        if (item_FamilySymbol.get_Parameter("d") != null || item_FamilySymbol.get_Parameter("h") != null)
                        {
                            //  Fill section and material
                            int int_Index = GetSectionNames().Count;
                            // The section index is the position the name takes in the name list; a
                            // duplicate skipped below leaves that position free for the next
                            // symbol.
                            string string_Name = family_Wood2x.Name + ":" + item_FamilySymbol.Name;

                            //
                            Autodesk.Revit.DB.Parameter rvt_B = item_FamilySymbol.get_Parameter("b");
                            Autodesk.Revit.DB.Parameter rvt_D = item_FamilySymbol.get_Parameter("d");
                            Autodesk.Revit.DB.Parameter rvt_H = item_FamilySymbol.get_Parameter("h");

                            //
                            double double_W = GetUnits().ToBaseUnits(rvt_B.AsDouble());
                            // "d" wins when both depth parameters exist. b, d and h are converted
                            // from Revit units to base units.
                            double double_H = rvt_D != null ? GetUnits().ToBaseUnits(rvt_D.AsDouble()) : GetUnits().ToBaseUnits(rvt_H.AsDouble());
                         
                            //  Section object
                            Section Section_F = new Section(int_Index, string_Name, double_W, double_H, false);
                            try
                            {
                                // The symbol Add throws first on a duplicate name, so neither list
                                // is extended and all three collections stay in step.
                                sectionSymbols.Add(Section_F.Name, item_FamilySymbol);
                                //
                                GetSectionNames().Add(Section_F.Name);
                                GetSections().Add(Section_F);
                            }
                            catch (System.ArgumentException)
                            {
                                //
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    ///     Loads selected wall assemblies (pre-process data and set as a studs generator context).
    /// </summary>
    private bool LoadWalls()
    {
        //
        System.Collections.Generic.HashSet<int> set_WallIds = null;
        // Large sentinels, so the first kept wall's origin replaces them; each axis is minimised
        // separately.
        double double_MinX = 1e+10;
        double double_MinY = 1e+10;
        double double_MinZ = 1e+10;

        // Opposite sentinels for the offset range; they stay as they are when no wall is kept.
        SetMinOffset(1e+10);
        SetMaxOffset(-1e+10);
        
        wallsAdvanced.Clear();
        if (GetWallIds() != null && GetWallIds().Count > 0)
        {
            // On a rerun the previously framed walls are reloaded instead of the selection. The id
            // list is refilled only with walls that pass the checks below.
            set_WallIds = new System.Collections.Generic.HashSet<int>(GetWallIds());
            GetWallIds().Clear();
        }
        else
        {
            //  Add selected walls
            set_WallIds = GetSelectedWallIds();
        }
        //
        Wall rvt_Wall;
        REXWallAdvanced rex_Wall;

        //
        foreach (var wallId in set_WallIds)
        {
            // Ids that no longer resolve to a Wall are dropped without a message.
            rvt_Wall = GetElement(wallId) as Wall;
            if (rvt_Wall != null)
            {
                //  Initialize wall
                rex_Wall = null;

                //  Validate wall instance
                if (rvt_Wall.WallType.Kind == WallKind.Curtain)
                {
                    // Curtain walls get a warning and are left out.
                    ThisExtension.System.SystemBase.Errors.AddError(Strings.Texts.RexModuleNameText(), Strings.Texts.RexNotSupportedCurtainWallText(), null, REXErrorLevel.Warning);
                    continue;
                }

                //  Add wall generator
                try
                {
                    //  Create and add REXAdvanced wall object.
                    rex_Wall = new REXWallAdvanced(ThisExtension.Revit.CommandData(), rvt_Wall, REXWallAdvancedAlignment.InteriorCenterLine);
                    // A wall whose bottom edge does not run along its local X axis is treated as
                    // unsupported. The exception thrown here is caught below and reported with the
                    // wall id.
                    if (rex_Wall == null || !IsAlignedWithX(rex_Wall))
                        throw new REXException();

                    //
                    wallsAdvanced.Add(rex_Wall);
                    // Added right after the wall object, so the two lists stay parallel.
                    GetWallIds().Add(rvt_Wall.Id.IntegerValue);

                    //  Calculate max and min coordinates to all wall assemblies (in all axes).
                    SetMaxOffset(System.Math.Max(GetMaxOffset(), rvt_Wall.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).AsDouble()));
                    // The offset range is kept in Revit units, unlike the origin below.
                    SetMinOffset(System.Math.Min(GetMinOffset(), rvt_Wall.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble()));
                    // The corner need not belong to any one wall: origins (1,5,0) and (3,2,0) give
                    // (1,2,0).
                    XYZ xyz_Origin = rex_Wall.TransObj.Origin;
                    if (xyz_Origin.X < double_MinX) double_MinX = xyz_Origin.X;
                    if (xyz_Origin.Y < double_MinY) double_MinY = xyz_Origin.Y;
                    if (xyz_Origin.Z < double_MinZ) double_MinZ = xyz_Origin.Z;
                }
                catch (System.Exception)
                {
                    ThisExtension.System.SystemBase.Errors.AddError(Strings.Texts.RexModuleNameText(), string.Format(Strings.Texts.RexNotSupportedGeometryText(), wallId), null);
                }
            }
        }
        
        // Converted here because ToLocal and ToGlobal work in base units.
        localTransform.Origin = new XYZ(GetUnits().ToBaseUnits(double_MinX), GetUnits().ToBaseUnits(double_MinY), GetUnits().ToBaseUnits(double_MinZ));

        //
        if (GetWallIds().IsEmpty)
        {
            // Nothing to frame; the warning is the only output, and PrepareData stops.
            ThisExtension.System.SystemBase.Errors.AddError(Strings.Texts.RexModuleNameText(), Strings.Texts.RexNoWallsText(), null, REXErrorLevel.Warning);
            return false;
        }

        //
        wallsAdvanced.Sort(CompareWallIds);
        GetWallIds().Sort();

        //  Pre-process
        CreateWallAssemblies();
        // Runs only after all assemblies exist, since it pairs every assembly with every other.
        FindConnections();

        return true;
    }

    /// <summary>
    /// Ascending by id, the same order GetWallIds().Sort() gives the id list.
    /// </summary>
    private static int CompareWallIds(REXWallAdvanced a, REXWallAdvanced b)
    {
        if (a.Wall.Id.IntegerValue < b.Wall.Id.IntegerValue) return -1;
        if (a.Wall.Id.IntegerValue > b.Wall.Id.IntegerValue) return +1;
        return 0;
    }

    private void CreateWallAssemblies()
    {
        //
        REXWallAdvanced rex_MasterWall = null;
        REXWallAdvanced rex_ExteriorWall = null;

        //  Get REXWall's
        for (int masterWallIndex = 0; masterWallIndex < wallsAdvanced.Count; masterWallIndex++)
        {
            //  Get REXWallAdvanced instance for the Master-Wall
            rex_MasterWall = wallsAdvanced[masterWallIndex];
            //  Get Revit wall element
            Wall rvt_MasterWall = rex_MasterWall.Wall;

            //  We have to recalculate the geometry, it doesn't contain the original local location
            try
            {
                // The exterior-aligned geometry supplies join widths, and for L and V joins it can
                // replace the interior one.
                rex_ExteriorWall = new REXWallAdvanced(ThisExtension.Revit.CommandData(), rvt_MasterWall, REXWallAdvancedAlignment.ExteriorCenterLine);

                //  Some walls aren't valid REXWallAdvanced geometry
                if (rex_ExteriorWall == null)
                    throw new REXException(string.Format(Strings.Texts.RexNotSupportedGeometryText(), rvt_MasterWall.Id.IntegerValue));
            }
            catch (System.Exception exception)
            {
                //
                ThisExtension.System.SystemBase.Errors.AddError(Strings.Texts.RexModuleNameText(), exception.Message, null);

                //  Remove the wall master assembly
                wallsAdvanced.RemoveAt(masterWallIndex);
                // Removed from both parallel lists; the index then steps back, so the next wall,
                // now at this index, is not skipped.
                GetWallIds().RemoveAt(masterWallIndex);
                masterWallIndex--;
                continue;
            }

            // master is passed by ref because BuildWallAssembly may swap it for the exterior
            // geometry; the swapped object is written back below.
            WallAssembly rex_Master = BuildWallAssembly(ref rex_MasterWall, rex_ExteriorWall);
            //  Replace REXWallAdvanced instance with the new and final one.
            wallsAdvanced[masterWallIndex] = rex_MasterWall;

            //
            SetDefaultSections(rex_Master);
            SetDefaultMaterials(rex_Master);
            
            //
            foreach (var opening in rex_Master.Openings)
            {
                // Openings exist only after BuildWallAssembly, so their defaults are set after the
                // assembly's own.
                SetDefaultOpeningSections(rex_Master, opening);
                SetDefaultOpeningMaterials(opening);
            }

            //  Add final wall assembly to floor
            this.GetFramer().Floor.WallAssemblies.Add(rex_Master);
        }
    }
    private WallAssembly BuildWallAssembly(ref REXWallAdvanced master, REXWallAdvanced exterior)
    {
        REXWallAdvanced rex_SlaveWall = null;
        // Expects a curve-located wall. Only the first two tessellation points are used, and for a
        // straight wall these are its two ends.
        LocationCurve rvt_Loc_M = (master.Wall.Location as LocationCurve);
        System.Collections.Generic.IList<XYZ> list_Pts = rvt_Loc_M.Curve.Tessellate();
        XYZ vect_Dir = (list_Pts[1] - list_Pts[0]);
        //  Length of the current wall element
        double double_Length = vect_Dir.GetLength();
        //
        double double_MRightWidth = master.Shape.RightBottomConnPnt.X - master.Shape.LeftBottomConnPnt.X;
        // Width between the bottom connection points of the interior and exterior geometry; these
        // widths are compared below to pick the master geometry.
        double double_SRightWidth = exterior.Shape.RightBottomConnPnt.X - exterior.Shape.LeftBottomConnPnt.X;

        // Slot 0 is the join at curve end 0 and slot 1 the join at end 1. A slot with no joined
        // wall keeps Type None and only the master id.
        Connection[] array_XYZSConn = new Connection[2];
        for (int e = 0; e < 2; e++)
        {
            array_XYZSConn[e] = new Connection
            {
                MasterId = master.Wall.Id.IntegerValue,
                Type = ConnectionType.None
            };

            // Every wall joined at this end is examined, and each one overwrites the slot, so a
            // slot keeps the last wall at that end.
            var list_ConnElements = rvt_Loc_M.get_ElementsAtJoin(e);
            foreach (Element rvt_ElemAtJoin in list_ConnElements)
            {
                //  We are only interested in other walls
                if (rvt_ElemAtJoin is not Wall rvt_SlaveWall || rvt_ElemAtJoin.Id.IntegerValue == master.Wall.Id.IntegerValue)
                    continue;
                
                //
                if (GetWallIds().BinarySearch(rvt_ElemAtJoin.Id.IntegerValue) < 0 && 
                    GetGhostWallIds().IndexOf(rvt_ElemAtJoin.Id.IntegerValue) < 0)
                {
                    //
                    rvt_SlaveWall = GetElement(rvt_ElemAtJoin.Id.IntegerValue) as Wall; 
                    //
                    if (rvt_SlaveWall == null) 
                        continue;
                    
                    //  Calculate wall geometry
                    try
                    {
                        // A joined wall that is outside the framed set and not yet known becomes a
                        // read-only ghost assembly; the ghost id list ensures each is built only
                        // once.
                        rex_SlaveWall = new REXWallAdvanced(GetCommandData(), rvt_SlaveWall);
                        if (rex_SlaveWall == null)
                            throw new REXException(string.Format(Strings.Texts.RexNotSupportedGeometryText(), master.Wall.Id.IntegerValue));
                    }
                    catch (System.Exception exception)
                    {
                        //
                        ThisExtension.System.SystemBase.Errors.AddError(Strings.Texts.RexModuleNameText(), exception.Message, null);
                        // A joined wall whose geometry fails is reported and left out; the master
                        // is still built.
                        continue;
                    }

                    //
                    WallAssembly rex_Ghost = CreateWallAssembly(rex_SlaveWall);
                    rex_Ghost.IsReadOnly = true;
                    rex_Ghost.IsGhost = true;    // don't save ghost walls
                    rex_Ghost.GlobalCoords = true;  // since its a wall which may be in any position 

                    //
                    GetFramer().Floor.GhostWallAssemblies.Add(rex_Ghost);

                    //  Add wall to known joins
                    GetGhostWallIds().Add(rvt_ElemAtJoin.Id.IntegerValue);
                }

                //
                Connection conn_Info = new Connection
                {
                    Type = ConnectionType.None,
                    MasterId = master.Wall.Id.IntegerValue,
                    SlaveId = rvt_ElemAtJoin.Id.IntegerValue
                };

                //  Get the slave wall info
                var rvt_LocationCurve = rvt_ElemAtJoin.Location as LocationCurve;
                System.Collections.Generic.IList<XYZ> list_PointsD = rvt_LocationCurve.Curve.Tessellate();
                XYZ vect_SlaveDir = list_PointsD[1] - list_PointsD[0];

                //  Use the end point of the master wall for the connection
                XYZ xyz_End = list_Pts[e];
                // Deviation of the join angle from a right angle. Example: walls at 90 degrees
                // give 0; at 120 degrees, about 0.52 rad.
                double double_AngleD = System.Math.Abs(REXGeometryRvt.AngleBetween(vect_Dir, vect_SlaveDir)) - RightAngle;

                // Within one degree of perpendicular counts as L, but only when an end of the
                // joined wall sits on this master end; otherwise the slot is stored with Type
                // None.
                if (System.Math.Abs(double_AngleD) < DegToRad)              //  L: Perpendicular
                {
                    if (list_PointsD[0].IsAlmostEqualTo(xyz_End) || list_PointsD[1].IsAlmostEqualTo(xyz_End))
                    {
                        // LShort when both widths are shorter than the wall. Otherwise the join is
                        // LLong, and the exterior geometry is used when the master's interior
                        // width is the narrower one.
                        if (double_MRightWidth < double_Length && double_SRightWidth < double_Length)
                        {
                            conn_Info.Type = ConnectionType.LShort;
                        }
                        else
                        {
                            conn_Info.Type = ConnectionType.LLong;
                            if(double_MRightWidth < double_SRightWidth)
                                master = exterior;
                        }
                    }
                }
                else if (System.Math.Abs(double_AngleD = System.Math.Abs(double_AngleD) - RightAngle) > DegToRad)   //  V: Oblique
                {
                    // The else-if above folds the deviation again to give the distance from
                    // parallel, so V applies only more than one degree from both perpendicular and
                    // parallel. Example: 120 degrees gives 30, then 60 degrees. Near-parallel
                    // joins stay None.
                    conn_Info.Type = ConnectionType.V;
                    // For V, the exterior geometry is used when the master's interior width is the
                    // larger one.
                    if (double_MRightWidth > double_SRightWidth)
                        master = exterior;
                }
                
                //
                conn_Info.XPoint = new Point(xyz_End.X, xyz_End.Y, xyz_End.Z);
                array_XYZSConn[e] = conn_Info;
            }
        }

        //  Finalize Wall Assembly
        WallAssembly rex_Master = CreateWallAssembly(master);
        
        //  Update slave info
        array_XYZSConn[0].MasterName = array_XYZSConn[1].MasterName = rex_Master.Name;
        // These read the new assembly's sections and materials before SetDefaultSections and
        // SetDefaultMaterials run in CreateWallAssemblies.
        array_XYZSConn[0].Section = rex_Master.LeftSection;
        array_XYZSConn[1].Section = rex_Master.RightSection;
        array_XYZSConn[0].Material = rex_Master.LeftMaterial;
        array_XYZSConn[1].Material = rex_Master.RightMaterial;
        //
        rex_Master.LRConnections = array_XYZSConn;

        //
        AddOpenings(rex_Master, master.Openings);

        // Openings come from whichever geometry ended up as master.
        return rex_Master;
    }
    /// <summary>
    /// LoadWallLayers must run first, because ThicknessCore below reads entry 0 of this wall type's
    /// layer list.
    /// </summary>
    private WallAssembly CreateWallAssembly(REXWallAdvanced wall)
    {
        // Update layer info (using wall name as key)
        LoadWallLayers(wall);

        //  Create an Assembly instance
        WallAssembly rex_WallAssembly = new WallAssembly();

        //  Fill wall assembly info
        rex_WallAssembly.Id = wall.Wall.Id.IntegerValue;

        //
        rex_WallAssembly.Name = string.Format(@"{0}_{1}_{2}", Strings.Texts.WallLabel(), 1 + GetFloor().WallAssemblies.Count, wall.Wall.Name);
        // The name above is numbered by WallAssemblies.Count + 1. Ghosts are not added to that
        // list, so a ghost built during a master's BuildWallAssembly gets the same number as that
        // master.
        rex_WallAssembly.TypeName = wall.Wall.WallType.Name;
        rex_WallAssembly.LocationLine = wall.Wall.get_Parameter(BuiltInParameter.WALL_KEY_REF_PARAM).AsInteger();
        //
        rex_WallAssembly.Thickness = GetUnits().ToBaseUnits(wall.Wall.WallType.Width);
        //  Needed to calculate wall assembly offsets (if there are ghost walls, connect this asssembly with the ghost ones)
        rex_WallAssembly.ThicknessCore = GetUnits().ToBaseUnits((GetWallLayers()[wall.Wall.WallType.Name][0]).GetThickness());
        //
        SetAssemblyPosition(wall, rex_WallAssembly, 0);
        //  Shape (local space geometry)
        System.Collections.Generic.List<Point> list_LocalGeometry = GetLocalOutline(wall.Shape);
        //  Max/min vertical and horizontal dimensions
        XYZ xyz_Start = GetUnits().ToBaseVector(wall.Shape.BBox2D.Start.Clone());
        XYZ xyz_End = GetUnits().ToBaseVector(wall.Shape.BBox2D.End.Clone());
        //
        Point point_AxisX = new Point(wall.TransObj.BasisX.X, wall.TransObj.BasisX.Y, wall.TransObj.BasisX.Z);
        Point point_AxisY = new Point(-wall.TransObj.BasisY.X, -wall.TransObj.BasisY.Y, wall.TransObj.BasisY.Z);
        Point point_AxisZ = new Point(wall.TransObj.BasisZ.X, wall.TransObj.BasisZ.Y, wall.TransObj.BasisZ.Z);
        //
        double double_Length = (xyz_End.Z - xyz_Start.Z);
        // double_Length above is the vertical extent; dropping End to Start's Z leaves
        // double_Width as the horizontal extent. Example: Start (0,0,0) and End (4,0,3) give
        // Length 3 and Width 4.
        xyz_End = new XYZ(xyz_End.X, xyz_End.Y, xyz_Start.Z);
        double double_Width = xyz_End.DistanceTo(xyz_Start);

        //
        rex_WallAssembly.InitAssembly(rex_WallAssembly.Origin, point_AxisX, point_AxisY, point_AxisZ, double_Width, double_Length, list_LocalGeometry);
        //
        return rex_WallAssembly;
    }
    /// <summary>
    /// Read-only assemblies, ghosts included, get no openings.
    /// </summary>
    private void AddOpenings(WallAssembly assembly, System.Collections.Generic.List<REXOpeningAdvanced> list)
    {
        //
        if (assembly == null || assembly.IsReadOnly) return;

        //
        string name = string.Empty;

        //
        foreach (var rexOpening in list)
        {
            //  Local geometry
            System.Collections.Generic.List<Point> list_Local = GetLocalOutline(rexOpening.Shape);
            //  Create a new opening
            Opening opening = assembly.AddOpening(list_Local);
            //  Set some extra info
            opening.Id = assembly.Openings.Count;
            // Id is Openings.Count read right after AddOpening, and the name starts as that
            // number.
            opening.Name = opening.Id.ToString();
            //
            if (openingTypes.TryGetValue(rexOpening.Type, out var openingType))
            {
                // Only DoorExterior maps to Door, and the other three mapped types become Window;
                // unmapped types keep the bare number and their default Type.
                name = openingType == OpeningType.Door ? Strings.Texts.DoorLabel() : Strings.Texts.WindowLabel();
                opening.Name = string.Format("{0}_{1}", name, opening.Name);
                opening.Type = openingType;
            }

            //  Position and Dimension
            double double_PosX = GetUnits().ToBaseUnits(rexOpening.Shape.BBox2D.Start.X);
            double double_PosZ = GetUnits().ToBaseUnits(rexOpening.Shape.BBox2D.Start.Z);
            // Openings lie in the wall's local X-Z plane, so Y is always zero; position and size
            // come from the 2D bounding box.
            opening.Position.Set(new Point(double_PosX, 0.0f, double_PosZ));

            //
            double double_DimX = GetUnits().ToBaseUnits(rexOpening.Shape.BBox2D.End.X - rexOpening.Shape.BBox2D.Start.X);
            double double_DimZ = GetUnits().ToBaseUnits(rexOpening.Shape.BBox2D.End.Z - rexOpening.Shape.BBox2D.Start.Z);
            opening.Dimension.Set(new Point(double_DimX, 0.0f, double_DimZ));
            //
            opening.HeaderLength = opening.SillLength = double_DimX;
        }
    }
    #region Geometry

    /// <summary>
    /// Layers are cached per wall type name. All walls of a type share the list built from the
    /// first one, including the offsets that wall's alignment produced.
    /// </summary>
    private void LoadWallLayers(REXWallAdvanced wall)
    {
        if (wall == null) return;

        string string_TypeName = wall.Wall.WallType.Name;

        //
        if (GetWallLayers().ContainsKey(string_TypeName))
            return;

        //  Create list and compute total width + wall area
        GetWallLayers().Add(string_TypeName, new System.Collections.Generic.List<WallLayer> {new WallLayer()});
        // Every new type starts with assembly id 0, the core entry.
        GetWallAssemblyIds().Add(string_TypeName, 0);

        // Widths here stay in Revit units. CreateWallAssembly converts the core thickness, while
        // SetAssemblyPosition uses the offset as it is.
        double double_WW = wall.Wall.WallType.Width;
        double double_WHW = 0.5 * double_WW;
        // The defaults describe a core spanning the whole width; slot 0 tracks the first wood
        // layer and slot 1 the last.
        double[] array_Offsets = {0.0, double_WW};
        double[] array_Widths = {0.0, 0.0};
        //
        int int_Num = 1;
        double double_Off = 0.0;
        bool bool_foundSec = false;
        foreach (CompoundStructureLayer lay in wall.Wall.WallType.GetCompoundStructure().GetLayers())
        {
            var rvt_Material = GetElement(lay.MaterialId.IntegerValue) as Autodesk.Revit.DB.Material;
            string string_Material = (rvt_Material == null) ? "<By Category>" : rvt_Material.Name;

            WallLayer wall_L = new WallLayer();
            wall_L.SetLabel(string.Format("[{0}] {1}", int_Num, lay.Function.ToString()));
            wall_L.SetDescription(string_Material);
            wall_L.SetThickness(lay.Width);

            //  Offset of the layer center from the reference line
            if (wall.Alignment == REXWallAdvancedAlignment.InteriorCenterLine)
            {
                // Exterior alignment measures the layer centre from where the layer offsets start,
                // interior alignment from the opposite face. Example: width 0.5 and a layer at 0.1
                // with thickness 0.2 give 0.3 interior and 0.2 exterior.
                wall_L.SetWeight(double_WW - (double_Off + 0.5*lay.Width));
            }
            else if (wall.Alignment == REXWallAdvancedAlignment.ExteriorCenterLine)
            {
                wall_L.SetWeight(double_Off + 0.5*lay.Width);
            }
            //
            GetWallLayers()[string_TypeName].Add(wall_L);

            int_Num++;
            var rvt_MaterialW = rvt_Material as MaterialWood;
            //
            if(rvt_MaterialW != null) {
                // The first wood layer fills slot 0; each later one overwrites slot 1, so slot 1
                // ends as the last wood layer.
                if(bool_foundSec) {
                    array_Offsets[1] = double_Off;
                    array_Widths[1] = lay.Width;
                }
                else {
                    array_Offsets[0] = double_Off;
                    array_Widths[0] = lay.Width;
                    bool_foundSec = true;
                }
            }

            double_Off += lay.Width;
        }

        {
            //  Calculate wall assembly offset
            double double_WOffset = 0.0;
            double double_CLayerW = 0.0;

            // With a single wood layer beyond mid-width, the core is everything before it.
            // Otherwise the core runs from the end of the first wood layer to the start of the
            // last one, or to the far face.
            if (REXGeometry.IsZero(array_Widths[1]) && array_Offsets[0] > double_WHW)
            {
                double_CLayerW = array_Offsets[0];
                //
                if (wall.Alignment == REXWallAdvancedAlignment.InteriorCenterLine)
                {
                    double_WOffset = double_WW - 0.5 * double_CLayerW;
                }
                else if (wall.Alignment == REXWallAdvancedAlignment.ExteriorCenterLine)
                {
                    double_WOffset = 0.5 * double_CLayerW;
                }
            }
            else
            {
                array_Offsets[0] += array_Widths[0];

                // Examples with width 0.3: wood layers at 0 and 0.28, each 0.02 thick, give a core
                // of 0.26 and an exterior offset of 0.15; no wood layer gives a core of 0.3 and an
                // offset of 0.15 for either alignment.
                double_CLayerW = array_Offsets[1] - array_Offsets[0];
                //
                if (wall.Alignment == REXWallAdvancedAlignment.InteriorCenterLine)
                {
                    double_WOffset = double_WW - (array_Offsets[0] + 0.5 * double_CLayerW);
                }
                else if (wall.Alignment == REXWallAdvancedAlignment.ExteriorCenterLine)
                {
                    double_WOffset = array_Offsets[0] + 0.5 * double_CLayerW;
                }
            }

            //
            if (REXGeometry.IsZero(double_CLayerW))
                double_CLayerW = double_WW;

            //  First layer holds the core thickness and offset
            GetWallLayers()[wall.Wall.WallType.Name][0].SetThickness(double_CLayerW);
            // Entry 0, added as a placeholder, carries the core, with a zero-width core widened to
            // the whole wall; the real layers follow from index 1.
            GetWallLayers()[wall.Wall.WallType.Name][0].SetWeight(double_WOffset);
        }
    }

    #endregion
    /// <summary>
    /// Returns without moving the assembly when the wall has no location curve, its type has no
    /// layer entry, or the index is out of range.
    /// </summary>
    private void SetAssemblyPosition(REXWallAdvanced wall, WallAssembly assembly, int int_LayerIndex)
    {
        LocationCurve rvt_LocationCurve = wall.Wall.Location as LocationCurve;
        if (rvt_LocationCurve == null) return;

        //
        XYZ xyz_Start = rvt_LocationCurve.Curve.get_EndPoint(0);
        XYZ xyz_End = rvt_LocationCurve.Curve.get_EndPoint(1);
        // Origin and layer offset are both in Revit units when added; only the sum is converted to
        // base units and then to the local frame.
        XYZ normalVector_Dir = (xyz_End - xyz_Start).Normalize();
        // Z cross direction is the horizontal normal to the left of the wall direction; exterior
        // alignment flips it to match how LoadWallLayers measures the offsets.
        XYZ xyz_DirWidth = XYZ.BasisZ.CrossProduct(normalVector_Dir);
        if (wall.Alignment == REXWallAdvancedAlignment.ExteriorCenterLine)
            xyz_DirWidth = -xyz_DirWidth;

        //  Check if wall family exists
        if (!GetWallLayers().ContainsKey(wall.Wall.WallType.Name))
            return;
        //
        if (int_LayerIndex < 0 || int_LayerIndex >= GetWallLayers()[wall.Wall.WallType.Name].Count)
            return;
        
        //
        WallLayer wall_Layer = GetWallLayers()[wall.Wall.WallType.Name][int_LayerIndex];
        //  Query the layer info at its offset
        XYZ xyz_LinePos = wall.TransObj.Origin.Add(xyz_DirWidth * wall_Layer.GetWeight());
        //  Story local origin (not location line start point)
        Point point_N = ToLocal(GetUnits().ToBaseVector(xyz_LinePos));

        //  Set assembly position
        assembly.Orientation.SetTranslation(ref point_N);
    }

    private void FindConnections()
    {
        //  Cache variables for top cycle of loop 
        Point point_Connection = new Point();
        Collection<WallAssembly> list_AllAssemblies = GetFramer().Floor.WallAssemblies;
        // Only framed assemblies take part; ghosts are not in this list.
        int int_Count = list_AllAssemblies.Count;

        //
        for (int masterIndex = 0; masterIndex < int_Count; masterIndex++)
        {
            var master = list_AllAssemblies[masterIndex];

            // Every ordered pair is tried, so each wall is tested both as the one whose end meets
            // and as the one being met.
            for (int slaveindex = 0; slaveindex < int_Count; slaveindex++)
            {
                if (slaveindex != masterIndex)
                {
                    var slave = list_AllAssemblies[slaveindex];

                    // T is tested first, and X is tried only when the pair is not a T.
                    if (IsTConnection(master, slave, point_Connection))
                    {
                        //  T: Add connections
                        if (!(slave.LRConnections[0].SlaveId == master.Id || slave.LRConnections[1].SlaveId == master.Id))
                        {
                            // Reached only when the met wall's ends do not already join this wall,
                            // since such a join is handled at the ends. Both walls get an entry
                            // naming the met wall as master, each with its own interior section
                            // and material.
                            Collection<Connection> list_SlaveConnections = slave.TXConnections;

                            list_SlaveConnections.Add(new Connection
                            {
                                MasterId = slave.Id,
                                MasterName = slave.Name,
                                SlaveId = master.Id,
                                SlaveName = master.Name,
                                Type = ConnectionType.T,
                                Section = new Section(slave.IntSection),
                                Material = new Material(slave.IntMaterial),
                                XPoint = new Point(point_Connection)
                            });

                            Collection<Connection> list_MasterConnections = master.TXConnections;

                            list_MasterConnections.Add(new Connection
                            {
                                MasterId = slave.Id,
                                MasterName = slave.Name,
                                SlaveId = master.Id,
                                SlaveName = master.Name,
                                Type = ConnectionType.T,
                                Section = new Section(master.IntSection),
                                Material = new Material(master.IntMaterial),
                                XPoint = new Point(point_Connection)
                            });
                        }
                    }
                    else if (IsXConnection(master, slave, point_Connection))
                    {
                        //  X: Crossing walls => Add connections
                        Collection<Connection> list_SlaveConnections = slave.TXConnections;

                        list_SlaveConnections.Add(new Connection
                        {
                            MasterId = slave.Id,
                            MasterName = slave.Name,
                            SlaveId = master.Id,
                            SlaveName = master.Name,
                            Type = ConnectionType.X,
                            Section = new Section(slave.IntSection),
                            Material = new Material(slave.IntMaterial),
                            XPoint = new Point(point_Connection)
                        });

                        Collection<Connection> list_MasterConnections = master.TXConnections;

                        list_MasterConnections.Add(new Connection
                        {
                            MasterId = slave.Id,
                            MasterName = slave.Name,
                            SlaveId = master.Id,
                            SlaveName = master.Name,
                            Type = ConnectionType.X,
                            Section = new Section(master.IntSection),
                            Material = new Material(master.IntMaterial),
                            XPoint = new Point(point_Connection)
                        });
                    }
                }
            }
        }
    }
    /// <summary>
    ///     Determines whether an end of the first assembly meets the second one (T connection).
    /// </summary>
    private bool IsTConnection(WallAssembly first, WallAssembly second, Point intersection)
    {
        //  L1: second
        //  L2: first
        double double_SecondThickness = second.Thickness;

        Point point_FirstStart = new Point(first.GetStartPoint());
        Point point_FirstEnd = new Point(first.GetEndPoint());
        Point point_SecondStart = new Point(second.GetStartPoint());
        Point point_SecondEnd = new Point(second.GetEndPoint());

        //  Calculate if one of the previous assembly start or end points are in the middle of the full line (except the extremes of it)
        point_FirstStart.Z = point_FirstEnd.Z = point_SecondStart.Z = point_SecondEnd.Z = 0.0;
        // Z is zeroed so the test works in plan; all four end pairs must pass Diff with tolerance
        // 0.01 before the distance test runs.
        if (Point.Diff(point_FirstStart, point_SecondStart, 0.01) &&
            Point.Diff(point_FirstStart, point_SecondEnd, 0.01) &&
            Point.Diff(point_FirstEnd, point_SecondStart, 0.01) &&
            Point.Diff(point_FirstEnd, point_SecondEnd, 0.01))
        {
            //
            float float_DistLocalPoint = Point.PointLineDist(point_SecondStart, point_SecondEnd, point_FirstStart);
            //

            Point vect_Normal = new Point();
            Point vect_Second = new Point(point_SecondStart, point_SecondEnd), vect_ToFirstStart = new Point(point_SecondStart, point_FirstStart);
            // The sign of the cross product's Z shows on which side of the met wall the first
            // start lies; intersection.Y holds -1, 0 or +1.
            vect_Normal.CrossProd(ref vect_Second, ref vect_ToFirstStart);
            //
            intersection.Set(second.GetLocalStartPoint());
            intersection.Y = System.Math.Sign(vect_Normal.Z);

            // An end within the met wall's thickness of its line counts as a T. intersection has
            // been written even if false is returned, and IsXConnection sets it again.
            if (float_DistLocalPoint >= 0f && float_DistLocalPoint <= double_SecondThickness)
            {
                // The X offset is the straight distance from the met wall's start to the end
                // point.
                intersection.X += Point.Dist(point_SecondStart, point_FirstStart);
                return true;
            }
            
            //
            float_DistLocalPoint = Point.PointLineDist(point_SecondStart, point_SecondEnd, point_FirstEnd);
            if (float_DistLocalPoint >= 0f && float_DistLocalPoint <= double_SecondThickness)
            {
                intersection.X += Point.Dist(point_SecondStart, point_FirstEnd);
                return true;
            }
        }
        //
        return false;
    }
    /// <summary>
    ///     Determines whether the two assemblies cross each other (X connection).
    /// </summary>
    private bool IsXConnection(WallAssembly first, WallAssembly second, Point intersection)
    {
        //  L1: second
        //  L2: first
        Point point_Dir1 = new Point(first.GetStartPoint());
        Point point_Dir2 = new Point(first.GetEndPoint());
        Point point_SecondStart = new Point(second.GetStartPoint());
        Point point_SecondEnd = new Point(second.GetEndPoint());

        point_Dir1.Z = point_Dir2.Z = point_SecondStart.Z = point_SecondEnd.Z = 0.0;

        XYZ xyz_Start1 = new XYZ(point_Dir1.X, point_Dir1.Y, point_Dir1.Z);
        XYZ xyz_End1 = new XYZ(point_Dir2.X, point_Dir2.Y, point_Dir2.Z);
        XYZ xyz_Start2 = new XYZ(point_SecondStart.X, point_SecondStart.Y, point_SecondStart.Z);
        XYZ xyz_End2 = new XYZ(point_SecondEnd.X, point_SecondEnd.Y, point_SecondEnd.Z);

        XYZ xyz_Inter = new XYZ();
        // A crossing at any wall end is not an X; such cases are left to the L, V and T handling.
        if (REXGeometryRvt.IsIntersectionLine2D(xyz_Start1, xyz_End1, xyz_Start2, xyz_End2, true, out xyz_Inter))
        {
            if (REXGeometryRvt.PointsAreAlmostEqual(xyz_Start1, xyz_Inter) ||
                REXGeometryRvt.PointsAreAlmostEqual(xyz_End1, xyz_Inter) || REXGeometryRvt.PointsAreAlmostEqual(xyz_Start2, xyz_Inter) || REXGeometryRvt.PointsAreAlmostEqual(xyz_End2, xyz_Inter))
                return false;

            // point_Dir1 is reused to hold the crossing point.
            point_Dir1.Set(xyz_Inter.X, xyz_Inter.Y, xyz_Inter.Z);

            //  Modifibale connection point info
            intersection.Set(second.GetLocalStartPoint());
            //  Adjust connection point...
            intersection.X += Point.Dist(point_SecondStart, point_Dir1);
            return true;
        }
        //
        return false;
    }
    /// <summary>
    /// Walks the edge loop with a window of three consecutive points and keeps the middle one only
    /// where the direction changes, so collinear points drop out. Example: a square with an extra
    /// point mid-edge gives its four corners.
    /// </summary>
    private System.Collections.Generic.List<Point> GetLocalOutline(REXShapeAdvanced shape)
    {
        //  Convert 3D geometry to 2D (X and Z only)
        System.Collections.Generic.List<Point> list_Points = new System.Collections.Generic.List<Point>();

        //  Register pnts in a clockwise direction
        int int_Count = shape.EdgeLoop.Count;
        // The window starts at the loop's end, so the first point tested is the last one;
        // Right-oriented shapes are walked backwards so that all outlines share one winding.
        int int_Step = 1, int_Pt1Index = int_Count - 2, int_Pt2Index = int_Count - 1, int_Index = 0;
        //
        if (shape.Orientation == REXShapeAdvancedOrientationType.Right)
        {
            //  Reverse direction
            int_Step = -1;
            int_Pt1Index = 1;
            int_Pt2Index = 0;
            int_Index = int_Count - 1;
        }
        //
        for (int e = 0; e < int_Count; e++)
        {
            XYZ xyz_Dir1 = shape.EdgeLoop[int_Pt1Index];
            XYZ xyz_Dir2 = shape.EdgeLoop[int_Pt2Index];
            XYZ xyz_Dir3 = shape.EdgeLoop[int_Index];

            //  Calculate angle direction to register only relevant pnts (ignore all other pnts)
            XYZ xyz_Dir4 = xyz_Dir3 - xyz_Dir2;
            XYZ xyz_Dir5 = xyz_Dir2 - xyz_Dir1;

            //
            double double_AngleProj = REXGeometryRvt.AngleBetween(xyz_Dir4, xyz_Dir5);
            //  Not a tangent point
            if (!REXGeometry.IsZero(double_AngleProj))
            {
                XYZ xyz_Pt1n = GetUnits().ToBaseVector(xyz_Dir2);
                // Only X and Z are kept, converted to base units; Y is set to zero.
                Point point_Pt1 = new Point(xyz_Pt1n.X, 0.0f, xyz_Pt1n.Z);
                //
                list_Points.Add(point_Pt1);
            }
            int_Pt1Index = int_Pt2Index;
            int_Pt2Index = int_Index;
            int_Index += int_Step;
        }
        return list_Points;
    }
    /// <summary>
    /// Studs without a face reference or with coincident ends are skipped. Ids of placed instances
    /// are recorded for the wall at the end, except when the template check returns early.
    /// </summary>
    private void PlaceStuds(StudsCollection list, Wall wall)
    {
        Element rvt_Wood2x = null;
        Autodesk.Revit.DB.FamilySymbol rvt_WoodSymbol;
        Collection<int> info = new Collection<int>();

        //  Generate REX families for the studs
        if (GetUseRexFamilies())
        {
            //
            REXFamilyConverter cgConverter = new REXFamilyConverter();
            RVTFamilyConverter rvConverter = new RVTFamilyConverter(GetCommandData(), true);

            //  Get the family template
            var template = cgConverter.GetFamilyTemplate(EElementType.Wood, EMaterial.Standard, ECategoryType.Structural);

            // Without a parametric-section template, nothing is placed for this list.
            if (template is not REXFamilyType_ParamSection cgFamilySection)
            {
                ThisExtension.System.Errors.AddError(Strings.Texts.RexModuleNameText(), Strings.Texts.RexFamilyErrorText(), null, REXErrorLevel.Error);
                return;
            }
            //  Set Parameters:
            cgFamilySection.Parameters.SectionType = ESectionType.Rectangle;

            //  Generate Families
            string sz_Width, sz_Height;
            foreach (Stud stud in list)
            {
                if (stud.HasFaceRef)
                {
                    XYZ xyz_StartMidPoint = GetUnits().ToInterfaceVector(ToGlobal(stud.GetGlobalStartMidPoint()));
                    XYZ xyz_EndMidPoint = GetUnits().ToInterfaceVector(ToGlobal(stud.GetGlobalEndMidPoint()));
                    if (!xyz_StartMidPoint.IsAlmostEqualTo(xyz_EndMidPoint))
                    {
                        cgFamilySection.Parameters.Dimensions.h = stud.Section.rHeight;
                        cgFamilySection.Parameters.Dimensions.b = stud.Section.rWidth;
                        // Type names use sizes rounded to two decimals in base units, so 0.0508
                        // and 0.0520 both read as 0.05, while h and b keep the unrounded values.
                        sz_Width = ThisExtension.Units.DisplayTextFromBase(System.Math.Round(stud.Section.rWidth, 2), EUnitType.Locational, true);
                        sz_Height = ThisExtension.Units.DisplayTextFromBase(System.Math.Round(stud.Section.rHeight, 2), EUnitType.Locational, true);
                        //
                        cgFamilySection.TypeName = string.Format(@"Timber_{0}x{1}_ContentGenerator", sz_Width, sz_Height);
                        rvt_Wood2x = rvConverter.GetElement(cgFamilySection, ECategoryType.Structural);

                        //
                        rvt_WoodSymbol = rvt_Wood2x as Autodesk.Revit.DB.FamilySymbol;
                        if (rvt_WoodSymbol == null)
                        {
                            ThisExtension.System.Errors.AddError(Strings.Texts.RexModuleNameText(), Strings.Texts.RexFamilyErrorText(), null, REXErrorLevel.Serious);
                            continue;
                        }
                        info.Add(PlaceStud(wall, rvt_WoodSymbol, stud, xyz_StartMidPoint, xyz_EndMidPoint));
                    }
                }
            }
        }
        else  //  Use framers from the 'RAC Wood" library.
        {
            //
            foreach (Stud stud in list)
            {
                if (stud.HasFaceRef)
                {
                    XYZ xyz_StartMidPoint = GetUnits().ToInterfaceVector(ToGlobal(stud.GetGlobalStartMidPoint()));
                    XYZ xyz_EndMidPoint = GetUnits().ToInterfaceVector(ToGlobal(stud.GetGlobalEndMidPoint()));
                    if (!xyz_StartMidPoint.IsAlmostEqualTo(xyz_EndMidPoint))
                    {
                        // An unknown section name falls back to the default section's symbol; if
                        // that name is missing too, the indexer throws and GenerateFraming reports
                        // it.
                        if (!sectionSymbols.TryGetValue(stud.Section.Name, out rvt_Wood2x))
                            rvt_Wood2x = sectionSymbols[GetDefaultSection().Name];
                        //
                        rvt_WoodSymbol = rvt_Wood2x as Autodesk.Revit.DB.FamilySymbol;
                        if (rvt_WoodSymbol == null)
                        {
                            ThisExtension.System.Errors.AddError(Strings.Texts.RexModuleNameText(), Strings.Texts.RexFamilyErrorText(), null, REXErrorLevel.Serious);
                            continue;
                        }
                        //  Update direction + Position
                        info.Add(PlaceStud(wall, rvt_WoodSymbol, stud, xyz_StartMidPoint, xyz_EndMidPoint));
                        GetProgress().Step(); // Iterate Steps
                    }
                }
            }
        }

        GetData().OldStuds.Add_StudInfoId(wall.Id.IntegerValue, info);
    }

    /// <summary>
    /// Creates one beam instance along start-end. The stud's material must name a loaded wood
    /// material, or the woodMaterials lookup throws.
    /// </summary>
    private int PlaceStud(Wall wall, Autodesk.Revit.DB.FamilySymbol symb_RWood, Stud stud, XYZ xyz_Start, XYZ xyz_End)
    {
        //  Create family instance
        FamilyInstance rvt_New_RWoodFamily = ActiveDocument.Create.NewFamilyInstance(xyz_Start, symb_RWood, wall.Level, Autodesk.Revit.DB.Structure.StructuralType.Beam);

        //
        var rvt_LocationCurveInterior = rvt_New_RWoodFamily.Location as LocationCurve;
        var rvt_Line = Application.Create.NewLineBound(xyz_Start, xyz_End);
        // The instance is created at the start point, then its curve is replaced by the exact
        // start-end line.
        rvt_LocationCurveInterior.Curve = rvt_Line;

        //  Set level
        SetParameter(rvt_New_RWoodFamily, BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM, wall.Level.Id);
        //  Set structural parameter to TRUE
        SetParameter(rvt_New_RWoodFamily, BuiltInParameter.STRUCTURAL_ANALYTICAL_MODEL, 1);

        //  Set material
        SetParameterByType(rvt_New_RWoodFamily, ParameterType.Material, woodMaterials[stud.Material.Name]);

        //  Rotate component to match the wall direction
        if (stud.IsVertical)
        {
            XYZ xyz_WallStart;
            XYZ xyz_WallEnd;

            LocationCurve rvt_LocationCurve = wall.Location as LocationCurve;
            xyz_WallStart = rvt_LocationCurve.Curve.Tessellate()[0];
            xyz_WallEnd = rvt_LocationCurve.Curve.Tessellate()[1];
            // The direction is turned to point toward +Y, or toward +X when both ends share Y
            // exactly, so a wall drawn either way gives the same rotation.
            XYZ normalVector_Dir = (xyz_WallEnd - xyz_WallStart);
            //  Keep a consistent direction
            if ((object.Equals(xyz_WallEnd.Y, xyz_WallStart.Y) && xyz_WallEnd.X < xyz_WallStart.X) || xyz_WallEnd.Y < xyz_WallStart.Y)
                normalVector_Dir = (xyz_WallStart - xyz_WallEnd);

            //  Rotate to the direction of the wall
            Autodesk.Revit.DB.Line axisWALL = Application.Create.NewLineBound(xyz_Start, xyz_End);
            // AngleTo gives a value from 0 to pi. Example: a wall along +Y gives pi/2.
            double double_Angle = XYZ.BasisX.AngleTo(normalVector_Dir);

            // An unrotated section adds a right angle, so the wall along +Y reaches pi. The total
            // is 0 only for a rotated section in a wall along +X, and then no rotation is applied.
            if (!stud.Section.IsRotated)
                double_Angle += RightAngle;
            //
            if (double_Angle > 0)
                ActiveDocument.Rotate(rvt_New_RWoodFamily, axisWALL, double_Angle);
        }
        else
        {
            //
            if (stud.Type == StudType.Bottom || stud.Type == StudType.Top)
            {
                //  Extend
                SetExtensions(rvt_New_RWoodFamily, stud, xyz_Start, xyz_End);
            }

            //  Rotate the cross-section
            if (stud.Section.IsRotated)
            {
                // Horizontal studs turn their section through the bend direction angle instead of
                // a rotation.
                SetParameter(rvt_New_RWoodFamily, BuiltInParameter.STRUCTURAL_BEND_DIR_ANGLE, RightAngle);
            }
        }

        //  Link the stud to its host wall
        ThisExtension.Revit.Parameters.SetHostId(wall, rvt_New_RWoodFamily);
        //
        GetProgress().Step();
        //
        return rvt_New_RWoodFamily.Id.IntegerValue;
    }

    /// <summary>
    /// Top and bottom plates extend by half the joined wall's type width, in Revit units, at each
    /// end with a joint, and at each T where this wall meets another. The left end uses Start
    /// Extension on top plates and End Extension on bottom plates; the right end swaps them.
    /// </summary>
    private void SetExtensions(FamilyInstance rvt_Element, Stud stud, XYZ xyz_Start, XYZ xyz_End)
    {
        //  Left side
        if (!(GetCurrentWallAssembly().LRConnections[0].Type == ConnectionType.None))
        {
            //
            int index = GetWallIds().BinarySearch(GetCurrentWallAssembly().LRConnections[0].SlaveId);
            //
            double double_eWW = 0.0;
            // Framed walls are found by binary search, with the index matching wallsAdvanced, and
            // ghosts by linear search. A wall found in neither gives 0, which is still written.
            if (index >= 0)
            {
                double_eWW = 0.5 * wallsAdvanced[index].Wall.WallType.Width;
            }
            else
            {
                index = GetGhostWallIds().IndexOf(GetCurrentWallAssembly().LRConnections[0].SlaveId);
                if (index >= 0)
                {
                    var rvt_Wall = GetElement(GetGhostWallIds()[index]) as Wall;
                    if (rvt_Wall != null)
                        double_eWW = 0.5 * rvt_Wall.WallType.Width;
                }
            }
            //  Set a small extension to close de sides
            SetNamedParameter(rvt_Element, stud.Type == StudType.Top ? "Start Extension" : "End Extension", double_eWW);
        }

        //  Right side
        if (!(GetCurrentWallAssembly().LRConnections[1].Type == ConnectionType.None))
        {
            //
            int index = GetWallIds().BinarySearch(GetCurrentWallAssembly().LRConnections[1].SlaveId);
            //
            double double_eWW = 0.0;
            if (index >= 0)
            {
                double_eWW = 0.5 * wallsAdvanced[index].Wall.WallType.Width;
            }
            else
            {
                index = GetGhostWallIds().IndexOf(GetCurrentWallAssembly().LRConnections[1].SlaveId);
                if (index >= 0)
                {
                    var rvt_Wall = GetElement(GetGhostWallIds()[index]) as Wall;
                    if (rvt_Wall != null)
                        double_eWW = 0.5 * rvt_Wall.WallType.Width;
                }
            }
            //  Set a small extension to close de sides
            SetNamedParameter(rvt_Element, stud.Type == StudType.Top ? "End Extension" : "Start Extension", double_eWW);
        
        }
        // Middle
        foreach (Connection conn_T in GetCurrentWallAssembly().TXConnections)
        {
            // T entries name the met wall as master, so this picks the Ts where the current wall
            // is the one meeting another.
            if (conn_T.Type == ConnectionType.T && conn_T.MasterId != GetCurrentWallAssembly().Id)
            {
                int index = GetWallIds().BinarySearch(conn_T.MasterId);
                if (index >= 0)
                {
                    // Y and Z are zeroed on the stored point itself, keeping only its position
                    // along the met wall.
                    conn_T.XPoint.Y = conn_T.XPoint.Z = 0.0;
                    XYZ xyz_MasterP = GetUnits().ToInterfaceVector(ToGlobal(GetFloor().WallAssemblies[index].GetGlobalPoint(conn_T.XPoint)));
                    double double_DistX0 = xyz_Start.DistanceTo(xyz_MasterP);
                    double double_DistX1 = xyz_End.DistanceTo(xyz_MasterP);
                    // The extension goes on the plate end nearer the joint.
                    SetNamedParameter(rvt_Element, double_DistX0 < double_DistX1 ? "Start Extension" : "End Extension", 0.5 * wallsAdvanced[index].Wall.WallType.Width);
                }
            }
        }
        
    }

    /// <summary>
    /// True only for exactly four turns, each a right angle; straight continuations are ignored,
    /// and fewer than four points gives false. Uses X and Z.
    /// </summary>
    private bool IsRectangle(System.Collections.Generic.List<Point> list)
    {
        //  Are there 4 corners with 90 degrees
        int int_Count = list.Count;

        if (int_Count < 4)
            return false;
        //
        int int_Corners = 0;
        int int_Prev2 = int_Count - 2;
        var int_Prev1 = (int_Count - 1);
        for (int int_Index = 0; int_Index < int_Count; int_Index++)
        {
            XYZ xyz_VectorDir1 = new XYZ(list[int_Prev1].X - list[int_Prev2].X, list[int_Prev1].Z - list[int_Prev2].Z, 0.0);
            XYZ xyz_VectorDir2 = new XYZ(list[int_Index].X - list[int_Prev1].X, list[int_Index].Z - list[int_Prev1].Z, 0.0);
            //
            double double_Angle = REXGeometryRvt.AngleBetween(xyz_VectorDir1, xyz_VectorDir2);
            if (!REXGeometry.IsZero(double_Angle))
            {
                if (!REXGeometry.IsEqual(double_Angle, RightAngle))
                {
                    return false;
                }
                int_Corners++;
            }
            //
            int_Prev2 = int_Prev1;
            int_Prev1 = int_Index;
        }
        //
        return (int_Corners == 4);
    }

    /// <summary>
    /// Gets a Revit element by id
    /// </summary>
    /// <param name="elementId">The element id.</param>
    internal Element GetElement(int elementId) => this.ActiveDocument.get_Element(new ElementId(elementId));

    #region Point transformation

    /// <summary>
    /// Transforms a global point into the local coordinate system of the framing.
    /// </summary>
    /// <param name="global">The global.</param>
    private Point ToLocal(XYZ global)
    {
        // Input is in base units, like the transform origin set in LoadWalls.
        XYZ xyz_Local = REXGeometryRvt.TransformSinglePt2Local(global, localTransform);
        return new Point(xyz_Local.X, xyz_Local.Y, xyz_Local.Z);
    }

    /// <summary>
    /// Transforms a local point into the global coordinate system.
    /// </summary>
    /// <param name="local">The local.</param>
    private XYZ ToGlobal(Point local)
    {
        XYZ xyz_Global = new XYZ(local.X, local.Y, local.Z);
        return REXGeometryRvt.TransformSinglePt2Global(xyz_Global, localTransform);
    }

    /// <summary>
    /// Local transformation.
    /// </summary>
    private TransformRvt localTransform;

    #endregion

    #region Predicate

    /// <summary>
    /// Determines whether the bottom connection line of the wall runs along the local X axis. 
    /// </summary>
    /// <param name="wall">The wall.</param>
    private bool IsAlignedWithX(REXWallAdvanced wall)
    {
        if (wall == null)
            return false;
        //
        var leftBottomConnPnt = wall.Shape.LeftBottomConnPnt;
        var rightBottomConnPnt = wall.Shape.RightBottomConnPnt;
        //
        XYZ vector = rightBottomConnPnt.Subtract(leftBottomConnPnt).Normalize();

        // Each component of the unit direction may be off by 0.05: (0.999, 0.04, 0) passes, while
        // a reversed (-1, 0, 0) fails.
        double eps = 0.05;
        bool b1 = REXGeometry.IsEqual(1.0, vector.X, eps);        
        bool b2 = REXGeometry.IsEqual(0.0, vector.Y, eps);        
        bool b3 = REXGeometry.IsEqual(0.0, vector.Z, eps);

        return b1 && b2 && b3;
    }

    #endregion

    #region Wall Assembly

    /// <summary>
    /// Sets the wall assembly materials.
    /// </summary>
    /// <param name="a">a.</param>
    private void SetDefaultMaterials(WallAssembly a)
    {
        //  Default wood material
        string string_Material = GetDefaultMaterial();

        //  Bottom assembly materials
        a.BottomMaterial1 = new Material(string_Material);
        a.BottomMaterial2 = new Material(string_Material);

        //  Top assembly materials
        a.TopMaterial1 = new Material(string_Material);
        a.TopMaterial2 = new Material(string_Material);
        
        //  Left & Right assembly materials
        a.LeftMaterial = new Material(string_Material);
        a.RightMaterial = new Material(string_Material);
        
        //  Interior studs
        a.IntMaterial = new Material(string_Material);
    }
    #endregion

    #region Opening

    /// <summary>
    /// Sets the opening materials.
    /// </summary>
    /// <param name="opening">The opening.</param>
    private void SetDefaultOpeningMaterials(Opening opening)
    {
        //  Default wood material
        string string_Material = GetDefaultMaterial();
        //  Header assembly materials
        opening.HeaderMaterial1 = new Material(string_Material);
        opening.HeaderMaterial2 = new Material(string_Material);
        //  Interior studs
        opening.KingMaterial = new Material(string_Material);
        //  Sill assembly materials
        opening.SillMaterial1 = new Material(string_Material);
        opening.SillMaterial2 = new Material(string_Material);
    }
    #endregion

    #region Section

    /// <summary>
    /// Each part gets its own copy of the default section, with height and width overridden in base
    /// units.
    /// </summary>
    private void SetDefaultSections(WallAssembly assembly)
    {
        //
        Section section_Default = new Section(GetDefaultSection());
        section_Default.rHeight = 0.1016;
        section_Default.rWidth = 0.0508;
        
        //  Bottom assembly sections
        assembly.BottomConfigurationIdx = 1;
        // Bottom and top plates use configuration 1, while header and sill use 0; the first
        // section of each pair is rotated.
        assembly.BottomSection = new SectionPair
        {
            First = new Section(section_Default)
            {
                IsRotated = true
            },
            Second = new Section(section_Default)
        };
        assembly.UpdateBottomSection();

        //  Top assembly sections
        assembly.TopConfigurationIdx = 1;
        assembly.TopSection = new SectionPair
        {
            First = new Section(section_Default)
            {
                IsRotated = true
            },
            Second = new Section(section_Default)
        };
        assembly.UpdateTopSection();
        
        //  Left & Right assembly sections
        assembly.LeftSection = new Section(section_Default);
        assembly.RightSection = new Section(section_Default);
        
        //  Interior studs
        assembly.IntSection = new Section(section_Default);
    }

    private void SetDefaultOpeningSections(WallAssembly assembly, Opening opening)
    {
        //
        Section section_Default = new Section(GetDefaultSection());
        section_Default.rHeight = 0.1016;
        section_Default.rWidth = 0.0508;
        //  Header assembly sections
        opening.HeaderConfigurationIdx = 0;
        
        
        opening.HeaderSection = new SectionPair
            {
                First = new Section(section_Default)
                {
                    IsRotated = true
                },
                Second = new Section(section_Default)
            };
        opening.UpdateHeaderSection();
        
        //  Interior studs
        opening.KingSection = new Section(section_Default);
        //  Sill assembly sections
        opening.SillConfigurationIdx = 0;
        opening.SillSection = new SectionPair
        {
            First = new Section(section_Default)
            {
                IsRotated = true
            },
            Second = new Section(section_Default)
        };
        opening.UpdateSillSection();
    }

    #endregion

    #region Auto Set

    /// <summary>
    /// Auto set a parameter by parameter id 
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="id">The Parameter type.</param>
    /// <param name="itemId">The parameter value as elemetn id.</param>
    private static bool SetParameter(Element element, BuiltInParameter id, ElementId itemId)
    {
        var rvt_Parameter = element.get_Parameter(id);
        // False with no change when the parameter is missing, read-only or not stored as an
        // ElementId; && stops before Set in those cases.
        return (rvt_Parameter != null && rvt_Parameter.StorageType == StorageType.ElementId &&
                !rvt_Parameter.IsReadOnly && rvt_Parameter.Set(itemId));
    }
    /// <summary>
    /// Auto set a parameter by parameter id 
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="id">The Parameter type.</param>
    /// <param name="value">The parameter value as floating point (and angles in radians in Revit API).</param>
    private static bool SetParameter(Element element, BuiltInParameter id, double value)
    {
        var rvt_Parameter = element.get_Parameter(id);
        return (rvt_Parameter != null && rvt_Parameter.StorageType == StorageType.Double && 
                !rvt_Parameter.IsReadOnly && rvt_Parameter.Set(value));
    }
    /// <summary>Auto set a parameter by parameter id</summary>
    /// <param name="element">The element.</param>
    /// <param name="id">The Parameter type.</param>
    /// <param name="value">The parameter value as integer (or locked parameter as boolean too).</param>
    private static bool SetParameter(Element element, BuiltInParameter id, int value)
    {
        var rvt_Parameter = element.get_Parameter(id);
        return (rvt_Parameter != null && rvt_Parameter.StorageType == StorageType.Integer && 
                !rvt_Parameter.IsReadOnly && rvt_Parameter.Set(value));
    }
    
    /// <summary>
    /// Auto set a custom parameter by parameter string value
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="parameterName">The parameter name.</param>
    /// <param name="id">The parameter value as elemetn id.</param>
    private static bool SetNamedParameter(Element element, string parameterName, ElementId id)
    {
        foreach (Autodesk.Revit.DB.Parameter rvt_Parameter in element.Parameters)
        {
            // Case-insensitive name match; the first writable match is set and true is returned
            // without checking Set's result.
            if (rvt_Parameter.IsReadOnly || !rvt_Parameter.Definition.Name.ToLower().Equals(parameterName.ToLower()))
                continue;
            rvt_Parameter.Set(id);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Auto set a custom parameter by parameter string value
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="parameterName">The parameter name.</param>
    /// <param name="value">The parameter value as floating point (and angles in radians in Revit API).</param>
    private static bool SetNamedParameter(Element element, string parameterName, double value)
    {
        foreach (Autodesk.Revit.DB.Parameter rvt_Parameter in element.Parameters)
        {
            if (rvt_Parameter.IsReadOnly || !rvt_Parameter.Definition.Name.ToLower().Equals(parameterName.ToLower()))
                continue;
            rvt_Parameter.Set(value);
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Auto set a parameter by parameter type
    /// </summary>
    /// <param name="element">The element.</param>
    /// <param name="type">The parameter type.</param>
    /// <param name="value">The parameter value as a Revit's material element.</param>
    private static bool SetParameterByType(Element element, ParameterType type, Autodesk.Revit.DB.Material value)
    {
        var rvt_Parameters = element.Parameters;
        IEnumerator enumerator = rvt_Parameters.GetEnumerator();
        //
        enumerator.Reset();
        while (enumerator.MoveNext())
        {
            var rvt_Parameter = enumerator.Current as Autodesk.Revit.DB.Parameter;
            // The first parameter of that type is set, whether read-only or not.
            if (rvt_Parameter.Definition.ParameterType == type)
                return rvt_Parameter.Set(value.Id);
        }
        //
        return false;
    }

    #endregion

    #region Prepare External Object

    /// <summary>
    /// Gets the active document.
    /// </summary>
    /// <value>
    /// The active document.
    /// </value>
    private Autodesk.Revit.DB.Document ActiveDocument => ((StudFramingExtension)ThisExtension).Revit.ActiveDocument;
    /// <summary>
    /// Gets the external command data from the calling application
    /// </summary>
    /// <value>
    /// The revit command data.
    /// </value>
    private Autodesk.Revit.UI.ExternalCommandData GetCommandData() => ((StudFramingExtension)ThisExtension).Revit.CommandData();
    /// <summary>
    /// Gets the Revit application.
    /// </summary>
    /// <value>
    /// The revit application.
    /// </value>
    private Autodesk.Revit.ApplicationServices.Application Application => ((StudFramingExtension)ThisExtension).Revit.Application();

    #endregion

    #region Host Parameters
    
    /// <summary>
    /// Loads the REX parameters from the host element and deletes its old studs
    /// </summary>
    /// <param name="element">The element.</param>
    private bool LoadFromHost(Element element)
    {
        if (element == null)
            return false;
        //
        if (!ThisExtension.Revit.Parameters.LoadFromHost(element))
            return false;
        //
        DeleteOldStuds(element.Id.IntegerValue);
        return true;
    }
    /// <summary>
    /// Deletes the studs previously generated for a wall.
    /// </summary>
    /// <param name="wallId">Id of the wall.</param>
    private void DeleteOldStuds(int wallId)
    {
        System.Collections.Generic.List<string> extensionIds = null;
        System.Collections.Generic.List<Element> elements = new System.Collections.Generic.List<Element>();

        // Only instances still tagged with this extension's name are deleted, and ids that no
        // longer resolve are passed over. The wall's entry is removed either way, with one
        // progress step per recorded id.
        if (GetData().OldStuds.StudInfoIds.ContainsKey(wallId))
        {
            //
            for (int i = 0; i < GetData().OldStuds.StudInfoIds[wallId].Count; i++)
            {
                Element rvt_Wood2x = GetElement(GetData().OldStuds.StudInfoIds[wallId][i]);
                if (rvt_Wood2x != null)
                {
                    extensionIds = ThisExtension.Revit.Parameters.GetExtensionsIdFromElement(rvt_Wood2x, ref elements);
                    if(extensionIds.Contains(this.ThisApplication.Context2.Extension.Name))
                        ActiveDocument.Delete(rvt_Wood2x);
                }
                //
                GetProgress().Step();
            }
            //
            GetData().OldStuds.Remove(wallId);
        }
    }

    /// <summary>
    /// Get all selected walls
    /// </summary>
    private System.Collections.Generic.HashSet<int> GetSelectedWallIds()
    {
        System.Collections.Generic.HashSet<int> set_WallIds = new System.Collections.Generic.HashSet<int>();

        //  Get all wall geometries
        Wall rvt_Wall = null;
        //  Selected
        var rvt_UIDocument = new Autodesk.Revit.UI.UIDocument(ActiveDocument);
        //  Get selected elements from active document
        foreach (Element element in rvt_UIDocument.Selection.Elements)
        {
            // A selected stud stands for its host wall. An element with no host, or one marked
            // copied or pasted, stands for itself, so a copy does not pull in the original's wall.
            var int_HostId = ThisExtension.Revit.Parameters.GetHostId(element);

            REXParameter.ParameterState state = ThisExtension.Revit.Parameters.State(element);
            //  Keep REX family dependencies: family instances and families elements are cross referenced
            if (int_HostId < 0 || state == REXParameter.ParameterState.REXCopied ||
                state == REXParameter.ParameterState.REXPasted)
            {
                int_HostId = element.Id.IntegerValue;
            }
            //  Validate if there is a wall in the set of families selected
            rvt_Wall = GetElement(int_HostId) as Wall;
            // Only ids that resolve to a Wall are kept.
            if ((rvt_Wall != null) && !set_WallIds.Contains(int_HostId))
                set_WallIds.Add(int_HostId);
        }
        return set_WallIds;
    }

    #endregion

    #region Load/Remove UI

    /// <summary>
    /// Shows the progress form sized for the framing work
    /// </summary>
    private void ShowProgress()
    {
        // Counts old studs plus the studs currently in each assembly; GenerateFraming calls this
        // before generating, so the counts date from before this run.
        int int_Steps = 0;
        Collection<int> oldstudIds = null;

        //
        foreach (var assembly in GetFloor().WallAssemblies)
        {
            //
            if (GetData().OldStuds.StudInfoIds.TryGetValue(assembly.Id, out oldstudIds))
            {
                int_Steps += oldstudIds.Count;
            }
            //
            int_Steps += assembly.Studs.Count + assembly.FreeStuds.Count;
        }
        //
        GetProgress().Steps = int_Steps;
        GetProgress().Show(ThisExtension.GetWindowForParent());
    }
    /// <summary>
    /// The framework progress form.
    /// </summary>
    private Autodesk.REX.Framework.IREXProgress GetProgress() => progress;
    /// <summary>
    /// The framework progress form.
    /// </summary>
    private void SetProgress(Autodesk.REX.Framework.IREXProgress a) => progress = a;
    /// <summary>
    /// The framework progress form.
    /// </summary>
    private Autodesk.REX.Framework.IREXProgress progress;

    #endregion

    #region Class Fields

    /// <summary>
    /// REXWallAdvanced geometry.
    /// </summary>
    private System.Collections.Generic.List<REXWallAdvanced> wallsAdvanced;
    /// <summary>
    /// Family symbols of the available sections (section name as key).
    /// </summary>
    private System.Collections.Generic.Dictionary<string, Element> sectionSymbols;
    /// <summary>
    /// Wood materials (material name as key).
    /// </summary>
    private System.Collections.Generic.Dictionary<string, MaterialWood> woodMaterials;

    /// <summary>
    ///     Maps REX opening types to framing opening types.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<REXOpeningAdvancedType, OpeningType> openingTypes = new System.Collections.Generic.Dictionary<REXOpeningAdvancedType, OpeningType>(4)
    {
        {REXOpeningAdvancedType.DoorExterior, OpeningType.Door},
        { REXOpeningAdvancedType.Opening, OpeningType.Window },
        { REXOpeningAdvancedType.WindowClerestoryExterior, OpeningType.Window },
        { REXOpeningAdvancedType.WindowExterior, OpeningType.Window }
    };

    #endregion
}
