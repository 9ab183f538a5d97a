/*
 * Bundles a Calendar with its recurrence, reminders, relations, upload arguments, linked ids and
 * body text into one object. Equality compares every public property, lists included, and the hash
 * folds the same values together. The binary writer and reader handle a subset of the properties
 * in one fixed order. Id, Version, Timestamp and IsRemoved come from the wrapped Calendar and
 * ignore assignment, so they change only when Calendar is replaced.
 */
using System;
using System.Collections.Generic;
#pragma warning disable 1591
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// Calendar的实体类(和表名Calendar字段相同)
    /// </summary>
    [BinaryClass]
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class CalendarLong :
        NotifiableObject,
        IEquatable<CalendarLong>,
        ICustomBinarySerializable,
        IObjectBase,
        IObjectBase<Guid>

    {
        #region Public Properties

        /// <summary>
        /// The base members below read Id, Version, Timestamp and IsRemoved from this Calendar and
        /// fall back to defaults when it is null.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Calendar Calendar { get; set; }

        [System.Runtime.Serialization.DataMember]
        public Recurrence Recurrence { get; set; }

        /// <summary>
        /// Created empty by the constructor; Equals compares it with IsListEqual and GetHashCode
        /// reads it with GetListHashCode.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public IList<Reminder> Reminders { get; set; }

        [System.Runtime.Serialization.DataMember]
        public IList<ItemRelation> ItemRelations { get; set; }

        [System.Runtime.Serialization.DataMember]
        public FileUploadArgs FileUploadArgs { get; set; }

        /// <summary>
        /// This id and NoteId, TaskId and PhoneId take part in equality and hashing, but
        /// WriteDataTo and SetDataFrom do not handle them, so the binary form does not carry them.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Guid OpportunityId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public Guid NoteId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public Guid TaskId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public Guid PhoneId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string TempLoc { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string BodyText { get; set; }
        #endregion Public Properties

        #region Equality

        /// <summary>
        /// Checks for the same reference first, then for null, then compares the properties one by
        /// one. Calendar, Recurrence and FileUploadArgs are compared with the == of their own
        /// types.
        /// </summary>
        public bool Equals(CalendarLong other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (other == null)
            {
                return false;
            }
            return BodyText == other.BodyText &&
                   Calendar == other.Calendar &&
                   FileUploadArgs == other.FileUploadArgs &&
                   ItemRelations.IsListEqual(other.ItemRelations) &&
                   Recurrence == other.Recurrence &&
                   Reminders.IsListEqual(other.Reminders) &&
                   TempLoc == other.TempLoc &&
                   OpportunityId == other.OpportunityId &&
                   NoteId == other.NoteId &&
                   TaskId == other.TaskId &&
                   PhoneId == other.PhoneId;
        }

        /// <summary>
        /// The exact type check makes an instance of a subclass compare unequal here, even when its
        /// properties match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != typeof(CalendarLong))
            {
                return false;
            }
            return Equals((CalendarLong)obj);
        }



        /// <summary>
        /// Starts at 0 and, for each value, multiplies the running result by 397 and XORs in that
        /// value's hash. The first step gives 0 * 397 ^ h, which is just h, and later steps spread
        /// the earlier bits before mixing.
        /// </summary>
        public override int GetHashCode()
        {
            // Unchecked lets the multiplication by 397 wrap on overflow instead of throwing in a
            // checked build.
            unchecked
            {
                var result = 0;
                result = (result * 397) ^ BodyText.GetObjectHashCode();
                result = (result * 397) ^ Calendar.GetObjectHashCode();
                result = (result * 397) ^ FileUploadArgs.GetObjectHashCode();
                result = (result * 397) ^ ItemRelations.GetListHashCode();
                result = (result * 397) ^ Recurrence.GetObjectHashCode();
                result = (result * 397) ^ Reminders.GetListHashCode();
                result = (result * 397) ^ TempLoc.GetObjectHashCode();
                result = (result * 397) ^ BodyText.GetObjectHashCode();
                result = (result * 397) ^ OpportunityId.GetHashCode();
                result = (result * 397) ^ NoteId.GetHashCode();
                result = (result * 397) ^ TaskId.GetHashCode();
                result = (result * 397) ^ PhoneId.GetHashCode();
                return result;
            }
        }

        /// <summary>
        /// A reference match covers two nulls, and exactly one null returns false before Equals is
        /// called, so Equals never receives null from here.
        /// </summary>
        public static bool operator ==(CalendarLong obj1, CalendarLong obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            
            return obj1.Equals(obj2);
        }

        public static bool operator !=(CalendarLong obj1, CalendarLong obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The right side is typed object, so this calls Equals(object), and a value of any other
        /// type fails its type check.
        /// </summary>
        public static bool operator ==(CalendarLong obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            
            return obj1.Equals(obj2);
        }

        public static bool operator !=(CalendarLong obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mirrors the overload above with the operands swapped, calling Equals(object) on the
        /// CalendarLong side.
        /// </summary>
        public static bool operator ==(object obj1, CalendarLong obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, CalendarLong obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion Equality

        #region ICustomBinarySerializable

        /// <summary>
        /// The write order here is the stream layout, and SetDataFrom must read in exactly the same
        /// order. Any field added to one method must go in the same place in the other.
        /// </summary>
        public virtual void WriteDataTo(CustomBinaryWriter writer)
        {
            writer.WriteObject(Calendar);
            writer.WriteObject(Recurrence);
            writer.Write(Reminders);
            writer.Write(ItemRelations);
            writer.WriteObject(FileUploadArgs);
            writer.Write(TempLoc);
            writer.Write(BodyText);

        }

        /// <summary>
        /// Reads back in the order WriteDataTo wrote. The casts throw if the stream holds an object
        /// of another type at that position.
        /// </summary>
        public virtual void SetDataFrom(CustomBinaryReader reader)
        {
            Calendar = (Calendar)reader.ReadObject();
            Recurrence = (Recurrence)reader.ReadObject();
            Reminders = reader.ReadList<Reminder>();
            ItemRelations = reader.ReadList<ItemRelation>();
            FileUploadArgs = (FileUploadArgs)reader.ReadObject();
            TempLoc = reader.ReadString();
            BodyText = reader.ReadString();

        }
        #endregion ICustomBinarySerializable

        #region Base

        
        /// <summary>
        /// The setter discards the value, so the id always follows Calendar.Id, and it is
        /// Guid.Empty while Calendar is null.
        /// </summary>
        Guid IObjectBase<Guid>.Id
        {
            get { return Calendar == null ? Guid.Empty : Calendar.Id; }
            set { }
        }

        /// <summary>
        /// Returns 0 when there is no Calendar, and an assigned value is dropped.
        /// </summary>
        public int Version
        {
            get { return Calendar == null ? 0 : Calendar.Version; }
            set {  }
        }


        public DateTime Timestamp
        {
            get { return Calendar == null ? DateTime.MinValue : Calendar.Timestamp; }
            set { }
        }


        /// <summary>
        /// Returns false without a Calendar, so a bare CalendarLong never counts as removed.
        /// </summary>
        public bool IsRemoved
        {
            get { return Calendar == null ? false : Calendar.IsRemoved; }
            set { }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Starting with empty lists gives Equals, GetHashCode and WriteDataTo list instances to
        /// work on for a freshly built object.
        /// </summary>
        public CalendarLong()
        {
            Reminders = new List<Reminder>();
            ItemRelations = new List<ItemRelation>();
        }
        #endregion Constructor
        
    }
}
