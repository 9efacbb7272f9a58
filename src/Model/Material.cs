#region Using directives

using System;
using System.IO;

using REX.ATimberFraming.Resources.Strings;

#endregion // Using directives

namespace REX.ATimberFraming.Model
{
	/// <summary>
	/// This class contains the material data.
	/// </summary>
	public class Material : SerializableObject
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the material name.
		/// </summary>
		/// <value>The material name.</value>
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		#endregion // Public Properties

		#region Public Methods
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Material"/> class.
		/// </summary>
		public Material( )
		{
			Name = Texts.WoodLabel();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Material"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		public Material( string name )
		{
			Name = name;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Material"/> class.
		/// </summary>
		/// <param name="material">The material.</param>
		public Material( Material material )
		{
			// A null source leaves Name null.
			if ( material != null )
			{
				Name = material.Name;
			}
		}

		/// <summary>
		/// Initializes the static members of the <see cref="Material"/> class.
		/// </summary>
		static Material( )
		{
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString( )
		{
			return Name;
		}

		/// <summary>
		/// Determines whether the specified Material is equal to this instance.
		/// </summary>
		/// <param name="obj">The Material to compare with this instance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified Material is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals( object obj )
		{
			Material m = obj as Material;
			if ( m == null )
				return false;
			// Materials are equal when their names are equal, compared ordinally and
			// case-sensitively. Two materials with null names are equal.
			return string.Equals( ToString( ), m.ToString( ) );
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
		/// </returns>
		public override int GetHashCode( )
		{
			// Hashes the same name Equals compares, with null giving 0. Changing Name while a
			// material is a dictionary key or set member makes it unfindable.
			return ToString( ) == null ? 0 : ToString( ).GetHashCode( );
		}

		/// <summary>
		/// Loads this instance from the data stream.
		/// </summary>
		/// <param name="Data">The data stream to load.</param>
		/// <param name="Version">The version.</param>
		/// <returns>The result.</returns>
		public override bool OnLoad( ref BinaryReader Data , long Version )
		{
			// Version is ignored. The name is a length-prefixed string and must be read exactly as
			// OnSave writes it.
			Name = Data.ReadString( );
			return true;
		}

		/// <summary>
		/// Saves this instance to the data stream.
		/// </summary>
		/// <param name="Data">The data stream to save.</param>
		/// <param name="Version">The version.</param>
		/// <returns>The result.</returns>
		public override bool OnSave( ref BinaryWriter Data , long Version )
		{
			// BinaryWriter.Write throws ArgumentNullException for a null Name.
			Data.Write( Name );
			return true;
		}
		
		#endregion // Public Methods

		#region Private Members

		#region Properties
		
		/// <summary>
		/// Gets or sets the stored material name.
		/// </summary>
		/// <value>The stored material name.</value>
		private string _Name { get; set; }
		
		#endregion // Properties
		
		#endregion // Private Members
	}
}
