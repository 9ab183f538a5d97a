using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Data.SqlTypes;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// A class represent for the reminder info
    /// </summary>
    [Serializable]
    [Item("Reminder", true)]
    [DataContract, BinaryClass]
    public class Reminder : ObjectBase, IEquatable<Reminder>, ICustomBinarySerializable
    {
        private Guid m_calendarId;
        private ReminderType m_reminderType;
        private int m_timeBeforeStart;

        /// <summary>
        /// Current reminder calendar id
        /// </summary>
        [DataMember]
        [Field("CalendarId")]
        public Guid CalendarId {
            get { return m_calendarId; }
            set { m_calendarId = value; }
        }

        /// <summary>
        /// Current reminder type
        /// </summary>
        [Field("ReminderType", Type = typeof(ReminderType))]
        [DataMember]
        public ReminderType ReminderType
        {
            get { return m_reminderType; }
            set { m_reminderType = value; }
        }

        /// <summary>
        /// The reminder before event happen
        /// </summary>
        [Field("TimeBeforeStart")]
        [DataMember]
        public int TimeBeforeStart {
            get { return m_timeBeforeStart; }
            set { m_timeBeforeStart = value; }
        }

        /// <summary>
        /// Write data to BinaryWriter
        /// </summary>
        /// <param name="writer"></param>
        public void WriteDataTo(CustomBinaryWriter writer)
        {
            // Write member data in ObjectBase
            writer.Write(Id);
            // Base fields go first, then Reminder's own, and SetDataFrom reads them back in
            // exactly this order; reordering or inserting a field breaks every stream already
            // written.
            writer.Write(Version);
            writer.Write(Timestamp);
            writer.Write(IsRemoved);

            // Write member data in Reminder
            writer.Write(CalendarId);
            // The type is written as one byte, so ReminderType values must fit in 0 to 255 to
            // survive a round trip.
            writer.Write((byte)ReminderType);
            writer.Write(TimeBeforeStart);

        }

        /// <summary>
        /// Set data from BinaryReader
        /// </summary>
        /// <param name="reader"></param>
        public void SetDataFrom(CustomBinaryReader reader)
        {
            // Read member data in ObjectBase
            Id = reader.ReadGuid();
            Version = reader.ReadInt32();
            Timestamp = reader.ReadDateTime();
            IsRemoved = reader.ReadBoolean();

            // Read member data in Reminder
            CalendarId = reader.ReadGuid();
            // The byte is cast back without a range check, so an unknown value becomes an
            // undefined ReminderType and does not throw.
            ReminderType = (ReminderType)reader.ReadByte();
            TimeBeforeStart = reader.ReadInt32();
        }

        #region override Object Equals
        /// <summary>
        /// Override the default Equals function to check the object contents for equality.
        /// So that will use the actual value for the equal operation on IDictionary as key,
        /// instead of the reference.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            // An exact type match is required, so a subclass instance never equals a plain
            // Reminder even with the same field values.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            var other = (Reminder)obj;
            // This goes to the typed Equals(Reminder) overload, which compares Id, CalendarId,
            // ReminderType and TimeBeforeStart.
            return Equals(other);
        }
        #endregion

        #region Operator ==
        /// <summary>
        /// Override the default Equals to check the object contents for equality,
        /// instead of the reference. Then client code doesn't need to override 
        /// its Equals function. Normally not recommend to override Equals function,
        /// but if its value defined the object identity, then we need to override it.
        /// </summary>
        /// <param name="obj1">The object1 be compared</param>
        /// <param name="obj2">The object2 be compared</param>
        /// <returns>Return true if the 2 objects are equal</returns>
        public static bool operator ==(Reminder obj1, Reminder obj2)
        {
            #region check they are the same point or null
            // If both are null, or the same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }
            #endregion
            // The null checks above must stay on object casts or ReferenceEquals; a plain == here
            // would call this operator again and never return.
            return obj1.Equals(obj2);
        }


        /// <summary>
        /// Operator != Not Equals
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator !=(Reminder obj1, Reminder obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// equal to operator with object to make sure object.Equals(de, object) set method is called instead of object level.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator ==(Reminder obj1, object obj2)
        {
            #region check they are the same point or null
            // If both are null, or the same instance, return true.
            if (ReferenceEquals(obj1, obj2))
                return true;


            // If one is null, but not both, return false.
            if ((object)obj1 == null || obj2 == null)
                return false;
            #endregion
            // A non-Reminder obj2 reaches Equals(object), whose type check returns false.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// != operator with object
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator !=(Reminder obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// == operator with object
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator ==(object obj1, Reminder obj2)
        {
            #region check they are the same point or null
            // If both are null, or the same instance, return true.
            if (ReferenceEquals(obj1, obj2))
                return true;

            // If one is null, but not both, return false.
            if (obj1 == null || (object)obj2 == null)
                return false;

            #endregion
            // The comparison is made from the Reminder side, so a right-hand Reminder gets the
            // same value equality as a left-hand one.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// != operator with object
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator !=(object obj1, Reminder obj2)
        {
            return !(obj1 == obj2);
        }



        #endregion

        #region Override the System.Object.GetHashCode function
        /// <summary>
        /// Override the default GetHashCode function. Then client code doesn't
        /// need to override its GetHashCode function. Normally not recommend to
        /// override GetHashCode function, but if its value defined the object identity,
        /// then we need to override it.
        /// </summary>
        /// <returns>current instance's Hash Code</returns>
        public override int GetHashCode()
        {
            // The hash uses the same four fields as Equals(Reminder), so equal reminders hash
            // alike; Version, Timestamp and IsRemoved are left out of both.
            var result = Id.GetObjectHashCode();
            result = CalendarId.GetObjectHashCode(result);
            result = ReminderType.GetObjectHashCode(result);
            result = TimeBeforeStart.GetObjectHashCode(result);
            return result;
        }

        #endregion

        #region IEquatable<Reminder> Members

        /// <summary>
        /// Determines whether the other specified Reminder is equal to the current Reminder.
        /// </summary>
        /// <param name="other">The other Reminder to compare with</param>
        /// <returns>true if the other specified Reminder is equal to the current Reminder; otherwise false.</returns>
        public bool Equals(Reminder other)
        {
            if (ReferenceEquals(other, this))
                return true;

            // This resolves to operator ==(Reminder, Reminder), which returns early when either
            // side is null and so does not loop back here.
            if (other == null)
                return false;

            // Version, Timestamp and IsRemoved are not compared, so two versions of the same
            // reminder count as equal.
            return Id.EqualTo(other.Id) && CalendarId.EqualTo(other.CalendarId) && ReminderType.EqualTo(other.ReminderType)
                && TimeBeforeStart.EqualTo(other.TimeBeforeStart);
        }
        #endregion

    }
}
