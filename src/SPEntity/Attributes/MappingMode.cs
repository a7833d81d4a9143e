namespace DrateNor.SPEntity.Attributes
{
	/// <summary>Direction in which a property is mapped to its field.</summary>
	public enum MappingMode
	{
		/// <summary>Read from the item and written into it.</summary>
		Both
	}
}
