/*
 * Empty pattern for non-recurring events: it takes nothing from a rule and yields null XML, since
 * Write skips recurrence data for such events.
 */
using Microsoft.SharePoint.ApplicationPages.Calendar.RecurrenceRule;

namespace DrateNor.SPCalendar.Pattern
{
    public class SimplePattern : IPattern
    {
        #region public

        #region methods
        public void FromRule(RecurrenceRule recurrence) { }

        public string ToXML()
        {
            return null;
        }        
        #endregion

        #endregion
    }
}
