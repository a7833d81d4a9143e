namespace DrateNor.SPCalendar
{
	/// <summary>Occurrence of a day within a month.</summary>
	public enum Ordinal
	{
		None,
		First,
		Second,
		Third,
		Fourth,
		Last
	}
}
