/*
 * Holds fixed string names for calendar data, grouped by nested static classes: four top-level
 * table names, then one class of field names per record kind. Every value is a const, so the
 * compiler copies it into each caller's assembly, and callers built against an older value keep it
 * until they are recompiled. Several names repeat across classes with identical text, so a lookup
 * by string alone cannot tell which group it came from.
 */
namespace PELDEBEX.ServerCluster.Calendar
{
    public static class Constants
    {
        /// <summary>
        /// The four table names stand at the top level, outside any nested class, while their field
        /// names live in the nested classes below.
        /// </summary>
        public const string CalendarTable = "Calendar";
        public const string RecurrenceTable = "Recurrence";
        public const string ReminderTable = "Reminder";
        public const string CalendarCategoriesTable = "CalendarCategory";

        /// <summary>
        /// Field names for a calendar item; most values equal their member names, though UID
        /// differs in casing.
        /// </summary>
        public static class CalendarConstants
        {
            public const string CalendarType = "CalendarType";
            public const string Subject = "Subject";
            public const string Location = "Location";
            public const string BodyBinaryFileId = "BodyBinaryFileId";
            public const string CreatedOn = "CreatedOn";
            public const string ModifiedOn = "ModifiedOn";
            public const string StartTime = "StartTime";
            public const string EndTime = "EndTime";
            public const string AllDay = "AllDay";
            public const string RecurrenceType = "RecurrenceType";
            public const string RecurrenceId = "RecurrenceId";
            public const string MeetingStatus = "MeetingStatus";
            public const string CommentId = "CommentId";
            public const string VisualLabelId = "VisualLabelId";
            public const string VisualStatusId = "VisualStatusId";
            /// <summary>
            /// The value is "Uid", not "UID", so any comparison that respects case must use this
            /// constant rather than retyping the member name.
            /// </summary>
            public const string UID = "Uid";
            public const string Organizer = "Organizer";
            public const string Participants = "Participants";
            public const string OriginalDate = "OriginalDate";
            public const string IsPELDEBEXMeeting = "IsPELDEBEXMeeting";
            public const string OutlookUID = "OutlookUID";
            public const string IndexUpdate = "IndexUpdate";
            public const string IsPrivate = "IsPrivate";
            public const string CreatedBy = "CreatedBy";
            public const string ModifiedBy = "ModifiedBy";
            public const string OwnerId = "OwnerId";
        }

        public static class CalendarCategoryConstants
        {
            public const string Name = "Name";
            public const string IconIndex = "IconIndex";
            public const string BackgroundColour = "BackgroundColour";
        }

        /// <summary>
        /// Path and depot-id pairs for comments and binary files; each path has a matching depot id
        /// here.
        /// </summary>
        public static class CalendarIndexConstants
        {
            public const string CommentPath = "CommentPath";
            public const string CommentDepotId = "CommentDepotId";
            public const string BinaryFileDepotId = "BinaryFileDepotId";
            public const string BinaryFilePath = "BinaryFilePath";
        }

        public static class CalendarReminderConstants
        {
            /// <summary>
            /// Same text as the StartTime entries in CalendarConstants and RecurrenceConstants, so
            /// all three produce the same key.
            /// </summary>
            public const string StartTime = "StartTime";
        }

        public static class RecurrenceConstants
        {
            /// <summary>
            /// Holds the pattern settings: frequency, range, periodicity and count, plus day, week
            /// and month selectors for day-, week- and month-based rules.
            /// </summary>
            public const string RecurrenceFrequency = "RecurrenceFrequency";
            public const string Range = "Range";
            public const string Periodicity = "Periodicity";
            public const string OccurrenceCount = "OccurrenceCount";
            public const string StartTime = "StartTime";
            public const string EndTime = "EndTime";
            public const string TimeZoneInfoId = "TimeZoneInfoId";
            /// <summary>
            /// Repeats the AllDay text used in CalendarConstants.
            /// </summary>
            public const string AllDay = "AllDay";
            public const string DayOfWeek = "DayOfWeek";
            public const string DayOfMonth = "DayOfMonth";
            public const string WeekOfMonth = "WeekOfMonth";
            public const string MonthOfYear = "MonthOfYear";
        }

        public static class ReminderConstants
        {
            public const string CalendarId = "CalendarId";
            public const string ReminderType = "ReminderType";
            public const string TimeBeforeStart = "TimeBeforeStart";
        }

        /// <summary>
        /// Every name here carries the ItemNew prefix, which keeps these keys apart from the
        /// identically worded calendar fields.
        /// </summary>
        public static class CalendarUserConstants
        {
            public const string ItemNewDirection = "ItemNewDirection";
            public const string ItemNewIsKnown = "ItemNewIsKnown";
            public const string ItemNewIsRead = "ItemNewIsRead";
            public const string ItemNewTimestamp = "ItemNewTimestamp";
            public const string ItemNewId = "ItemNewId";
            public const string ItemNewVersion = "ItemNewVersion";
            public const string ItemNewIsRemoved = "ItemNewIsRemoved";
        }
    }
}
