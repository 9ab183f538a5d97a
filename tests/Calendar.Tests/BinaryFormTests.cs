/*
 * Checks the binary form end to end by writing with CustomBinaryWriter into a memory stream
 * through the Write helper and reading it back with CustomBinaryReader. One test round-trips a
 * full CalendarLong whose Calendar is a CalendarUser, one checks that null members come back null,
 * and one checks that ReadObject refuses a type lacking its own BinaryClass mark.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PELDEBEX.ServerCluster.Object;
using Xunit;

namespace PELDEBEX.ServerCluster.Calendar.Tests
{
    public class BinaryFormTests
    {
        /// <summary>
        /// Runs the given write step on a fresh stream and returns the stream rewound for a reader.
        /// The writer is flushed but not disposed, because disposing a BinaryWriter closes its
        /// stream.
        /// </summary>
        private static MemoryStream Write(Action<CustomBinaryWriter> write)
        {
            var stream = new MemoryStream();
            var writer = new CustomBinaryWriter(stream);
            write(writer);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        [Fact]
        public void CalendarLongRoundTrips()
        {
            // A CalendarUser in the Calendar slot, with a null Location and a Local timestamp,
            // checks that the subtype, a null string and a DateTimeKind all survive the trip.
            var user = new CalendarUser
            {
                Id = Guid.NewGuid(), Version = 3, Subject = "Review", Location = null,
                StartTime = new DateTime(2026, 1, 5, 9, 0, 0, DateTimeKind.Utc),
                Participants = new[] { new Participant("a@example.com", "A", ParticipantStatus.Accepted),
                                       new Participant("b@example.com", "B", ParticipantStatus.Tentative) },
                ItemNewId = Guid.NewGuid(), ItemNewVersion = 7, ItemNewIsRead = true,
                ItemNewTimestamp = new DateTime(2026, 1, 2, 0, 0, 0, DateTimeKind.Local)
            };
            var recurrence = new Recurrence
            {
                Id = Guid.NewGuid(), RecurrenceFrequency = RecurrenceFrequency.Weekly, Periodicity = 1,
                DayOfWeek = DayOfWeek.Monday, OccurrenceCount = 4, DayOfMonth = 5, MonthOfYear = 1,
                StartTime = new DateTime(2026, 1, 5, 9, 0, 0, DateTimeKind.Utc), TimeZoneInfoId = "UTC"
            };
            // There are two exceptions: one carries a nested CalendarLong and the other is only
            // marked deleted, so both shapes are written and read.
            recurrence.RecurrenceExceptions.Add(new RecurrenceException
            {
                CalendarLong = new CalendarLong { Calendar = new Calendar { Subject = "Moved" }, BodyText = "moved" },
                OriginalDate = new DateTime(2026, 1, 12)
            });
            recurrence.RecurrenceExceptions.Add(new RecurrenceException { Deleted = true, OriginalDate = new DateTime(2026, 1, 19) });
            var original = new CalendarLong { Calendar = user, Recurrence = recurrence, TempLoc = "tmp", BodyText = "body" };
            original.Reminders.Add(new Reminder { Id = Guid.NewGuid(), CalendarId = user.Id, TimeBeforeStart = 15 });

            var stream = Write(original.WriteDataTo);
            var copy = new CalendarLong();
            copy.SetDataFrom(new CustomBinaryReader(stream));

            Assert.True(copy == original);
            var copiedUser = Assert.IsType<CalendarUser>(copy.Calendar);
            Assert.Equal(user.ItemNewId, copiedUser.ItemNewId);
            Assert.Equal(7, copiedUser.ItemNewVersion);
            Assert.True(copiedUser.ItemNewIsRead);
            Assert.Equal(user.ItemNewTimestamp, copiedUser.ItemNewTimestamp);
            Assert.Equal(DateTimeKind.Utc, copy.Recurrence.StartTime.Kind);
            Assert.Equal("UTC", copy.Recurrence.TimeZoneInfoId);
            // The reader stops exactly where the writer stopped, so reading consumed every byte
            // and left none over.
            Assert.Equal(stream.Length, stream.Position);
        }

        [Fact]
        public void NullsReadBackNull()
        {
            var original = new CalendarLong { Calendar = new Calendar(), Reminders = null };

            var copy = new CalendarLong();
            copy.SetDataFrom(new CustomBinaryReader(Write(original.WriteDataTo)));

            Assert.Null(copy.Recurrence);
            Assert.Null(copy.FileUploadArgs);
            Assert.Null(copy.Reminders);
            Assert.Null(copy.Calendar.Subject);
            // ItemRelations reads back empty rather than null, unlike Reminders.
            Assert.Empty(copy.ItemRelations);
            Assert.True(copy == original);
        }

        [Fact]
        public void ReadObjectRefusesATypeWithoutItsOwnBinaryClass()
        {
            // The write succeeds, so CalendarReminder casts to ICustomBinarySerializable. The
            // reader's refusal therefore comes from its BinaryClass check, which ignores inherited
            // marks.
            var stream = Write(writer => writer.WriteObject(new CalendarReminder()));

            Assert.Throws<InvalidDataException>(() => new CustomBinaryReader(stream).ReadObject());
        }
    }
}
