namespace DrateNor.SPCalendar
{
	/// <summary>How a recurrence ends.</summary>
	public enum EndType
	{
		NoEnd,
		ByInstances,
		ByDate
	}
}
