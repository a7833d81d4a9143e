namespace DrateNor.SPCalendar
{
	/// <summary>Kind of an event: simple, or the pattern of its recurrence.</summary>
	public enum EventType
	{
		Simple,
		DailyByFrequency,
		DailyByWeekday,
		Weekly,
		MonthlyByFrequency,
		MonthlyByDay,
		YearlyByFrequency,
		YearlyByDay
	}
}
