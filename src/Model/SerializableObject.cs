using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace REX.ATimberFraming.Model
{
	/// <summary>
	/// Base of the persisted model objects: saves and loads, in order, the members
	/// its subclass lists, and hands the special ones to the subclass hooks.
	/// </summary>
	public class SerializableObject
	{
		#region Serialization

		/// <summary>
		/// Loads the listed members from the stream.
		/// </summary>
		/// <param name="Data">The stream to read.</param>
		/// <param name="Version">The version of the data.</param>
		/// <returns><c>true</c> if every member was read.</returns>
		public virtual bool OnLoad(ref BinaryReader Data, long Version)
		{
			try
			{
				foreach (string member in GetMembersStringList(Version))
				{
					if (!LoadSpecialMember(member, ref Data, Version) && !LoadMember(member, Data))
						return false;
				}
				return true;
			}
			catch (IOException)
			{
				return false;
			}
		}

		/// <summary>
		/// Saves the listed members to the stream.
		/// </summary>
		/// <param name="Data">The stream to write.</param>
		/// <param name="Version">The version of the data.</param>
		/// <returns><c>true</c> if every member was written.</returns>
		public virtual bool OnSave(ref BinaryWriter Data, long Version)
		{
			try
			{
				foreach (string member in GetMembersStringList(Version))
				{
					if (!SaveSpecialMember(member, ref Data, Version) && !SaveMember(member, Data))
						return false;
				}
				return true;
			}
			catch (IOException)
			{
				return false;
			}
		}

		/// <summary>
		/// The names of the persisted members, in stream order.
		/// </summary>
		protected virtual List<string> GetMembersStringList(long Version)
		{
			return new List<string>();
		}

		/// <summary>
		/// Loads a member the reflection path cannot handle; <c>false</c> if not handled (or failed).
		/// </summary>
		protected virtual bool LoadSpecialMember(string member, ref BinaryReader Data, long Version)
		{
			return false;
		}

		/// <summary>
		/// Saves a member the reflection path cannot handle; <c>false</c> if not handled (or failed).
		/// </summary>
		protected virtual bool SaveSpecialMember(string member, ref BinaryWriter Data, long Version)
		{
			return false;
		}

		#endregion

		#region Reflection path

		private bool LoadMember(string member, BinaryReader data)
		{
			Type type = MemberType(member, out FieldInfo field, out PropertyInfo property);
			object value;
			if (type == typeof(int))
				value = data.ReadInt32();
			else if (type == typeof(double))
				value = data.ReadDouble();
			else if (type == typeof(bool))
				value = data.ReadBoolean();
			else if (type == typeof(string))
				value = data.ReadString();
			else
				return false;	// unknown member, or an object the hook failed to read
			if (field != null)
				field.SetValue(this, value);
			else
				property.SetValue(this, value, null);
			return true;
		}

		private bool SaveMember(string member, BinaryWriter data)
		{
			Type type = MemberType(member, out FieldInfo field, out PropertyInfo property);
			if (type == null)
				return false;
			object value = field != null ? field.GetValue(this) : property.GetValue(this, null);
			if (type == typeof(int))
				data.Write((int)value);
			else if (type == typeof(double))
				data.Write((double)value);
			else if (type == typeof(bool))
				data.Write((bool)value);
			else if (type == typeof(string))
				data.Write((string)value ?? "");
			else
				return false;
			return true;
		}

		/// <summary>
		/// Finds a field or property (public or not) by name, from the most derived class up.
		/// </summary>
		private Type MemberType(string member, out FieldInfo field, out PropertyInfo property)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = GetType(); t != null; t = t.BaseType)
			{
				field = t.GetField(member, flags);
				property = field == null ? t.GetProperty(member, flags) : null;
				if (field != null)
					return field.FieldType;
				if (property != null)
					return property.PropertyType;
			}
			field = null;
			property = null;
			return null;
		}

		#endregion
	}
}
