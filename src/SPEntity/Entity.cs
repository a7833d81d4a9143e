using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.SharePoint;
using DrateNor.SPEntity.Attributes;

namespace DrateNor.SPEntity
{
	/// <summary>Object kept in a list item: each property marked with <see cref="FieldAttribute"/> maps to one field.</summary>
	public abstract class Entity
	{
		#region public

		#region methods
		/// <summary>Sets each mapped property from its field; a null value leaves the property as it is.</summary>
		/// <param name="item"><see cref="SPListItem"/> object.</param>
		/// <param name="regionalSettings"><see cref="SPRegionalSettings"/> of current SPWeb.</param>
		public virtual void Read(SPListItem item, SPRegionalSettings regionalSettings)
		{
			foreach (var property in this.MappedProperties())
			{
				var value = item[property.GetCustomAttribute<FieldAttribute>().InternalName];
				if (value != null)
					property.SetValue(this, value);
			}
		}

		/// <summary>Sets each mapped field from its property; the item is not updated here.</summary>
		/// <param name="item"><see cref="SPListItem"/> object.</param>
		/// <param name="regionalSettings"><see cref="SPRegionalSettings"/> of current SPWeb.</param>
		public virtual void Write(SPListItem item, SPRegionalSettings regionalSettings = null)
		{
			foreach (var property in this.MappedProperties())
				item[property.GetCustomAttribute<FieldAttribute>().InternalName] = property.GetValue(this);
		}
		#endregion

		#endregion

		#region private
		private IEnumerable<PropertyInfo> MappedProperties()
		{
			return this.GetType().GetProperties().Where(property => property.IsDefined(typeof(FieldAttribute)));
		}
		#endregion
	}
}
