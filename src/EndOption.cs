using System;
using Microsoft.SharePoint;
using RRule = Microsoft.SharePoint.ApplicationPages.Calendar.RecurrenceRule.RecurrenceRule;

namespace DrateNor.SPCalendar
{
	/// <summary>Defines when recurrence should be ended.</summary>
	public class EndOption
	{
		#region create/dispose
		/// <summary>Creates instance of EndOption with default params.</summary>
		public EndOption()
		{
			// With NoEnd, Instances is not written; the default of 10 only takes effect if Type is
			// switched to ByInstances.
			this.Type = EndType.NoEnd;
			this.Instances = 10;
		}
		#endregion

		#region public
		#region properties
		/// <summary>Determines how to get end of recurrence.</summary>
		/// <value>End type.</value>
		public EndType Type { get; set; }

		/// <summary>The number of instances.</summary>
		/// <value>The number of instances.</value>
		public int Instances { get; set; }

		/// <summary>Date of last event in recurrence.</summary>
		/// <value>Date of last event in recurrence.</value>
		public DateTime Date { get; set; }
		#endregion

        #region methods
        /// <summary>Fills recurrence end option from <see cref="RRule"/> object.</summary>
        /// <param name="recurrence">The <see cref="RRule"/> object.</param>
        /// <param name="regionalSettings"><see cref="SPRegionalSettings"/> of current SPWeb.</param>
        public void FromRule(RRule recurrence, SPRegionalSettings regionalSettings)
        {
            // A window end takes precedence over an instance count when the rule has both.
            if (recurrence.HasWindowEnd)
            {
                this.Type = EndType.ByDate;
                // WindowEnd is read as UTC and held in site local time, so DateRange.ToXml can
                // convert it back.
                this.Date = regionalSettings.TimeZone.UTCToLocalTime(recurrence.WindowEnd);
            }
            else if (recurrence.RepeatInstances > 0)
            {
                this.Type = EndType.ByInstances;
                this.Instances = recurrence.RepeatInstances;
            }
            else
            {
                // Instances keeps its previous value here and is not serialized while the type is
                // NoEnd.
                this.Type = EndType.NoEnd;
            }
        }
		#endregion
		#endregion
	}
}
