/*
 * Groups two Sections with a separate height and width and serializes all four by member name.
 * First and Second are nested objects, so the special load and save hooks hand the stream to each
 * section's own OnLoad and OnSave. Height and Width are listed without a special case.
 */
using System;
using System.Collections.Generic;

namespace REX.ATimberFraming.Model
{
	public class SectionPair : SerializableObject
	{
		#region Fields

		private Section m_First;
		private Section m_Second;
		private double m_Height;
		private double m_Width;

		#endregion
		#region Constructors

		/// <summary>
		/// Both sections exist from construction because loading fills the existing instances in
		/// place; a null First or Second would make those calls throw.
		/// </summary>
		public SectionPair()
		{
			First = new Section();
			Second = new Section();
		}
		#endregion
		#region Access Methods

		public Section First
		{
			get { return m_First; }
			set { m_First = value; }
		}
		
		public Section Second
		{
			get { return m_Second; }
			set { m_Second = value; }
		}
		
		public double Height
		{
			get { return m_Height; }
			set { m_Height = value; }
		}
		
		public double Width
		{
			get { return m_Width; }
			set { m_Width = value; }
		}
		
		#endregion

		#region Serialization

		protected override List<string> GetMembersStringList(long Version)
		{
			List<string> MembersList = new List<string>();
			MembersList.Add("First");
			MembersList.Add("Second");
			MembersList.Add("Height");
			MembersList.Add("Width");
			return MembersList;
		}

		protected override bool LoadSpecialMember(string member, ref System.IO.BinaryReader Data, long Version)
		{
			switch (member)
			{
				case "First":
					return First.OnLoad(ref Data, Version);
				case "Second":
					return Second.OnLoad(ref Data, Version);
			}
			return false;
		}

		protected override bool SaveSpecialMember(string member, ref System.IO.BinaryWriter Data, long Version)
		{
			switch (member)
			{
				case "First":
					return First.OnSave(ref Data, Version);
				case "Second":
					return Second.OnSave(ref Data, Version);
			}
			return false;
		}
		#endregion
	}

}
