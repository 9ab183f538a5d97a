/*
 * Holds one calendar appointment's sync identity, filled from a GoogleCalendarHeader, and gives
 * the base sync header extra match keys built from its appointment id, subject and start time.
 */
using System;
using System.Collections.Generic;


using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.ServerCluster.Calendar
{
	[ItemAttribute]
	[Serializable]
	public class GoogleCalendarHeaderLong : InfoFloGoogleSyncHeader
	{
		public GoogleCalendarHeaderLong() { }

		/// <summary>
		/// CalendarId becomes Id, while GlobalAppointmentId, Subject and StartDate stay unset.
		/// </summary>
		public GoogleCalendarHeaderLong(GoogleCalendarHeader calendarHeader)
			: base()
		{
			GoogleCalendarId = calendarHeader.GoogleCalendarId;
			GoogleId = calendarHeader.GoogleId;
			EmailAddress = calendarHeader.EmailAddress;
			UserId = calendarHeader.UserId;
			Id = calendarHeader.CalendarId;
			LastSync = calendarHeader.LastSync;
			LastSyncExternal = calendarHeader.LastSyncExternal;
			IsDeleted = calendarHeader.IsDeleted;
		}

		[Field("CVemailAddress", IsPrimary = true)]
		public string EmailAddress { get; set; }

		public Guid UserId { get; set; }

		[Field("CVglobalUID")]
		public string GlobalAppointmentId { get; set; }

		[Field("CVgoogleCalendarId")]
		public string GoogleCalendarId { get; set; }

		[Field("CVsubject")]
		public string Subject { get; set; }

		[Field("CVstartTime")]
		DateTime m_startTime;
		public DateTime StartDate { get { return m_startTime; } set { m_startTime = value; } }

		protected override IList<string> GetAdditionalKeys()
		{
			var returnValue = new List<string>();
			// Returns an empty list when both id and subject are empty; a whitespace-only subject
			// still yields a key made of just the tick count.
			if (!string.IsNullOrEmpty(GlobalAppointmentId)) returnValue.Add(GlobalAppointmentId.Trim());
			// Example: subject " Standup " with start ticks T gives "Standup" followed directly by
			// T's digits, with no separator.
			if (!string.IsNullOrEmpty(Subject)) returnValue.Add($"{Subject.Trim()}{StartDate.Ticks}");
			return returnValue;
		}

		public new GoogleCalendarHeaderLong Clone()
		{
			// Casting through object compiles whatever Clone's base return type is; a clone of
			// another runtime type throws InvalidCastException.
			return (GoogleCalendarHeaderLong)(object)base.Clone();
		}
	}
}
