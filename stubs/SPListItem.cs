// Stand-in for SharePoint's server object model: an item of a calendar list that keeps one value
// per field, reached by the field's built-in id or by its internal name.
using System;
using System.Collections.Generic;

namespace Microsoft.SharePoint
{
    public class SPListItem
    {
        private static readonly string[] YesNoFields = { "fRecurrence", "fAllDayEvent", "WorkspaceLink" };

        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public SPFieldCollection Fields { get; } = new SPFieldCollection();

        public object this[Guid fieldId]
        {
            get { return this[this.Fields.InternalNameOf(fieldId)]; }
            set { this[this.Fields.InternalNameOf(fieldId)] = value; }
        }

        public object this[string internalName]
        {
            get
            {
                object value;
                this.values.TryGetValue(this.Fields.Check(internalName), out value);
                return value;
            }
            set
            {
                // A Yes/No field keeps a bool: -1 or true gives true, 0 or false gives false.
                var isYesNo = Array.IndexOf(YesNoFields, this.Fields.Check(internalName)) >= 0;
                this.values[internalName] = isYesNo && value != null ? Convert.ToInt32(value) != 0 : value;
            }
        }
    }

    /// <summary>The fields of a calendar list.</summary>
    public class SPFieldCollection
    {
        /// <summary>
        /// Every item here has this same fixed set of fields, whereas in SharePoint an item has the
        /// fields of its list.
        /// </summary>
        private static readonly Dictionary<Guid, string> BuiltInFields = new Dictionary<Guid, string>
        {
            { SPBuiltInFieldId.StartDate, "EventDate" },
            { SPBuiltInFieldId.EndDate, "EndDate" },
            { SPBuiltInFieldId.fRecurrence, "fRecurrence" },
            { SPBuiltInFieldId.RecurrenceData, "RecurrenceData" },
            { SPBuiltInFieldId.EventType, "EventType" },
            { SPBuiltInFieldId.UID, "UID" },
            { SPBuiltInFieldId.TimeZone, "TimeZone" },
            { SPBuiltInFieldId.XMLTZone, "XMLTZone" },
            { SPBuiltInFieldId.Duration, "Duration" },
            { SPBuiltInFieldId.WorkspaceLink, "WorkspaceLink" },
        };

        private static readonly HashSet<string> InternalNames = new HashSet<string>(BuiltInFields.Values)
        {
            "fAllDayEvent", "Location", "Description", "Category", "Workspace"
        };

        public bool Contains(Guid id)
        {
            return BuiltInFields.ContainsKey(id);
        }

        internal string InternalNameOf(Guid id)
        {
            string internalName;
            if (!BuiltInFields.TryGetValue(id, out internalName))
                throw new ArgumentException("The list has no field with id " + id + ".");
            return internalName;
        }

        internal string Check(string internalName)
        {
            if (!InternalNames.Contains(internalName))
                throw new ArgumentException("The list has no field named " + internalName + ".");
            return internalName;
        }
    }
}
