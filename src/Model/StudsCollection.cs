/*
 * Holds Studs and builds filtered collections that share the same Stud objects; these come from
 * the parameterless constructor and do not get _Orientation.
 */
using System;

namespace REX.ATimberFraming.Model
{
	/// <summary>
	/// Collection of Studs
	/// </summary>
	
	
	public class StudsCollection : Collection<Stud>
	{
		#region Fields
		
		public Matrix4		_Orientation;
		
		#endregion
		#region Constructors

		public StudsCollection()
		    : base()
		{}
		
		public StudsCollection(Matrix4 orientation)
		{
			_Orientation = orientation;
		}
		#endregion
		#region Public Methods

		static public StudsCollection Filter(StudsCollection studs, int typeFilter)
		{
			StudsCollection filtContainer = new StudsCollection();
			foreach (Stud i in studs)
			{
                // A stud stays when its type bits all lie within the mask: type 4 with mask 6
                // stays, type 1 does not, and a type value of 0 passes any mask.
                if (((int)i.Type & typeFilter) == (int)i.Type)
					filtContainer.Add(i);
			}
			return filtContainer;
		}

		// non-static filter
		public StudsCollection Filter(int typeFilter)
		{
			return Filter(this, typeFilter);
		}

	
		#endregion
	}
}
