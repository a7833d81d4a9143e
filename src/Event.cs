/*
 * Abstract calendar event whose properties map to list fields by name through Field attributes;
 * the concrete Event<T> subclass says which kind of recurrence it is. ParseEvent reads an item's
 * recurrence flag and rule type to choose the pattern type, builds that Event<T> and fills it
 * through Read. ApplyEvent writes an event back through Write.
 */
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.ApplicationPages.Calendar.RecurrenceRule;
using DrateNor.SPCalendar.Pattern;
using DrateNor.SPEntity;
using DrateNor.SPEntity.Attributes;

namespace DrateNor.SPCalendar
{
    /// <summary>Represents SharePoint event (recurrence and simple).</summary>
    public abstract class Event : Entity
    {
        #region public
        [Field("Location", MappingMode.Both)]
        public string Location { get; set; }

        [Field("EventDate", MappingMode.Both)]
        public DateTime Start { get; set; }
        
        [Field("EndDate", MappingMode.Both)]
        public DateTime End { get; set; }
        
        [Field("Description", MappingMode.Both)]
        public string Description { get; set; }

        [Field("fAllDayEvent", MappingMode.Both)]
        public bool IsAllDayEvent { get; set; }

        [Field("Category", MappingMode.Both)]
        public string Category { get; set; }

        [Field("Workspace", MappingMode.Both)]
        public string Workspace { get; set; }

        /// <summary>
        /// True for every pattern type listed in Type. Event&lt;SimplePattern&gt; and any unlisted
        /// pattern count as non-recurring.
        /// </summary>
        public bool IsRecurrence
        {
            get { return this.Type != EventType.Simple; }
        }

        public EventType Type
        {
            // Decided by the runtime type rather than by stored data, so it always follows the
            // pattern the object was built with.
            get
            {
                if (this is Event<DailyByFrequencyPattern>) return EventType.DailyByFrequency;
                if (this is Event<DailyByWeekdayPattern>) return EventType.DailyByWeekday;
                if (this is Event<WeeklyPattern>) return EventType.Weekly;
                if (this is Event<MonthlyByFrequencyPattern>) return EventType.MonthlyByFrequency;
                if (this is Event<MonthlyByDayPattern>) return EventType.MonthlyByDay;
                if (this is Event<YearlyByFrequencyPattern>) return EventType.YearlyByFrequency;
                if (this is Event<YearlyByDayPattern>) return EventType.YearlyByDay;
                return EventType.Simple;
            }
        }

        #region methods
        public static Event ParseEvent(SPListItem sourceItem, SPRegionalSettings regionalSettings)
        {
            Event result = null;

            // A missing flag means a simple event. A value that is present must parse as "True" or
            // "False", because bool.Parse throws on anything else.
            var isRecurrence = sourceItem[SPBuiltInFieldId.fRecurrence] != null
                && bool.Parse(sourceItem[SPBuiltInFieldId.fRecurrence].ToString());

            if (!isRecurrence)
            {
                result = new Event<SimplePattern>();
                result.Read(sourceItem, regionalSettings);
            }
            else
            {
                // The rule XML is read here only to choose the pattern type; the chosen pattern
                // parses the rule again inside Recurrence.Read.
                var rule = new RecurrenceRule(sourceItem[SPBuiltInFieldId.RecurrenceData].ToString());

                // A rule type that matches no case below leaves result null, and null is what the
                // caller gets back.
                switch (rule.Type)
                {
                    case RecurrenceRule.RecurrenceType.Daily:
                        // Daily rules split in two: every weekday, or every n days.
                        if (rule.IsWeekday)
                        {
                            result = new Event<DailyByWeekdayPattern>();
                            result.Read(sourceItem, regionalSettings);
                        }
                        else
                        {
                            result = new Event<DailyByFrequencyPattern>();
                            result.Read(sourceItem, regionalSettings);
                        }
                        break;
                    case RecurrenceRule.RecurrenceType.Weekly:
                        result = new Event<WeeklyPattern>();
                        result.Read(sourceItem, regionalSettings);
                        break;
                    case RecurrenceRule.RecurrenceType.Monthly:
                        result = new Event<MonthlyByFrequencyPattern>();
                        result.Read(sourceItem, regionalSettings);
                        break;
                    case RecurrenceRule.RecurrenceType.MonthlyByDay:
                        result = new Event<MonthlyByDayPattern>();
                        result.Read(sourceItem, regionalSettings);
                        break;
                    case RecurrenceRule.RecurrenceType.Yearly:
                        result = new Event<YearlyByFrequencyPattern>();
                        result.Read(sourceItem, regionalSettings);
                        break;
                    case RecurrenceRule.RecurrenceType.YearlyByDay:
                        result = new Event<YearlyByDayPattern>();
                        result.Read(sourceItem, regionalSettings);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Typed wrapper around Write; the constraint admits only an Event&lt;T&gt; whose pattern
        /// has a parameterless constructor.
        /// </summary>
        public static void ApplyEvent<T>(Event<T> evt, SPListItem targetItem, SPRegionalSettings regionalSettings)
            where T : IPattern, new()
        {
            evt.Write(targetItem, regionalSettings);
        }
        #endregion
        #endregion
    }
}
