/*
 * Holds one Google calendar header record: its Google identifiers, the owner's email address and
 * user id, the calendar id, two sync times and a deleted flag, each mapped to a stored field by a
 * Field attribute. SetCalendarHeader fills all eight of these from a GoogleCalendarHeaderLong, so
 * this record can be built from that longer form.
 */
using System;
using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// The class Google Calendar Header.
    /// </summary>
    [PELDEBEX.ServerCluster.Common.Item("GoogleCalendarHeader")]
    [Serializable]
    public class GoogleCalendarHeader : ObjectBase<GoogleCalendarHeader>
    {
        [Field("CVgoogleCalendarId")]
        public string GoogleCalendarId { get; set; }

        [Field("CVgoogleId")]
        public string GoogleId { get; set; }

        /// <summary>
        /// EmailAddress, UserId and CalendarId are all flagged IsPrimary, so the three together
        /// form the record's key.
        /// </summary>
        [Field("CVemailAddress", IsPrimary = true)]
        public string EmailAddress { get; set; }

        [Field("CVuserId", IsPrimary = true)]
        public Guid UserId { get; set; }

        [Field("CVcalendarId", IsPrimary = true)]
        public Guid CalendarId { get; set; }

        [Field("CVlastSync")]
        public DateTime LastSync { get; set; }

        [Field("CVlastSyncExternal")]
        public DateTime LastSyncExternal { get; set; }

        [Field("CVisDeleted")]
        public bool IsDeleted { get; set; }

        public void SetCalendarHeader(GoogleCalendarHeaderLong calendarHeaderLong)
        {
            GoogleCalendarId = calendarHeaderLong.GoogleCalendarId;
            GoogleId = calendarHeaderLong.GoogleId;
            EmailAddress = calendarHeaderLong.EmailAddress;
            UserId = calendarHeaderLong.UserId;
            // CalendarId is taken from the source's Id property, not from a property of the same
            // name; a null argument throws on the first read.
            CalendarId = calendarHeaderLong.Id;
            LastSync = calendarHeaderLong.LastSync;
            LastSyncExternal = calendarHeaderLong.LastSyncExternal;
            IsDeleted = calendarHeaderLong.IsDeleted;
        }
    }
}
