/*
 * Checks two contracts of the calendar types. CalendarCategory must raise PropertyChanged once for
 * each property whose value actually changes. A CalendarClientRecord carrying a Calendar and an
 * Entity list must survive a DataContractSerializer round trip through a memory stream.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using Xunit;

namespace PELDEBEX.ServerCluster.Calendar.Tests
{
    public class NotificationAndContractTests
    {
        [Fact]
        public void CategoryTellsOfEachChangedProperty()
        {
            var category = new CalendarCategory();
            var changed = new List<string>();
            category.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            category.Name = "Work";
            category.IconIndex = 3;
            category.BackgroundColour = Color.FromArgb(128, 10, 20, 30);
            // Setting the same three values again must raise nothing, so the list holds each name
            // once, in the order the properties were set.
            category.Name = "Work";
            category.IconIndex = 3;
            category.BackgroundColour = Color.FromArgb(128, 10, 20, 30);

            Assert.Equal(new[] { "Name", "IconIndex", "BackgroundColour" }, changed);
            // Compares ARGB integers rather than Color values, because Color equality also weighs
            // the name and known-colour state. Alpha 128 checks that the alpha channel is kept.
            Assert.Equal(Color.FromArgb(128, 10, 20, 30).ToArgb(), category.BackgroundColour.ToArgb());
        }

        [Fact]
        public void ClientRecordGoesThroughDataContractSerializer()
        {
            var calendar = new Calendar
            {
                Id = Guid.NewGuid(), Subject = "Review",
                Participants = new[] { new Participant("a@example.com", "A", ParticipantStatus.Accepted),
                                       new Participant("b@example.com", "B", ParticipantStatus.NoResponse) }
            };
            var record = new CalendarClientRecord(CalendarMessageType.Update, Guid.NewGuid(), calendar, new List<Entity> { new Entity() });
            var serializer = new DataContractSerializer(typeof(CalendarClientRecord));
            var stream = new MemoryStream();

            serializer.WriteObject(stream, record);
            stream.Position = 0;
            var copy = (CalendarClientRecord)serializer.ReadObject(stream);

            Assert.Equal(CalendarMessageType.Update, copy.MessageType);
            Assert.Equal(record.OwnerUserId, copy.OwnerUserId);
            Assert.True(copy.Calendar == calendar);
            // Entity has no data members, so only the count can be checked.
            Assert.Single(copy.Entities);
        }
    }
}
