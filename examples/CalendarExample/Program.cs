/*
 * Walks one recurring meeting through the calendar types. It builds a Calendar with two
 * participants and a Recurrence that repeats every second week on Monday and Wednesday, then
 * prints the five occurrence dates and the index of one of them. It then writes a CalendarLong
 * holding both into a memory stream, reads that into a fresh CalendarLong, and reports the byte
 * count and whether == finds the copy equal.
 */
using System;
using System.IO;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Calendar.Example
{
    /// <summary>
    /// Builds a calendar item with a weekly rule, prints its dates, and writes it to bytes and back.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var start = new DateTime(2026, 1, 5, 9, 0, 0, DateTimeKind.Utc);
            var calendar = new Calendar
            {
                Id = Guid.NewGuid(), Subject = "Team meeting", StartTime = start, EndTime = start.AddHours(1),
                RecurrenceType = RecurrenceType.Pattern,
                Participants = new[] { new Participant("ana@example.com", "Ana", ParticipantStatus.Accepted),
                                       new Participant("ben@example.com", "Ben", ParticipantStatus.NoResponse) }
            };
            // The rule starts on Monday 5 January with Periodicity 2, so the week of 12 January is
            // skipped and the dates are 5, 7, 19 and 21 January, then 2 February.
            var recurrence = new Recurrence
            {
                Id = Guid.NewGuid(), RecurrenceFrequency = RecurrenceFrequency.Weekly, Periodicity = 2,
                DayOfWeek = DayOfWeek.Monday | DayOfWeek.Wednesday, OccurrenceCount = 5,
                StartTime = start, TimeZoneInfoId = "UTC"
            };

            for (int i = 0; i < recurrence.OccurrenceCount; i++)
                Console.WriteLine("Occurrence {0}: {1:yyyy-MM-dd dddd}", i, recurrence.GetOriginalDate(i));
            Console.WriteLine("Index of 2026-01-21: {0}", recurrence.GetRecurrenceIndex(new DateTime(2026, 1, 21)));

            var original = new CalendarLong { Calendar = calendar, Recurrence = recurrence };
            var stream = new MemoryStream();
            original.WriteDataTo(new CustomBinaryWriter(stream));
            // Rewinds the stream so that the reader starts at the first byte written.
            stream.Position = 0;
            var copy = new CalendarLong();
            copy.SetDataFrom(new CustomBinaryReader(stream));
            Console.WriteLine("Written to {0} bytes; the copy equals the original: {1}", stream.Length, copy == original);
        }
    }
}
