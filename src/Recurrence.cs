using System;
using Microsoft.SharePoint;
using RRule = Microsoft.SharePoint.ApplicationPages.Calendar.RecurrenceRule.RecurrenceRule;

namespace DrateNor.SPCalendar
{
    /// <summary>Represents recurrence of SharePoint event.</summary>
    /// <typeparam name="T">Pattern.</typeparam>
    public class Recurrence<T> where T : Pattern.IPattern, new()
    {
        #region create/dispose
        /// <summary>Creates instance of Recurrence with default params.</summary>
        public Recurrence()
        {
            // A new pattern gets its defaults from its constructor, based on today's date.
            this.Pattern = new T();
            this.DateRange = new DateRange();
        }
        #endregion

        #region public

        #region properties
        /// <summary>Returns pattern of recurrence.</summary>
        /// <value>Pattern of recurrence.</value>
        public T Pattern { get; set; }

        /// <summary>Range of recurrence.</summary>
        /// <value>Range of recurrence.</value>
        public DateRange DateRange { get; set; }
        #endregion

        #region methods
        /// <summary>Serialized <see cref="Recurrence{T}"/> object into XML presentation.</summary>
        /// <param name="regionalSettings"><see cref="SPRegionalSettings"/> of current SPWeb.</param>
        /// <returns>XML with whole information about <see cref="Recurrence{T}"/>.</returns>
        public string ToXML(SPRegionalSettings regionalSettings)
        {
            // The line breaks in the template are removed after formatting so the rule is written
            // on one line.
            return string.Format(@"
<recurrence><rule>
<firstDayOfWeek>{0}</firstDayOfWeek>
<repeat>{1}</repeat>
{2}
</rule></recurrence>",
                ((DayOfWeek)regionalSettings.FirstDayOfWeek).ToString().Substring(0, 2).ToLower(),
                this.Pattern.ToXML(),
                this.DateRange.ToXml(regionalSettings)).Replace("\r", string.Empty).Replace("\n", string.Empty);
        }

        /// <summary>Read data from <see cref="SPListItem"/> item into object.</summary>
        /// <param name="item"><see cref="SPListItem"/> object.</param>
        /// <param name="regionalSettings"><see cref="SPRegionalSettings"/> of current SPWeb.</param>
        public void Read(SPListItem item, SPRegionalSettings regionalSettings)
        {
            // StartDate must hold a DateTime; only its date part is kept.
            this.DateRange.StartDate = ((DateTime)item[SPBuiltInFieldId.StartDate]).Date;

            // With no RecurrenceData, the end option and pattern keep their defaults.
            if (item.Fields.Contains(SPBuiltInFieldId.RecurrenceData) && item[SPBuiltInFieldId.RecurrenceData] != null)
            {
                var rule = new RRule(item[SPBuiltInFieldId.RecurrenceData].ToString());
                this.DateRange.End.FromRule(rule, regionalSettings);
                this.Pattern.FromRule(rule);
            }
        }        
        #endregion

        #endregion
    }
}
