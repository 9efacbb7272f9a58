/*
 * Holds the framing extension's saved state and its icon lists, and moves the framing model to and
 * from a binary stream. The constructor builds fixed image lists keyed by connection type and by
 * stud type. OnSave writes a general block from the core engine (an initialization flag and a
 * string-to-id table), then, depending on Mode, either the current wall assembly with its stud
 * group ids and openings, or every wall assembly on the floor with its openings. OnLoad must read
 * the same fields in the same order. Loaded records are matched to live assemblies by Id and to
 * openings by Name and applied through ReLoad, and the nested StudsInfo keeps per-host lists of
 * ids that only the Wall and Element path saves and restores.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using Autodesk.REX.Framework;
using REX.Common;
using System.Windows.Forms;
using REX.ATimberFraming.Model;
using HostApi;

namespace REX.ATimberFraming
{
    /// <summary>
    /// Represents a user data for the REX exchange.
    /// </summary>
    public class Data : REXData
    {
        #region constants
        public const double MAX_DOUBLE_VALUE = 10000000000;
        public const double MIN_DOUBLE_VALUE = -10000000000;
        public const double MIN_SECTION_WIDTH = 0.001;
        public const double MIN_SECTION_HEIGHT = 0.001;
        #endregion

        /// <summary>
        /// Initializes new instance of the Data class.
        /// </summary>
        /// <param name="Ext">Extension for which this data is created.</param>
        public Data(REXExtension Ext)
            : base(Ext)
        {
            // Version handed to each part's OnSave; OnLoad hands the parts VersionLoaded instead,
            // so the parts, not this class, decide how fields differ between versions.
            VersionCurrent = 1;

            // Starts empty; ids are added only through Load or by callers of Add_StudInfoId, so a
            // fresh instance saves a count of 0 for any host.
            OldStuds = new StudsInfo();

            // Every list in this constructor sets ImageSize before adding images, so each image is
            // stored at 80×50. The order of the Add calls fixes each image's index in its list.
            // For the left side, None holds 7 images, LShort and LLong hold 9 each and V holds 6.
            LeftIcons = new Dictionary<ConnectionType, ImageList>();
            LeftIcons.Add(ConnectionType.None, new ImageList());
            LeftIcons[ConnectionType.None].ImageSize = new Size(80, 50);
            LeftIcons[ConnectionType.None].Images.Add(Resources.Other.Images.LeftCombo1N);
            LeftIcons[ConnectionType.None].Images.Add(Resources.Other.Images.LeftCombo2N);
            LeftIcons[ConnectionType.None].Images.Add(Resources.Other.Images.LeftCombo3N);
            LeftIcons[ConnectionType.None].Images.Add(Resources.Other.Images.LeftCombo4N);
            LeftIcons[ConnectionType.None].Images.Add(Resources.Other.Images.LeftCombo5N);
            LeftIcons[ConnectionType.None].Images.Add(Resources.Other.Images.LeftCombo6N);
            LeftIcons[ConnectionType.None].Images.Add(Resources.Other.Images.LeftCombo7N);

            LeftIcons.Add(ConnectionType.LShort, new ImageList());
            LeftIcons[ConnectionType.LShort].ImageSize = new Size(80, 50);
            LeftIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.LeftCombo1S);
            LeftIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.LeftCombo2S);
            LeftIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.LeftCombo3S);
            LeftIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.LeftCombo4S);
            LeftIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.LeftCombo5S);
            LeftIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.LeftCombo6S);
            LeftIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.LeftCombo7S);
            LeftIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.LeftCombo8S);
            LeftIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.LeftCombo9S);

            LeftIcons.Add(ConnectionType.LLong, new ImageList());
            LeftIcons[ConnectionType.LLong].ImageSize = new Size(80, 50);
            LeftIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.LeftCombo1L);
            LeftIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.LeftCombo2L);
            LeftIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.LeftCombo3L);
            LeftIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.LeftCombo4L);
            LeftIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.LeftCombo5L);
            LeftIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.LeftCombo6L);
            LeftIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.LeftCombo7L);
            LeftIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.LeftCombo8L);
            LeftIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.LeftCombo9L);

            LeftIcons.Add(ConnectionType.V, new ImageList());
            LeftIcons[ConnectionType.V].ImageSize = new Size(80, 50);
            LeftIcons[ConnectionType.V].Images.Add(Resources.Other.Images.LeftCombo1V);
            LeftIcons[ConnectionType.V].Images.Add(Resources.Other.Images.LeftCombo2V);
            LeftIcons[ConnectionType.V].Images.Add(Resources.Other.Images.LeftCombo3V);
            LeftIcons[ConnectionType.V].Images.Add(Resources.Other.Images.LeftCombo4V);
            LeftIcons[ConnectionType.V].Images.Add(Resources.Other.Images.LeftCombo5V);
            LeftIcons[ConnectionType.V].Images.Add(Resources.Other.Images.LeftCombo6V);

            // Right-side lists mirror the left-side ones key for key and count for count (7, 9, 9
            // and 6), using the right-hand image set.
            RightIcons = new Dictionary<ConnectionType, ImageList>();
            RightIcons.Add(ConnectionType.None, new ImageList());
            RightIcons[ConnectionType.None].ImageSize = new Size(80, 50);
            RightIcons[ConnectionType.None].Images.Add(Resources.Other.Images.RightCombo1N);
            RightIcons[ConnectionType.None].Images.Add(Resources.Other.Images.RightCombo2N);
            RightIcons[ConnectionType.None].Images.Add(Resources.Other.Images.RightCombo3N);
            RightIcons[ConnectionType.None].Images.Add(Resources.Other.Images.RightCombo4N);
            RightIcons[ConnectionType.None].Images.Add(Resources.Other.Images.RightCombo5N);
            RightIcons[ConnectionType.None].Images.Add(Resources.Other.Images.RightCombo6N);
            RightIcons[ConnectionType.None].Images.Add(Resources.Other.Images.RightCombo7N);

            RightIcons.Add(ConnectionType.LShort, new ImageList());
            RightIcons[ConnectionType.LShort].ImageSize = new Size(80, 50);
            RightIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.RightCombo1S);
            RightIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.RightCombo2S);
            RightIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.RightCombo3S);
            RightIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.RightCombo4S);
            RightIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.RightCombo5S);
            RightIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.RightCombo6S);
            RightIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.RightCombo7S);
            RightIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.RightCombo8S);
            RightIcons[ConnectionType.LShort].Images.Add(Resources.Other.Images.RightCombo9S);

            RightIcons.Add(ConnectionType.LLong, new ImageList());
            RightIcons[ConnectionType.LLong].ImageSize = new Size(80, 50);
            RightIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.RightCombo1L);
            RightIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.RightCombo2L);
            RightIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.RightCombo3L);
            RightIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.RightCombo4L);
            RightIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.RightCombo5L);
            RightIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.RightCombo6L);
            RightIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.RightCombo7L);
            RightIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.RightCombo8L);
            RightIcons[ConnectionType.LLong].Images.Add(Resources.Other.Images.RightCombo9L);

            RightIcons.Add(ConnectionType.V, new ImageList());
            RightIcons[ConnectionType.V].ImageSize = new Size(80, 50);
            RightIcons[ConnectionType.V].Images.Add(Resources.Other.Images.RightCombo1V);
            RightIcons[ConnectionType.V].Images.Add(Resources.Other.Images.RightCombo2V);
            RightIcons[ConnectionType.V].Images.Add(Resources.Other.Images.RightCombo3V);
            RightIcons[ConnectionType.V].Images.Add(Resources.Other.Images.RightCombo4V);
            RightIcons[ConnectionType.V].Images.Add(Resources.Other.Images.RightCombo5V);
            RightIcons[ConnectionType.V].Images.Add(Resources.Other.Images.RightCombo6V);

            // T and X connections get one flat list each, four images apiece, not a dictionary
            // keyed by connection type.
            TIcons = new ImageList();
            TIcons.ImageSize = new Size(80, 50);
            TIcons.Images.Add(Resources.Other.Images.TCombo1);
            TIcons.Images.Add(Resources.Other.Images.TCombo2);
            TIcons.Images.Add(Resources.Other.Images.TCombo3);
            TIcons.Images.Add(Resources.Other.Images.TCombo4);

            XIcons = new ImageList();
            XIcons.ImageSize = new Size(80, 50);
            XIcons.Images.Add(Resources.Other.Images.XCombo1);
            XIcons.Images.Add(Resources.Other.Images.XCombo2);
            XIcons.Images.Add(Resources.Other.Images.XCombo3);
            XIcons.Images.Add(Resources.Other.Images.XCombo4);

            // Top and Bottom lists both start with the same NoneCombo0 image at index 0, so their
            // type-specific images begin at index 1 (Top has 15 entries, Bottom 4). The window and
            // door lists have no such leading entry and start their own images at index 0.
            StudIcons = new Dictionary<StudType, ImageList>();

            StudIcons.Add(StudType.Top, new ImageList());
            StudIcons[StudType.Top].ImageSize = new Size(80, 50);
            StudIcons[StudType.Top].Images.Add(Resources.Other.Images.NoneCombo0);
            StudIcons[StudType.Top].Images.Add(Resources.Other.Images.TopCombo1);
            StudIcons[StudType.Top].Images.Add(Resources.Other.Images.TopCombo2);
            StudIcons[StudType.Top].Images.Add(Resources.Other.Images.TopCombo3);
            StudIcons[StudType.Top].Images.Add(Resources.Other.Images.TopCombo4);
            StudIcons[StudType.Top].Images.Add(Resources.Other.Images.TopCombo5);
            StudIcons[StudType.Top].Images.Add(Resources.Other.Images.TopCombo6);
            StudIcons[StudType.Top].Images.Add(Resources.Other.Images.TopCombo7);
            StudIcons[StudType.Top].Images.Add(Resources.Other.Images.TopCombo8);
            StudIcons[StudType.Top].Images.Add(Resources.Other.Images.TopCombo9);
            StudIcons[StudType.Top].Images.Add(Resources.Other.Images.TopCombo10);
            StudIcons[StudType.Top].Images.Add(Resources.Other.Images.TopCombo11);
            StudIcons[StudType.Top].Images.Add(Resources.Other.Images.TopCombo12);
            StudIcons[StudType.Top].Images.Add(Resources.Other.Images.TopCombo13);
            StudIcons[StudType.Top].Images.Add(Resources.Other.Images.TopCombo14);

            StudIcons.Add(StudType.Bottom, new ImageList());
            StudIcons[StudType.Bottom].ImageSize = new Size(80, 50);
            StudIcons[StudType.Bottom].Images.Add(Resources.Other.Images.NoneCombo0);
            StudIcons[StudType.Bottom].Images.Add(Resources.Other.Images.BottomCombo1);
            StudIcons[StudType.Bottom].Images.Add(Resources.Other.Images.BottomCombo2);
            StudIcons[StudType.Bottom].Images.Add(Resources.Other.Images.BottomCombo3);

            StudIcons.Add(StudType.KingStudWindow, new ImageList());
            StudIcons[StudType.KingStudWindow].ImageSize = new Size(80, 50);
            StudIcons[StudType.KingStudWindow].Images.Add(Resources.Other.Images.WindowCombo1);
            StudIcons[StudType.KingStudWindow].Images.Add(Resources.Other.Images.WindowCombo2);
            StudIcons[StudType.KingStudWindow].Images.Add(Resources.Other.Images.WindowCombo3);
            StudIcons[StudType.KingStudWindow].Images.Add(Resources.Other.Images.WindowCombo4);
            StudIcons[StudType.KingStudWindow].Images.Add(Resources.Other.Images.WindowCombo5);

            StudIcons.Add(StudType.KingStudDoor, new ImageList());
            StudIcons[StudType.KingStudDoor].ImageSize = new Size(80, 50);
            StudIcons[StudType.KingStudDoor].Images.Add(Resources.Other.Images.DoorCombo1);
            StudIcons[StudType.KingStudDoor].Images.Add(Resources.Other.Images.DoorCombo2);
            StudIcons[StudType.KingStudDoor].Images.Add(Resources.Other.Images.DoorCombo3);
            StudIcons[StudType.KingStudDoor].Images.Add(Resources.Other.Images.DoorCombo4);
        }

        /// <summary>
        /// Casts the base class's extension to the framing extension; if this Data was built for
        /// another extension type the cast throws InvalidCastException. Every save and load step
        /// reaches the core engine and view through this method.
        /// </summary>
        internal StudFramingExtension GetExtension()
        {
            return (StudFramingExtension)ThisExtension;
        }

        /// <summary>
        /// Gets main icons for left side panel view.
        /// </summary>
        public Dictionary<ConnectionType, ImageList> LeftIcons { get; protected set; }

        /// <summary>
        /// Gets main icons for right side panel view.
        /// </summary>
        public Dictionary<ConnectionType, ImageList> RightIcons { get; protected set; }

        /// <summary>
        /// Gets T icons for side panel view.
        /// </summary>
        public ImageList TIcons { get; protected set; }

        /// <summary>
        /// Gets X icons for side panel view.
        /// </summary>
        public ImageList XIcons { get; protected set; }

        /// <summary>
        /// Gets stud icons
        /// </summary>
        public Dictionary<StudType, ImageList> StudIcons { get; protected set; }

        /// <summary>
        /// Used to locate the original Ids of the instances below the created groups of instances
        /// </summary>
        public StudsInfo OldStuds { get; set; }

        /// <summary>
        /// Sets default data values for latest version.
        /// </summary>
        /// <param name="UnitsSystem">System of units that will be used for the current document.</param>
        protected override void OnSetDefaults(REXUnitsSystemType UnitsSystem)
        {				
        }

        /// <summary>
        /// When overridden in a derived class, persists data to the current stream.
        /// </summary>
        /// <param name="Data">Current binary stream to which data must be saved.</param>
        /// <returns>True if operation was successful, false otherwise.</returns>
        protected override bool OnSave(ref BinaryWriter Data)
        {
            #region General data
            // The general block is written the same way in every mode: the flag, then the table
            // size, then each key and value pair as string then int. OnLoad reads it back in
            // exactly this order before it looks at Mode.
            Data.Write(GetExtension().GetCoreEngine().IsInitializeData());
            Data.Write(GetExtension().GetCoreEngine().GetWallAssemblyIds().Count);
            foreach (KeyValuePair<string, int> item in GetExtension().GetCoreEngine().GetWallAssemblyIds())
            {
                Data.Write(item.Key);
                Data.Write(item.Value);
            }
            #endregion

            // Anything written after this point depends on Mode, and OnLoad branches on the same
            // property. A stream is therefore only readable in the mode it was saved in.
            switch (Mode)
            {
                case DataMode.Wall:
                case DataMode.Element:
                    // A failed part save stops at once with false, leaving the stream only partly
                    // written.
                    if (!GetExtension().GetCoreEngine().GetCurrentWallAssembly().OnSave(ref Data, VersionCurrent))
                        return false;

                    // Only the current assembly's entry in OldStuds is written, as a count
                    // followed by that many ints. A host with no entry writes a single 0.
                    OldStuds.Save(Data, GetExtension().GetCoreEngine().GetCurrentWallAssembly().Id);
                    // The opening count goes ahead of the openings so OnLoad knows how many
                    // records to read back.
                    int countO = GetExtension().GetCoreEngine().GetCurrentWallAssembly().Openings.Count;
                    Data.Write(countO);
                    foreach (Opening opening in GetExtension().GetCoreEngine().GetCurrentWallAssembly().Openings)
                    {
                        if (!opening.OnSave(ref Data, VersionCurrent))
                            return false;
                    }

                    break;
                // Block mode writes every floor assembly, each followed by its own opening count
                // and openings. It writes no OldStuds data, so that list is neither saved nor
                // restored in this mode.
                case DataMode.Block:
                    int count = GetExtension().GetCoreEngine().GetFloor().WallAssemblies.Count;
                    Data.Write(count);
                    foreach (WallAssembly wallAssembly in GetExtension().GetCoreEngine().GetFloor().WallAssemblies)
                    {
                        if (!wallAssembly.OnSave(ref Data, VersionCurrent))
                            return false;
                        countO = wallAssembly.Openings.Count;
                        Data.Write(countO);
                        foreach (Opening opening in wallAssembly.Openings)
                        {
                            if (!opening.OnSave(ref Data, VersionCurrent))
                                return false;
                        }
                    }
                    break;
                // Any other mode fails the save after the general block has already been written.
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// When overridden in a derived class, restores the previously saved data.
        /// </summary>
        /// <param name="Data">Current binary stream from which data must be restored.</param>
        /// <returns>True if operation was successful, false otherwise.</returns>
        protected override bool OnLoad(ref BinaryReader Data)
        {
            // These counters are declared at method scope because both switch branches reuse j for
            // the opening loops.
            int i;
            int j;

            #region General data
            GetExtension().GetCoreEngine().SetInitializeData(Data.ReadBoolean());
            int WallAssemblyIds_Count = Data.ReadInt32();
            // Replaces the engine's table with a new dictionary sized to the stored count,
            // dropping any entries it held before.
            GetExtension().GetCoreEngine().SetWallAssemblyIds(new Dictionary<string, int>(WallAssemblyIds_Count));
            for (i = 0; i < WallAssemblyIds_Count; i++)
            {
                string typeName = Data.ReadString();
                int assemblyId = Data.ReadInt32();
                // If a key appears twice in the stream, the later value overwrites the earlier one
                // instead of throwing on Add. For example, the pairs ("A", 3) then ("A", 5) leave
                // A mapped to 5.
                if (GetExtension().GetCoreEngine().GetWallAssemblyIds().ContainsKey(typeName))
                    GetExtension().GetCoreEngine().GetWallAssemblyIds()[typeName] = assemblyId;
                else
                    GetExtension().GetCoreEngine().GetWallAssemblyIds().Add(typeName, assemblyId);
            }
            #endregion

            // Declared outside the branches because the Find delegates below capture this variable
            // and read its Name after each OnLoad.
            Opening tmpOpening = null;
            switch (Mode)
            {                
                case DataMode.Wall:
                case DataMode.Element:
                    // The loaded fields go straight into the engine's current assembly, so Wall
                    // and Element loads assume that assembly already exists.
                    if (!GetExtension().GetCoreEngine().GetCurrentWallAssembly().OnLoad(ref Data, VersionLoaded))
                        return false;

                    // Load appends the stored ids to any list OldStuds already holds for this host
                    // id. It also creates an empty entry when the stored count is 0.
                    OldStuds.Load(Data, GetExtension().GetCoreEngine().GetCurrentWallAssembly().Id);

                    // One temporary Opening is reused for every record in this branch. Each OnLoad
                    // overwrites it, and the match for that record is made right afterwards.
                    tmpOpening = new Opening();
                    int openingCount = Data.ReadInt32();
                    for (j = 0; j < openingCount; j++)
                    {
                        if (!tmpOpening.OnLoad(ref Data, VersionLoaded))
                            return false;

                        // An opening is matched by exact Name. A stored opening with no namesake
                        // in the live assembly is still read, which keeps the stream aligned, but
                        // is then ignored.
                        Opening openingIt = GetExtension().GetCoreEngine().GetCurrentWallAssembly().Openings.Find(delegate (Opening it)
                        { return tmpOpening.Name.Equals(it.Name); });
                        if (openingIt != null)
                            openingIt.ReLoad(tmpOpening);
                    }
                    break;
                // The stored assembly count drives the loop, not the floor's current count,
                // because the stream holds that many records no matter how many assemblies exist
                // now.
                case DataMode.Block:
                    int count = GetExtension().GetCoreEngine().GetFloor().WallAssemblies.Count;
                    int countAsm = Data.ReadInt32();
                    WallAssembly tmpAssembly;
                    int indexAsmId;
                    for (int k = 0; k < countAsm; k++)
                    {
                        // Each record is read into a fresh WallAssembly first, so a stored
                        // assembly with no live match can still be consumed from the stream.
                        tmpAssembly = new WallAssembly();
                        if (!tmpAssembly.OnLoad(ref Data, VersionLoaded))
                            return false;
                        // The index found by BinarySearch is used directly on the floor's
                        // WallAssemblies. This requires the id list from GetWallIds to be sorted
                        // and in the same order as those assemblies. A negative result means no
                        // live assembly has that Id.
                        indexAsmId = GetExtension().GetCoreEngine().GetWallIds().BinarySearch(tmpAssembly.Id);
                        if (indexAsmId >= 0)
                            GetExtension().GetCoreEngine().GetFloor().WallAssemblies[indexAsmId].ReLoad(tmpAssembly);
                        // The opening count and records are read even when no assembly matched, so
                        // the next assembly record starts at the right position.
                        openingCount = Data.ReadInt32();
                        for (j = 0; j < openingCount; j++)
                        {
                            // Unlike the Wall branch, a new temporary Opening is created for each
                            // record here.
                            tmpOpening = new Opening();
                            if (!tmpOpening.OnLoad(ref Data, VersionLoaded))
                                return false;

                            // Openings of an unmatched assembly are read and then ignored.
                            if (indexAsmId >= 0)
                            {
                                Opening openingIt = GetExtension().GetCoreEngine().GetFloor().WallAssemblies[indexAsmId].Openings.Find(delegate (Opening it)
                                { return tmpOpening.Name.Equals(it.Name); });
                                if (openingIt != null)
                                    openingIt.ReLoad(tmpOpening);
                            }
                        }
                    }
                    // After a block load, the selection is cleared and the highlights are
                    // refreshed while it is empty. The current assembly, if there is one, is then
                    // selected again before the dialogs are set up from the reloaded data.
                    GetExtension().GetFramingView().GetSelectedWalls().Clear();
                    GetExtension().GetFramingView().UpdateHighlights();
                    if (GetExtension().GetCoreEngine().GetCurrentWallAssembly() != null)
                        GetExtension().GetFramingView().GetSelectedWalls().Add(GetExtension().GetCoreEngine().GetCurrentWallAssembly());
                    GetExtension().OnSetDialogs();
                    break;
                // Unknown modes fail after the general block has already been read and applied to
                // the engine.
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Represents the information about groups in wall assembly.
        /// </summary>
        public class StudsInfo
        {
            /// <summary>
            /// Clear creates the dictionary, so StudInfoIds is never null right after construction.
            /// </summary>
            public StudsInfo()
            {
                Clear();
            }

            /// <summary>
            /// Gets or sets the dictionary containing the Ids of created groups as keys and the Id of
            /// original instance that make those groups as values.
            /// </summary>
            public Dictionary<int, Collection<int>> StudInfoIds { get; set; }
                
            /// <summary>
            /// Removes all stud instance infos.
            /// </summary>
            public void Clear()
            {
                // Replaces the dictionary rather than emptying it, so any reference a caller holds
                // to the old one keeps its entries.
                StudInfoIds = new Dictionary<int, Collection<int>>();
            }

            /// <summary>
            /// Removes stud instance info.
            /// </summary>
            public void Remove(int hostId)
            {
                // Removing a host that has no entry does nothing.
                if (StudInfoIds.ContainsKey(hostId))
                    StudInfoIds.Remove(hostId);
            }

            /// <summary>
            /// Adds stud info to list.
            /// </summary>
            /// <param name="hostId">Unique id of wall assembly instance</param>
            /// <param name="ids">List of created group ids</param>
            public void Add_StudInfoId(int hostId, Collection<int> ids)
            {
                // Ids are appended without removing duplicates. For example, adding [4, 7] and
                // then [7] to host 2 leaves [4, 7, 7]. An empty ids list still creates an empty
                // entry for a new host.
                if (!StudInfoIds.ContainsKey(hostId))
                    StudInfoIds.Add(hostId, new Collection<int>());
                StudInfoIds[hostId].AddRange(ids);
            }

            /// <summary>
            /// Gets the number of stud infos stored for a wall assembly.
            /// </summary>
            /// <param name="hostId"> wall assembly instance unique id</param>
            public int Count_StudInfoId(int hostId)
            {
                // Returns 0 for a host with no entry rather than throwing, which lets Save write
                // an empty record for unknown hosts.
                int count = 0;
                if (StudInfoIds.ContainsKey(hostId))
                    count = StudInfoIds[hostId].Count;
                return count;
            }

            /// <summary>
            /// Saves information about stud info into binary stream.
            /// </summary>
            public void Save(BinaryWriter Data, int hostId)
            {
                // The record is an int count followed by that many int ids. For a host holding [4,
                // 7, 7] this writes 3, 4, 7, 7, and for an unknown host just 0.
                Data.Write(Count_StudInfoId(hostId));
                for (int i = 0; i < Count_StudInfoId(hostId); i++)
                    Data.Write(StudInfoIds[hostId][i]);
            }

            /// <summary>
            /// Loads information about stud info from binary stream.
            /// </summary>
            public void Load(BinaryReader Data, int hostId)
            {
                // Reads one record in the layout that Save writes and appends it to the given host
                // through Add_StudInfoId. The host id comes from the caller, not from the stream.
                int count = Data.ReadInt32();
                Collection<int> ids = new Collection<int>(count);
                for (int i = 0; i < count; i++)
                    ids.Add(Data.ReadInt32());
                Add_StudInfoId(hostId, ids);
            }
        }
    }
}
