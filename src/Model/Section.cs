/*
 * Describes a timber cross-section by an index, a name, two raw sizes rHeight and rWidth, and a
 * rotation flag. Height and Width map directly onto the raw sizes when the section is not rotated
 * and crosswise when it is. Serialization stores the raw sizes and the flag by member name.
 * Equality and hash codes depend on Name alone.
 */
using System;
using System.Collections.Generic;

namespace REX.ATimberFraming.Model
{
	public class Section : SerializableObject
	{
		#region Fields

		public double rHeight; // only used internally
		public double rWidth; // only used internally
		private int m_Index;
		private string m_Name;
		private bool m_IsRotated;

		#endregion
		#region Constructors

		public Section()
		{
			Index = 0;
			Name = "Default";
			IsRotated = false;
			rHeight = 0.120;
			rWidth = 0.060;
		}
		
		/// <summary>
		/// Copies the raw sizes and the flag, so the copy reports the same Height and Width as the
		/// source.
		/// </summary>
		public Section(Section section)
		{
			Index = section.Index;
			Name = section.Name;
			IsRotated = section.IsRotated;
			rHeight = section.rHeight;
			rWidth = section.rWidth;
		}		
		
		public Section(int index, string name, double width, double height, bool rotated)
		{
			Index = index;
			Name = name;
			IsRotated = rotated;
			rWidth = width;
			rHeight = height;
		}

		#endregion
		#region Access Methods

		public int Index
		{
			get { return m_Index; }
			private set { m_Index = value; }
		}
		
		public string Name
		{
			get { return m_Name; }
			private set { m_Name = value; }
		}
		
		/// <summary>
		/// With IsRotated true the sizes cross over: rHeight 0.120 and rWidth 0.060 give Height
		/// 0.060 and Width 0.120, and setting Height writes rWidth.
		/// </summary>
		public double Height
		{
			get
            {
				if (IsRotated)
				    return rWidth;
				else 
                    return rHeight;
			}
			set
			{
				if (IsRotated)
				    rWidth = value;
				else
				    rHeight = value;
			}
		}
		
		public double Width
		{
			get
			{
				if (IsRotated)
				    return rHeight;
				else 
                    return rWidth;
			}
			set
			{
				if (IsRotated)
				    rHeight = value;
				else
				    rWidth = value;
			}
		}
		
		public bool IsRotated
		{
			get { return m_IsRotated; }
			set { m_IsRotated = value; }
		}
		#endregion
		#region Public Methods
		
		#endregion
		#region Object Methods

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Two sections with the same name compare equal even when their sizes or rotation differ;
		/// GetHashCode follows the same rule.
		/// </summary>
		public override bool Equals(object obj)
		{
			Section section = obj as Section;
			if (section == null)
				return false;
			return this.ToString().Equals(section.ToString());
		}

		public override int GetHashCode()
		{
			return ToString() == null ? 0 : ToString().GetHashCode();
		}
	 	#endregion
		#region Serialization


		protected override List<string> GetMembersStringList(long Version)
        {
            List<string> MembersList = new List<string>();
            MembersList.Add("Index");
            MembersList.Add("Name");
            MembersList.Add("rHeight");
            MembersList.Add("rWidth");
            MembersList.Add("IsRotated");
            return MembersList;
        }

		#endregion
	}
}
