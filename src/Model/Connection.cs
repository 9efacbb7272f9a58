/*
 * Serializable record of a connection between a master and a slave member, each kept by id and
 * name, with a connection type, an index, a section, a material and a point. Serialization is
 * driven by the list of member names. Members that need custom binary handling are read and
 * written by LoadSpecialMember and SaveSpecialMember, which must mirror each other for every name.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace REX.ATimberFraming.Model
{
    public class Connection : SerializableObject
    {
        public Connection() 
        { 
            Index = 0; 
            Type = ConnectionType.None; 
            // Ids start at -1 and names start empty until they are assigned.
            MasterId = -1;  MasterName = "";
            SlaveId = -1; SlaveName = "";
            // Section and Material must exist before loading, because their data is loaded into
            // these instances rather than replacing them.
            Section = new Section();
            Material = new Material();
            XPoint = new Point();
        }

        #region Properties
        // --------------------------------------------------------------------
        private ConnectionType FType;
        public ConnectionType Type
        {
            get { return FType; }
            set { FType = value; }
        }

        // --------------------------------------------------------------------
        private int FIndex;
        public int Index
        {
            get { return FIndex; }
            set { FIndex = value; }
        }

        // --------------------------------------------------------------------
        private int FMasterId;
        public int MasterId
        {
            get { return FMasterId; }
            set { FMasterId = value; }
        }

        // --------------------------------------------------------------------
        private string FMasterName;
        public string MasterName
        {
            get { return FMasterName; }
            set { FMasterName = value; }
        }
                
        // --------------------------------------------------------------------
        private int FSlaveId;
        public int SlaveId
        {
            get { return FSlaveId; }
            set { FSlaveId = value; }
        }

        // --------------------------------------------------------------------
        private string FSlaveName;
        public string SlaveName
        {
            get { return FSlaveName; }
            set { FSlaveName = value; }
        }

        // --------------------------------------------------------------------
        private Point FXPoint;
        public Point XPoint
        {
            get { return FXPoint; }
            set { FXPoint = value; }
        }

        // --------------------------------------------------------------------
        private Section FSection;
        public Section Section
        {
            get { return FSection; }
            set { FSection = value; }
        }

        // --------------------------------------------------------------------
        private Material FMaterial;
        public Material Material
        {
            get { return FMaterial; }
            set { FMaterial = value; }
        }
        #endregion

        #region IO Implementations
        // --------------------------------------------------------------------
        protected override List<string> GetMembersStringList(long Version)
        {
            // Lists the members to save and load by name, and returns the same list for every
            // Version.
            List<string> result = new List<string>();
            result.Add("Index");
            result.Add("Type");
            result.Add("MasterId"); 
            result.Add("MasterName");
            result.Add("SlaveId");
            result.Add("SlaveName");            
            result.Add("Section");
            result.Add("Material");
            result.Add("XPoint");
            return result;
        }

        // --------------------------------------------------------------------
        protected override bool LoadSpecialMember(string member, ref BinaryReader Data, long Version)
        {
            // Returns false for names not handled here, including Index and the id and name
            // members, and leaves those to the caller.
            switch (member)
            {
                case "Type":
                    // Type is stored as a 16-bit integer, so its enum values must fit in Int16 to
                    // round-trip.
                    Type = (ConnectionType)Data.ReadInt16();
                    return true;
                case "Section":
                    // Success depends on the section's own loader, which reads from the same
                    // stream at its current position.
                    return Section.OnLoad(ref Data, Version);

                case "Material":
                    return Material.OnLoad(ref Data, Version);
                case "XPoint":
                    // C# evaluates arguments left to right, so the three reads take X, Y and Z in
                    // the order SaveSpecialMember wrote them. The point is replaced here, unlike
                    // Section and Material.
                    XPoint = new Point(Data.ReadDouble(), Data.ReadDouble(), Data.ReadDouble());
                    return true;
            }
            // else
            return false;
        }

        // --------------------------------------------------------------------
        protected override bool SaveSpecialMember(string member, ref BinaryWriter Data, long Version)
        {
            switch (member)
            {
                case "Type":
                    // Written as Int16 to match the ReadInt16 in LoadSpecialMember.
                    Data.Write((Int16)Type);
                    return true;
                case "Section":
                    return Section.OnSave(ref Data, Version);

                case "Material":
                    return Material.OnSave(ref Data, Version);

                case "XPoint":
                    // Three doubles, 24 bytes, written in X, Y, Z order.
                    Data.Write(XPoint.X);
                    Data.Write(XPoint.Y);
                    Data.Write(XPoint.Z);
                    return true;
            }
            // else
            return false;
        }

        #endregion

    }
}
