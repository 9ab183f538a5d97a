/*
 * Checks value equality of the calendar types. Two Calendars built alike must compare equal
 * through ==, Equals and the object overloads, and must hash alike. Recurrences compare their
 * exception lists item by item, Participants read back as equal arrays, and a Calendar built from
 * a CalendarUser matches it. Each helper builds new instances, so a passing comparison rests on
 * values and not on references.
 */
using System;
using Xunit;

namespace PELDEBEX.ServerCluster.Calendar.Tests
{
    public class EqualityTests
    {
        /// <summary>
        /// Every Calendar that NewCalendar builds shares this Id, so two of them can be equal and
        /// hash alike.
        /// </summary>
        private static readonly Guid CalendarId = Guid.NewGuid();

        /// <summary>
        /// Returns new Participant objects on each call, so the tests compare participants by
        /// value.
        /// </summary>
        private static Participant[] TwoParticipants()
        {
            return new[] { new Participant("a@example.com", "A", ParticipantStatus.Accepted),
                           new Participant("b@example.com", "B", ParticipantStatus.Decline) };
        }

        private static Calendar NewCalendar()
        {
            return new Calendar
            {
                Id = CalendarId, Subject = "Review", StartTime = new DateTime(2026, 1, 5, 9, 0, 0),
                Participants = TwoParticipants()
            };
        }

        [Fact]
        public void CalendarsBuiltAlikeAreEqualAndHashAlike()
        {
            Calendar first = NewCalendar(), second = NewCalendar();

            Assert.True(first == second);
            Assert.True(first.Equals(second));
            Assert.True(first.Equals((object)second));
            // With an object operand, this passes only if Calendar declares an == operator that
            // takes object; the built-in reference comparison would give false.
            Assert.True(first == (object)second);
            Assert.Equal(first.GetHashCode(), second.GetHashCode());
            Assert.Equal(first.GetHashCode(), first.GetHashCode());

            // Changing one field after the hash checks must break equality through both != and
            // Equals(object).
            second.Location = "Room 1";
            Assert.True(first != second);
            Assert.False(first.Equals((object)second));
        }

        [Fact]
        public void RecurrencesWithEqualExceptionsAreEqual()
        {
            Recurrence first = new Recurrence(), second = new Recurrence();
            first.RecurrenceExceptions.Add(new RecurrenceException { CalendarLong = new CalendarLong(), OriginalDate = new DateTime(2026, 1, 12) });
            second.RecurrenceExceptions.Add(new RecurrenceException { CalendarLong = new CalendarLong(), OriginalDate = new DateTime(2026, 1, 12) });

            Assert.True(first == second);
            Assert.Equal(first.GetHashCode(), second.GetHashCode());

            // Marking one exception deleted makes the two rules unequal, so the Deleted flag takes
            // part in the comparison.
            second.RecurrenceExceptions[0].Deleted = true;
            Assert.True(first != second);
        }

        [Fact]
        public void ParticipantsAreKeptAsXml()
        {
            var index = new CalendarIndex { Participants = TwoParticipants() };

            Assert.Equal(TwoParticipants(), NewCalendar().Participants);
            Assert.Equal(TwoParticipants(), index.Participants);
            // A new Calendar or CalendarIndex, and one given null, reads back an empty array
            // rather than null.
            Assert.Empty(new Calendar().Participants);
            Assert.Empty(new Calendar { Participants = null }.Participants);
            Assert.Empty(new CalendarIndex().Participants);
            Assert.Empty(new CalendarIndex { Participants = null }.Participants);
        }

        [Fact]
        public void CalendarFromCalendarUserCopiesItsStoredFields()
        {
            var user = new CalendarUser
            {
                Id = Guid.NewGuid(), Version = 4, Timestamp = new DateTime(2026, 1, 1), IsRemoved = true,
                OwnerId = Guid.NewGuid(), IsPrivate = true, OutlookUID = "uid-1", IsPELDEBEXMeeting = true,
                CreatedBy = Guid.NewGuid(), ModifiedBy = Guid.NewGuid(), CalendarType = CalendarType.Meeting,
                Subject = "Review", Location = "Room 1", BodyBinaryFileId = Guid.NewGuid(),
                CreatedOn = new DateTime(2025, 12, 1), StartTime = new DateTime(2026, 1, 5, 9, 0, 0),
                EndTime = new DateTime(2026, 1, 5, 10, 0, 0), AllDay = true, RecurrenceType = RecurrenceType.Pattern,
                RecurrenceId = Guid.NewGuid(), MeetingStatus = MeetingStatus.Meeting, CommentId = Guid.NewGuid(),
                VisualLabelId = Guid.NewGuid(), VisualStatusId = 2, UID = "ical-1", Organizer = "a@example.com",
                OrganizerName = "A", Participants = TwoParticipants(), OriginalDate = new DateTime(2026, 1, 5),
                ModifiedOn = new DateTime(2026, 1, 2), ItemNewId = Guid.NewGuid()
            };

            var calendar = new Calendar(user);

            // The copy must equal the user viewed as a Calendar. Version, Timestamp, IsRemoved and
            // ModifiedOn are then asserted one by one, so a copy that drops them fails even where
            // Equals does not compare them.
            Assert.True(calendar.Equals((Calendar)user));
            Assert.Equal(4, calendar.Version);
            Assert.Equal(user.Timestamp, calendar.Timestamp);
            Assert.True(calendar.IsRemoved);
            Assert.Equal(user.ModifiedOn, calendar.ModifiedOn);
        }
    }
}
