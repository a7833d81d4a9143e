using System;

namespace DrateNor.SPEntity.Attributes
{
	/// <summary>Maps a property of an <see cref="Entity"/> to a field of a list item.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class FieldAttribute : Attribute
	{
		#region create/dispose
		/// <summary>Creates instance of FieldAttribute.</summary>
		/// <param name="internalName">Internal name of the field.</param>
		/// <param name="mode">Direction of the mapping.</param>
		public FieldAttribute(string internalName, MappingMode mode)
		{
			this.InternalName = internalName;
			this.Mode = mode;
		}
		#endregion

		#region public

		#region properties
		/// <summary>Internal name of the field.</summary>
		public string InternalName { get; private set; }

		/// <summary>Direction of the mapping.</summary>
		public MappingMode Mode { get; private set; }
		#endregion

		#endregion
	}
}
