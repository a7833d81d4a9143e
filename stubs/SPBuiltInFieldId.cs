// Stand-in for SharePoint's server object model: the built-in field ids DrateNor.SPCalendar uses.
// The ids are this stand-in's own; a field is reached by them or by its internal name (SPFieldCollection).
using System;

namespace Microsoft.SharePoint
{
    public static class SPBuiltInFieldId
    {
        public static readonly Guid StartDate = new Guid("01bb669d-e3ca-448d-89b3-7738c64d2f6b");
        public static readonly Guid EndDate = new Guid("3bc02c83-e052-4174-acdf-2fc3e0ab89a6");
        public static readonly Guid fRecurrence = new Guid("bb5612d8-a324-40db-8ef3-889f43905a37");
        public static readonly Guid RecurrenceData = new Guid("3fd37d9d-41f7-4218-9602-7c1f980fcd85");
        public static readonly Guid EventType = new Guid("4832ef30-1427-4bc7-8cc2-e6b4b8a3e4a5");
        public static readonly Guid UID = new Guid("1eaba4db-8416-4d7a-9dea-8a731c50373e");
        public static readonly Guid TimeZone = new Guid("02411431-bc5c-4779-8b72-7e51d17eb653");
        public static readonly Guid XMLTZone = new Guid("66a23c7d-594a-43f1-85b6-9889f454bf0e");
        public static readonly Guid Duration = new Guid("ea1aeef9-5002-4d7c-bab2-faae5021097c");
        public static readonly Guid WorkspaceLink = new Guid("b181b998-f961-481d-8a36-215b61724790");
    }
}
