/*
 * Holds one entry of a Recurrence's RecurrenceExceptions list: an OriginalDate, a Deleted flag and
 * a CalendarLong value. It gives value equality over those three members and a hand-written binary
 * form. Recurrence passes the whole list to its own equality, hash and binary writing, so changes
 * to these members affect how whole series compare and serialize.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Calendar
{
    [DataContract]
    [Serializable]
    [BinaryClass]
    public class RecurrenceException : NotifiableObject, IEquatable<RecurrenceException>, ICustomBinarySerializable
    {
        #region Private Fields

        private CalendarLong m_calendarLong;
        private bool m_deleted;
        private DateTime m_originalDate;
        
        #endregion
        #region Public Properties

        [DataMember]
        public CalendarLong CalendarLong
        {
            get { return m_calendarLong; }
            set { m_calendarLong = value; }
        }

        [DataMember]
        public bool Deleted
        {
            get { return m_deleted; }
            set { m_deleted = value; }
        }

        [DataMember]
        public DateTime OriginalDate
        {
            get { return m_originalDate; }
            set { m_originalDate = value; }
        }
        #endregion

        #region IEquatable Members

        /// <summary>
        /// Equal only when CalendarLong, Deleted and OriginalDate all match.
        /// </summary>
        public bool Equals(RecurrenceException other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if ((object)other == null)
            {
                return false;
            }

            // CalendarLong goes through its null-safe == operator, as a deleted occurrence has none.
            return CalendarLong == other.CalendarLong &&
                   Deleted.EqualTo(other.Deleted) &&
                   OriginalDate.EqualTo(other.OriginalDate);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            // Needs the exact runtime type, so a derived instance never equals a base
            // RecurrenceException.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            RecurrenceException other = (RecurrenceException)obj;
            return Equals(other);
        }

        public override int GetHashCode()
        {
            // Hashes only Deleted and OriginalDate, a subset of what Equals compares, so equal
            // objects still hash alike; two entries differing only in CalendarLong share a hash
            // but compare unequal.
            int hashCode = Deleted.GetObjectHashCode();
            hashCode = OriginalDate.GetObjectHashCode(hashCode);
            return hashCode;
        }

        /// <summary>
        /// Same reference or two nulls is true, one null is false, otherwise Equals decides; the
        /// object-typed overloads below route through Equals(object) and its type check.
        /// </summary>
        public static bool operator ==(RecurrenceException obj1, RecurrenceException obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(RecurrenceException obj1, RecurrenceException obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(RecurrenceException obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(RecurrenceException obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, RecurrenceException obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, RecurrenceException obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion
        #region ICustomBinarySerializable Members

        /// <summary>
        /// The order CalendarLong, Deleted, OriginalDate is the wire format and must match
        /// SetDataFrom; CalendarLong goes through WriteObject rather than a typed Write.
        /// </summary>
        public void WriteDataTo(CustomBinaryWriter writer)
        {
            writer.WriteObject(CalendarLong);
            writer.Write(Deleted);
            writer.Write(OriginalDate);
        }

        public void SetDataFrom(CustomBinaryReader reader)
        {
            // The cast throws InvalidCastException if the stored object is not a CalendarLong.
            CalendarLong = (CalendarLong)reader.ReadObject();
            Deleted = reader.ReadBoolean();
            OriginalDate = reader.ReadDateTime();
        }
        #endregion
    }
}
