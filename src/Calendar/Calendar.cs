/*
 * Defines a server-side calendar item as a flat set of fields, plus a request record that carries
 * one such item with a message type, an owner id and an entity list. Most Calendar fields are
 * plain property-backed values, but participants are held as one XML string that is converted on
 * every get and set. A Calendar compares by value through Equals, the equality operators and
 * GetHashCode. It writes and reads itself in one fixed field order through a custom binary writer
 * and reader, so those two methods must change together. CalendarClientRecord holds a Calendar by
 * reference and adds no logic of its own.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.Serialization;

using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// Calendar information on the server side for managing calendar events.
    /// </summary>
    [DataContract]
    [Serializable]
    [Item("Calendar")]
    [BinaryClass]
    public class Calendar : ObjectBase,
                            IEquatable<Calendar>,
                            IIndexItem,
                            ICustomBinarySerializable,
                            IOwnerItem,
                            IOwnerBase
    {
        /// <summary>
        /// Starts as Guid.Empty and stays so until a setter, the CalendarUser constructor or
        /// SetDataFrom fills it.
        /// </summary>
        private System.Guid m_ownerId = System.Guid.Empty;

        #region Properties

        /// <summary>
        /// The Id of the owner of the item.
        /// </summary>
        [DataMember][Field("OwnerId")]
        public System.Guid OwnerId
        {
            get { return m_ownerId; }
            set { m_ownerId = value; }
        }

        private bool m_isPrivate;

        [DataMember][Field("IsPrivate")]
        public bool IsPrivate
        {
            get { return m_isPrivate; }
            set { m_isPrivate = value; }
        }

        private string m_outlookUid;

        /// <summary>
        /// The UID used within Outlook to communicate definitively which Calendar item/meeting it refers to,
        /// especially when used in combination with OriginalDate
        /// </summary>
        [Field("OutlookUID")]
        [DataMember]
        public string OutlookUID
        {
            get { return m_outlookUid; }
            set { m_outlookUid = value; }
        }

        private bool m_isPELDEBEXMeeting;

        /// <summary>
        /// Is this a PELDEBEX Meeting event.
        /// </summary>
        [Field("IsPELDEBEXMeeting")]
        [DataMember]
        public bool IsPELDEBEXMeeting
        {
            get { return m_isPELDEBEXMeeting; }
            set { m_isPELDEBEXMeeting = value; }
        }

        private System.Guid m_createdById = System.Guid.Empty;

        /// <summary>
        /// The User Id of the User who created the Item. 
        /// This does not change when the item would be modified.
        /// </summary>
        [Field("CreatedBy")]
        [DataMember]
        public System.Guid CreatedBy
        {
            get { return m_createdById; }
            set { m_createdById = value; }
        }

        private System.Guid m_modifiedById = System.Guid.Empty;

        /// <summary>
        /// The User Id of the User who last modified the item.
        /// This changes each time the item is modified.
        /// </summary>
        [DataMember][Field("ModifiedBy")]
        public System.Guid ModifiedBy
        {
            get { return m_modifiedById; }
            set { m_modifiedById = value; }
        }

        private CalendarType m_calendarType = CalendarType.Appointment;

        /// <summary>
        /// The type of this calendar item, which could be an 'Appointment' or an 'Event'.
        /// </summary>
        [DataMember]
        [Field("CalendarType", Type = typeof(CalendarType))]
        public CalendarType CalendarType
        {
            get { return m_calendarType; }
            set { m_calendarType = value; }
        }

        private string m_subject;

        /// <summary>
        /// The subject of the calendar item.
        /// </summary>
        [Field("Subject")]
        [DataMember]
        public string Subject
        {
            get { return m_subject; }
            set { m_subject = value; }
        }


        private string m_location;

        /// <summary>
        /// The location of the calendar item.
        /// </summary>
        [Field("Location")]
        [DataMember]
        public string Location
        {
            get { return m_location; }
            set { m_location = value; }
        }


        private System.Guid m_bodyBinaryFileId = System.Guid.Empty;

        /// <summary>
        /// GUID pointer to file containing the calendar body content text in BinaryFileData table
        /// </summary>
        [DataMember]
        [Field("BodyBinaryFileId")]
        public System.Guid BodyBinaryFileId
        {
            get { return m_bodyBinaryFileId; }
            set { m_bodyBinaryFileId = value; }
        }

        private DateTime m_createdOn;

        /// <summary>
        /// The date and time of the calendar item creation.
        /// </summary>
        [Field("CreatedOn")]
        [DataMember]
        public DateTime CreatedOn
        {
            get { return m_createdOn; }
            set { m_createdOn = value; }
        }

        private DateTime m_startTime;

        /// <summary>
        /// The start time of this calendar item.
        /// </summary>
        [DataMember]
        [Field("StartTime")]
        public DateTime StartTime
        {
            get { return m_startTime; }
            set { m_startTime = value; }
        }

        private DateTime m_endTime;

        /// <summary>
        /// The end time of this calendar item.
        /// </summary>
        [DataMember]
        [Field("EndTime")]
        public DateTime EndTime
        {
            get { return m_endTime; }
            set { m_endTime = value; }
        }

        private bool m_allDay;

        /// <summary>
        /// Flags whether this calendar item runs during all day.
        /// </summary>
        [Field("AllDay")]
        [DataMember]
        public bool AllDay
        {
            get { return m_allDay; }
            set { m_allDay = value; }
        }

        private RecurrenceType m_recurrenceType = RecurrenceType.Normal;

        /// <summary>
        /// This calendar item's recurring behaviour type
        /// </summary>
        [DataMember]
        [Field("RecurrenceType", Type = typeof(RecurrenceType))]
        public RecurrenceType RecurrenceType
        {
            get { return m_recurrenceType; }
            set { m_recurrenceType = value; }
        }

        private System.Guid m_recurrenceId = System.Guid.Empty;

        [FieldAttribute("RecurrenceId")]
        [DataMember]
        public System.Guid RecurrenceId
        {
            get { return m_recurrenceId; }
            set { m_recurrenceId = value; }
        }

        private MeetingStatus m_meetingStatus = MeetingStatus.None;

        [DataMember]
        [Field("MeetingStatus", Type = typeof(MeetingStatus))]
        public MeetingStatus MeetingStatus
        {
            get { return m_meetingStatus; }
            set { m_meetingStatus = value; }
        }

        private System.Guid m_commentId = System.Guid.Empty;

        [FieldAttribute("CommentId")]
        [DataMember]
        public System.Guid CommentId
        {
            get { return m_commentId; }
            set { m_commentId = value; }
        }

        private System.Guid m_visualLabelId = System.Guid.Empty;

        /// <summary>
        /// The visual label Id
        /// </summary>
        [FieldAttribute("VisualLabelId")]
        [DataMember]
        public System.Guid VisualLabelId
        {
            get { return m_visualLabelId; }
            set { m_visualLabelId = value; }
        }

        /// <summary>
        /// Starts at -1, not 0, and the parameterless constructor sets -1 again; Equals,
        /// GetHashCode and the binary form all carry this value.
        /// </summary>
        private Int32 m_visualStatusId = -1;

        [DataMember]
        [Field("VisualStatusId")]
        public Int32 VisualStatusId
        {
            get { return m_visualStatusId; }
            set { m_visualStatusId = value; }
        }

        private string m_uid;

        [Field("Uid")]
        [DataMember]
        public string UID
        {
            get { return m_uid; }
            set { m_uid = value; }
        }

        private string m_organizer;

        [Field("Organizer")]
        [DataMember]
        public string Organizer
        {
            get { return m_organizer; }
            set { m_organizer = value; }
        }

        private string m_organizerName;

        /// <summary>
        /// Unlike the fields around it, OrganizerName has only DataMember and no Field attribute,
        /// yet it still takes part in Equals, GetHashCode, the CalendarUser copy and the binary
        /// form.
        /// </summary>
        [DataMember]
        public string OrganizerName
        {
            get { return m_organizerName; }
            set { m_organizerName = value; }
        }


        /// <summary>
        /// The Field attribute sits on this private string rather than on a property, so
        /// participants are kept as one XML string and only turned into objects when the
        /// Participants property is read.
        /// </summary>
        [FieldAttribute("Participants")]
        private string m_participants = null;

        /// <summary>
        /// The participants of the calendar item, stored as XML.
        /// </summary>
        [DataMember]
        public Participant[] Participants
        {
            // Each read deserializes the XML anew, so every call returns a fresh array, and
            // editing its elements changes nothing stored until the array is assigned back; a null
            // field reads as an empty array, never as null.
            get { return m_participants == null ? Array.Empty<Participant>() : XmlDataClass.FromXml<Participant[]>(m_participants); }
            // Assigning null sets the field to null, so a later read returns an empty array; any
            // non-null array, even an empty one, is stored as whatever string ToXml produces.
            set { m_participants = value == null ? null : XmlDataClass.ToXml(value); }
        }

        private DateTime m_originalDate;

        /// <summary>
        /// An Exception Item is based on recurring DateTimes for the instantiation of the item, so for example:
        /// A one off meeting occurs on 21 October at 9 AM. The OriginalDate would be 21 October at 9 AM.
        /// A recurring meeting on each Tuesday at 9 AM may be modified for the 15th October, making an
        /// exception item for that Tuesday OriginalDate, although it will take place at a different time/event on 15th October.
        /// </summary>
        [DataMember][Field("OriginalDate")]
        public DateTime OriginalDate
        {
            get { return m_originalDate; }
            set { m_originalDate = value; }
        }

        /// <summary>
        /// Left at the enum's default here; the parameterless constructor is what sets it to All.
        /// </summary>
        private DBIndexUpdateMethod m_indexUpdate;

        /// <summary>
        /// Method of updating the search indexes for this item.
        /// </summary>
        [DataMember]
        [Field("IndexUpdate", Type = typeof(DBIndexUpdateMethod))]
        public DBIndexUpdateMethod IndexUpdate
        {
            get { return m_indexUpdate; }
            set { m_indexUpdate = value; }
        }

        /// <summary>
        /// ModifiedOn is copied by the CalendarUser constructor and carried in the binary form, but
        /// Equals and GetHashCode ignore it.
        /// </summary>
        private DateTime m_modifiedOn;

        [DataMember][Field("ModifiedOn")]
        public DateTime ModifiedOn
        {
            get { return m_modifiedOn; }
            set { m_modifiedOn = value; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for the Calendar object.
        /// </summary>
        public Calendar()
        {
            // SqlDateTime.MinValue is 1 January 1753, the earliest SQL Server datetime value,
            // while DateTime's own default, year 1, lies outside that range; CreatedOn, StartTime,
            // EndTime and ModifiedOn are not set here and stay at DateTime.MinValue.
            OriginalDate = SqlDateTime.MinValue.Value;
            // The assignments below match the field initializers, so every new item starts from
            // the same defaults; IndexUpdate is the one default that is set only here.
            VisualStatusId = -1;
            VisualLabelId = System.Guid.Empty;
            RecurrenceId = System.Guid.Empty;
            CommentId = System.Guid.Empty;
            BodyBinaryFileId = System.Guid.Empty;
            CreatedBy = System.Guid.Empty;
            ModifiedBy = System.Guid.Empty;

            IndexUpdate = DBIndexUpdateMethod.All;

            RecurrenceType = RecurrenceType.Normal;
            CalendarType = CalendarType.Appointment;
            MeetingStatus = MeetingStatus.None;
        }

        /// <summary>
        /// Chains to the parameterless constructor for defaults, then overwrites each field from
        /// calendarUser, including the base Id, IsRemoved, Timestamp and Version. A null
        /// calendarUser throws NullReferenceException at the first property access.
        /// </summary>
        public Calendar(CalendarUser calendarUser) : this()
        {
            AllDay = calendarUser.AllDay;
            CreatedBy = calendarUser.CreatedBy;
            ModifiedBy = calendarUser.ModifiedBy;
            BodyBinaryFileId = calendarUser.BodyBinaryFileId;
            Id = calendarUser.Id;
            CalendarType = calendarUser.CalendarType;
            CommentId = calendarUser.CommentId;
            CreatedOn = calendarUser.CreatedOn;
            EndTime = calendarUser.EndTime;
            Location = calendarUser.Location;
            MeetingStatus = calendarUser.MeetingStatus;
            Organizer = calendarUser.Organizer;
            OrganizerName = calendarUser.OrganizerName;
            RecurrenceId = calendarUser.RecurrenceId;
            RecurrenceType = calendarUser.RecurrenceType;
            StartTime = calendarUser.StartTime;
            Subject = calendarUser.Subject;
            UID = calendarUser.UID;
            VisualLabelId = calendarUser.VisualLabelId;
            VisualStatusId = calendarUser.VisualStatusId;
            OriginalDate = calendarUser.OriginalDate;
            IsRemoved = calendarUser.IsRemoved;
            // This copy goes through the Participants setter, so the array read from calendarUser
            // is converted to a new XML string here rather than sharing the source's stored text.
            Participants= calendarUser.Participants;
            IsPELDEBEXMeeting = calendarUser.IsPELDEBEXMeeting;
            OutlookUID = calendarUser.OutlookUID;
            IsPrivate = calendarUser.IsPrivate;
            OwnerId = calendarUser.OwnerId;
            Timestamp = calendarUser.Timestamp;
            Version = calendarUser.Version;
            IndexUpdate = calendarUser.IndexUpdate;
            ModifiedOn = calendarUser.ModifiedOn;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Compares by value over the listed fields. OutlookUID, IsPELDEBEXMeeting, ModifiedOn,
        /// Version, Timestamp and IsRemoved are not compared, so two items that differ only in
        /// those fields count as equal.
        /// </summary>
        public bool Equals(Calendar other)
        {
            // The null test below resolves to the (Calendar, Calendar) operator, which returns
            // true for a null reference from its own ReferenceEquals before it would call back
            // into this method.
            if (ReferenceEquals(other, this))
                return true;
            else if (other == null)
                return false;

            // Fields are chained with &&, so the first difference ends the comparison.
            // Participants goes through IsListEqual instead of EqualTo, because each read of that
            // property builds a new array from the stored XML, so the two arrays are never the
            // same instance.
            return EquatableUtils.EqualTo(this.AllDay, other.AllDay)
                && EquatableUtils.EqualTo(this.CreatedBy, other.CreatedBy)
                && EquatableUtils.EqualTo(this.ModifiedBy, other.ModifiedBy)
                && EquatableUtils.EqualTo(this.BodyBinaryFileId, other.BodyBinaryFileId)
                && EquatableUtils.EqualTo(this.Id, other.Id)
                && EquatableUtils.EqualTo(this.CalendarType, other.CalendarType)
                && EquatableUtils.EqualTo(this.CommentId, other.CommentId)
                && EquatableUtils.EqualTo(this.CreatedOn, other.CreatedOn)
                && EquatableUtils.EqualTo(this.EndTime, other.EndTime)
                && EquatableUtils.EqualTo(this.Location, other.Location)
                && EquatableUtils.EqualTo(this.MeetingStatus, other.MeetingStatus)
                && EquatableUtils.EqualTo(this.Organizer, other.Organizer)
                && EquatableUtils.EqualTo(this.OrganizerName, other.OrganizerName)
                && EquatableUtils.IsListEqual(this.Participants, other.Participants)
                && EquatableUtils.EqualTo(this.RecurrenceId, other.RecurrenceId)
                && EquatableUtils.EqualTo(this.RecurrenceType, other.RecurrenceType)
                && EquatableUtils.EqualTo(this.StartTime, other.StartTime)
                && EquatableUtils.EqualTo(this.Subject, other.Subject)
                && EquatableUtils.EqualTo(this.UID, other.UID)
                && EquatableUtils.EqualTo(this.VisualLabelId, other.VisualLabelId)
                && EquatableUtils.EqualTo(this.VisualStatusId, other.VisualStatusId)
                && EquatableUtils.EqualTo(this.OriginalDate, other.OriginalDate)
                && EquatableUtils.EqualTo(this.IsPrivate, other.IsPrivate)
                && EquatableUtils.EqualTo(this.OwnerId, other.OwnerId)
                && EquatableUtils.EqualTo(this.IndexUpdate, other.IndexUpdate);
        }

        public override bool Equals(object obj)
        {
            // With obj typed object, no Calendar operator applies here, so this uses the built-in
            // reference comparison.
            if (obj == null)
                return false;
            // A reference check: the (Calendar, object) operator would call back into this method.
            if (ReferenceEquals(this, obj))
                return true;
            // The exact type test means an instance of a class derived from Calendar never equals
            // a Calendar through this overload, even when every field matches.
            if (obj.GetType() != typeof(Calendar))
                return false;

            return Equals((Calendar)obj);
        }

        public override int GetHashCode()
        {
            // The hash starts from the base object's hash code and folds each field into the
            // running value in the order listed, with ModifiedBy folded last; each step feeds the
            // previous result back in, so the order affects the final number.
            int result = base.GetHashCode();

                result = EquatableUtils.GetObjectHashCode(this.AllDay, result);
                result = EquatableUtils.GetObjectHashCode(this.AllDay, result);
                result = EquatableUtils.GetObjectHashCode(this.CreatedBy, result);
                result = EquatableUtils.GetObjectHashCode(this.BodyBinaryFileId, result);
                result = EquatableUtils.GetObjectHashCode(this.Id, result);
                result = EquatableUtils.GetObjectHashCode(this.CalendarType, result);
                result = EquatableUtils.GetObjectHashCode(this.CommentId, result);
                result = EquatableUtils.GetObjectHashCode(this.CreatedOn, result);
                result = EquatableUtils.GetObjectHashCode(this.EndTime, result);
                result = EquatableUtils.GetObjectHashCode(this.Location, result);
                result = EquatableUtils.GetObjectHashCode(this.MeetingStatus, result);
                result = EquatableUtils.GetObjectHashCode(this.Organizer, result);
                result = EquatableUtils.GetObjectHashCode(this.OrganizerName, result);
                result = EquatableUtils.GetObjectHashCode(this.Participants, result);
                result = EquatableUtils.GetObjectHashCode(this.RecurrenceId, result);
                result = EquatableUtils.GetObjectHashCode(this.RecurrenceType, result);
                result = EquatableUtils.GetObjectHashCode(this.StartTime, result);
                result = EquatableUtils.GetObjectHashCode(this.Subject, result);
                result = EquatableUtils.GetObjectHashCode(this.UID, result);
                result = EquatableUtils.GetObjectHashCode(this.VisualLabelId, result);
                result = EquatableUtils.GetObjectHashCode(this.VisualStatusId, result);
                result = EquatableUtils.GetObjectHashCode(this.OriginalDate, result);
                result = EquatableUtils.GetObjectHashCode(this.IsPrivate, result);
                result = EquatableUtils.GetObjectHashCode(this.OwnerId, result);
                result = EquatableUtils.GetObjectHashCode(this.IndexUpdate, result);
                result = EquatableUtils.GetObjectHashCode(this.ModifiedBy, result);
            return result;
        }

        /// <summary>
        /// Two nulls or the same instance give true from the reference test. If only obj1 is null,
        /// the null-conditional call yields null and ?? turns it into false. Otherwise
        /// Equals(Calendar) decides.
        /// </summary>
        public static bool operator ==(Calendar obj1, Calendar obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            return obj1?.Equals(obj2) ?? false;        
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators always give opposite answers for the
        /// same pair.
        /// </summary>
        public static bool operator !=(Calendar obj1, Calendar obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Because obj2 is typed object, obj1.Equals resolves to Equals(object), which applies the
        /// exact-type check before comparing fields; for example, a Calendar compared with a string
        /// gives false.
        /// </summary>
        public static bool operator ==(Calendar obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            return obj1?.Equals(obj2) ?? false;            
        }

        public static bool operator !=(Calendar obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mirrors the overload above with the operands swapped: obj2 is the Calendar, so its
        /// Equals(object) receives obj1, and a null obj2 with a non-null obj1 gives false.
        /// </summary>
        public static bool operator ==(object obj1, Calendar obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            return obj2?.Equals(obj1) ?? false;
        }

        public static bool operator !=(object obj1, Calendar obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Writes the base Id, Version, Timestamp and IsRemoved first, then this class's own
        /// fields, OrganizerName included.
        /// </summary>
        public virtual void WriteDataTo(CustomBinaryWriter writer)
        {
            // note - remember to update SetDataFrom below if adding/removing any properties

            writer.Write(this.Id);
            // SetDataFrom reads the same types in the same sequence; swapping two Guid writes here
            // would swap those two values on read with nothing to signal it, since both positions
            // are read as Guid.
            writer.Write(this.Version);
            writer.Write(this.Timestamp);
            writer.Write(this.IsRemoved);
            writer.Write(this.OwnerId);
            writer.Write(this.IsPrivate);
            writer.Write(this.OutlookUID);
            writer.Write(this.IsPELDEBEXMeeting);
            writer.Write(this.CreatedBy);
            writer.Write(this.ModifiedBy);
            // Enums go out as a single byte, so an enum value must lie in 0 to 255 to survive the
            // round trip; the cast truncates a larger value.
            writer.Write((Byte)CalendarType);
            writer.Write(this.Subject);
            writer.Write(this.Location);
            writer.Write(this.BodyBinaryFileId);
            writer.Write(this.CreatedOn);
            writer.Write(this.StartTime);
            writer.Write(this.EndTime);
            writer.Write(this.AllDay);
            writer.Write((Byte)RecurrenceType);
            writer.Write(this.RecurrenceId);
            writer.Write((Byte)MeetingStatus);
            writer.Write(this.CommentId);
            writer.Write(this.VisualLabelId);
            writer.Write(this.VisualStatusId);
            writer.Write(this.UID);
            writer.Write(this.Organizer);
            writer.Write(this.OrganizerName);
            // The raw XML string is written instead of the Participants array, so binary
            // serialization does no XML conversion.
            writer.Write(this.m_participants);
            writer.Write(this.OriginalDate);
            // Like the other enums, IndexUpdate is narrowed to one byte, so only values 0 to 255
            // round-trip unchanged.
            writer.Write((byte)this.IndexUpdate);
            writer.Write(this.ModifiedOn);
        }

        /// <summary>
        /// Overwrites every field that WriteDataTo writes, so the instance's earlier state has no
        /// effect on the result.
        /// </summary>
        public virtual void SetDataFrom(CustomBinaryReader reader)
        {
            // note - remember to update WriteDataTo above if adding/removing any properties

            this.Id = reader.ReadGuid();
            // Reads must mirror WriteDataTo type for type: Id as Guid, Version as Int32, Timestamp
            // as DateTime, and so on. A mismatch at one position shifts every later field.
            this.Version = reader.ReadInt32();
            this.Timestamp = reader.ReadDateTime();
            this.IsRemoved = reader.ReadBoolean();
            this.OwnerId = reader.ReadGuid();
            this.IsPrivate = reader.ReadBoolean();
            this.OutlookUID = reader.ReadString();
            this.IsPELDEBEXMeeting = reader.ReadBoolean();
            this.CreatedBy = reader.ReadGuid();
            this.ModifiedBy = reader.ReadGuid();
            // The byte is cast straight back to the enum with no range check, so a byte that
            // matches no named member still yields an enum value.
            this.CalendarType = (CalendarType)reader.ReadByte();
            this.Subject = reader.ReadString();
            this.Location = reader.ReadString();
            this.BodyBinaryFileId = reader.ReadGuid();
            this.CreatedOn = reader.ReadDateTime();
            this.StartTime = reader.ReadDateTime();
            this.EndTime = reader.ReadDateTime();
            this.AllDay = reader.ReadBoolean();
            this.RecurrenceType = (RecurrenceType)reader.ReadByte();
            this.RecurrenceId = reader.ReadGuid();
            this.MeetingStatus = (MeetingStatus)reader.ReadByte();
            this.CommentId = reader.ReadGuid();
            this.VisualLabelId = reader.ReadGuid();
            this.VisualStatusId = reader.ReadInt32();
            this.UID = reader.ReadString();
            this.Organizer = reader.ReadString();
            this.OrganizerName = reader.ReadString();
            // Assigns the backing field directly, so the XML is kept as read and is parsed only
            // when Participants is next read.
            this.m_participants = reader.ReadString();
            this.OriginalDate  = reader.ReadDateTime();
            this.IndexUpdate = (DBIndexUpdateMethod)reader.ReadByte();
            this.ModifiedOn = reader.ReadDateTime();
        }
        #endregion
    }

    /// <summary>
    /// This is used by the C# code. Messages are serialized in DTO format, NOT BINARY.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CalendarClientRecord
    {
        /// <summary>
        /// These back the DataMember properties; the Calendar and the entity list are held by
        /// reference, not copied.
        /// </summary>
        private CalendarMessageType messageType;
        private Calendar calendar;
        private System.Guid ownerUserId;
        private System.Collections.Generic.IList<Entity> entities;

        #region Public Properties

        /// <summary>
        /// Assigns through the properties with no checks, so a null calendar or entities list is
        /// stored as given, and later changes to those objects show through the record.
        /// </summary>
        public CalendarClientRecord(
            CalendarMessageType messageType,
            System.Guid ownerUserId,
            Calendar calendar,
            System.Collections.Generic.IList<Entity> entities)
        {
            this.MessageType = messageType;
            this.Calendar = calendar;
            this.OwnerUserId = ownerUserId;
            this.Entities = entities;
        }

        /// <summary>
        /// Leaves messageType at the enum's zero value, ownerUserId at Guid.Empty, and calendar and
        /// entities null.
        /// </summary>
        public CalendarClientRecord()
        {
        }

        /// <summary>
        /// Indicates whether this instance is an add, update, remove instruction, or other record type.
        /// </summary>
        /// <value>The message type.</value>
        [DataMember]
        public CalendarMessageType MessageType
        {
            get { return this.messageType; }
            set { this.messageType = value; }
        }

        /// <summary>
        /// Calendar Item to use, to either add, update or remove in the database
        /// </summary>
        /// <value>The calendar.</value>
        [DataMember]
        public Calendar Calendar
        {
            get { return this.calendar; }
            set { this.calendar = value; }
        }

        /// <summary>
        /// User Id of the owner (i.e. the creator) of the Calendar item
        /// </summary>
        /// <value>The owner user id.</value>
        [DataMember]
        public System.Guid OwnerUserId
        {
            get { return this.ownerUserId; }
            set { ownerUserId = value; }
        }

        /// <summary>
        /// The getter returns the stored list itself, so a caller that adds or removes entities
        /// changes this record's list.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.IList<Entity> Entities
        {
            get
            {
                return this.entities;
            }
            set
            {
                this.entities = value;
            }
        }
        #endregion // Public Properties
    }
}
