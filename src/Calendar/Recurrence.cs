/*
 * Describes a recurring series and turns its settings into concrete occurrence dates. Date
 * arithmetic for each frequency is handed to a detail object that the private RecurrenceDetail
 * property builds from RecurrenceFrequency on each access, passing this instance so it reads the
 * current settings. GetRecurrenceIndex and GetOriginalDate both start at the first occurrence on
 * or after StartTime, shifted into the series time zone, and walk forward one occurrence at a time
 * to convert between a date and its zero-based position. A hand-written binary layout needs its
 * write and read orders to match.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Calendar
{
    [DataContract]
    [Serializable]
    [BinaryClass]
    [ItemAttribute("Recurrence", true, new string[] { })]
    public class Recurrence: ObjectBase, IEquatable<Recurrence>, ICustomBinarySerializable
    {
        #region Private Fields

        private RecurrenceFrequency m_recurrenceFrequency;
        private RecurrenceRange m_recurrenceRange;
        private int m_periodicity;
        private int m_occurrenceCount;
        private DateTime m_startTime;
        private DateTime m_endTime;
        private string m_timeZoneInfoId;
        private bool m_allDay;
        private DayOfWeek m_dayOfWeek;
        private int m_dayOfMonth;
        private WeekOfMonth m_weekOfMonth;
        private int m_monthOfYear;
        private IList<RecurrenceException> m_recurrenceExceptions;
        
        #endregion
        #region Constructor

        // New series default to a count-limited range and an empty exception list; Periodicity,
        // OccurrenceCount and the other fields keep their zero defaults.
        public Recurrence()
        {
            m_recurrenceRange = RecurrenceRange.OccurrenceCount;
            m_recurrenceExceptions = new List<RecurrenceException>();
        }
        
        #endregion
        #region Public Properties

        [FieldAttribute("RecurrenceFrequency", Type = typeof(RecurrenceFrequency))]
        [DataMember]
        public RecurrenceFrequency RecurrenceFrequency
        {
            get { return m_recurrenceFrequency; }
            set { m_recurrenceFrequency = value; }
        }

        [FieldAttribute("Range", Type = typeof(RecurrenceRange))]
        [DataMember]
        public RecurrenceRange Range
        {
            get { return m_recurrenceRange; }
            set { m_recurrenceRange = value; }
        }

        [FieldAttribute("Periodicity")]
        [DataMember]
        public int Periodicity
        {
            get { return m_periodicity; }
            set { m_periodicity = value; }
        }

        [FieldAttribute("OccurrenceCount")]
        [DataMember]
        public int OccurrenceCount
        {
            get { return m_occurrenceCount; }
            set { m_occurrenceCount = value; }
        }

        [FieldAttribute("StartTime")]
        [DataMember]
        public DateTime StartTime
        {
            get { return m_startTime; }
            set { m_startTime = value; }
        }

        [FieldAttribute("EndTime")]
        [DataMember]
        public DateTime EndTime
        {
            get { return m_endTime; }
            set { m_endTime = value; }
        }

        [FieldAttribute("TimeZoneInfoId")]
        [DataMember]
        public string TimeZoneInfoId
        {
            get { return m_timeZoneInfoId; }
            set { m_timeZoneInfoId = value; }
        }

        [FieldAttribute("AllDay")]
        [DataMember]
        public bool AllDay
        {
            get { return m_allDay; }
            set { m_allDay = value; }
        }

        [FieldAttribute("DayOfWeek")]
        [DataMember]
        public DayOfWeek DayOfWeek
        {
            get { return m_dayOfWeek; }
            set { m_dayOfWeek = value; }
        }

        [FieldAttribute("DayOfMonth")]
        [DataMember]
        public int DayOfMonth
        {
            get { return m_dayOfMonth; }
            set { m_dayOfMonth = value; }
        }

        [FieldAttribute("WeekOfMonth", Type = typeof(WeekOfMonth))]
        [DataMember]
        public WeekOfMonth WeekOfMonth
        {
            get { return m_weekOfMonth; }
            set { m_weekOfMonth = value; }
        }

        [FieldAttribute("MonthOfYear")]
        [DataMember]
        public int MonthOfYear
        {
            get { return m_monthOfYear; }
            set { m_monthOfYear = value; }
        }

        [DataMember]
        public IList<RecurrenceException> RecurrenceExceptions
        {
            get { return m_recurrenceExceptions; }
            set { m_recurrenceExceptions = value; }
        }
        #endregion
        #region IEquatable Members

        // Compares every settings property plus Id; Version, Timestamp and IsRemoved are left out,
        // so two copies differing only in those are equal.
        public bool Equals(Recurrence other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if ((object)other == null)
            {
                return false;
            }

            // TimeZoneInfoId takes part too, because the zone shifts the computed occurrences.
            return AllDay.EqualTo(other.AllDay) &&
                DayOfMonth.EqualTo(other.DayOfMonth) &&
                DayOfWeek.EqualTo(other.DayOfWeek) &&
                EndTime.EqualTo(other.EndTime) &&
                MonthOfYear.EqualTo(other.MonthOfYear) &&
                OccurrenceCount.EqualTo(other.OccurrenceCount) &&
                Periodicity.EqualTo(other.Periodicity) &&
                Range.EqualTo(other.Range) &&
                RecurrenceFrequency.EqualTo(other.RecurrenceFrequency) &&
                Id.EqualTo(other.Id) &&
                StartTime.EqualTo(other.StartTime) &&
                WeekOfMonth.EqualTo(other.WeekOfMonth) &&
                TimeZoneInfoId.EqualTo(other.TimeZoneInfoId) &&
                RecurrenceExceptions.EqualTo(other.RecurrenceExceptions);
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

            // Exact runtime type match is required, so a derived instance never equals a plain
            // Recurrence.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            Recurrence other = (Recurrence)obj;
            return Equals(other);
        }

        public override int GetHashCode()
        {
            // Seeds with the base type's hash, then folds in the same fields Equals compares, in
            // the same order.
            int hashCode = base.GetHashCode();
            hashCode = AllDay.GetObjectHashCode(hashCode);
            hashCode = DayOfMonth.GetObjectHashCode(hashCode);
            hashCode = DayOfWeek.GetObjectHashCode(hashCode);
            hashCode = EndTime.GetObjectHashCode(hashCode);
            hashCode = MonthOfYear.GetObjectHashCode(hashCode);
            hashCode = OccurrenceCount.GetObjectHashCode(hashCode);
            hashCode = Periodicity.GetObjectHashCode(hashCode);
            hashCode = Range.GetObjectHashCode(hashCode);
            hashCode = RecurrenceFrequency.GetObjectHashCode(hashCode);
            hashCode = Id.GetObjectHashCode(hashCode);
            hashCode = StartTime.GetObjectHashCode(hashCode);
            hashCode = WeekOfMonth.GetObjectHashCode(hashCode);
            hashCode = TimeZoneInfoId.GetObjectHashCode(hashCode);
            hashCode = RecurrenceExceptions.GetObjectHashCode(hashCode);
            return hashCode;
        }

        // Same reference or two nulls is true, one null is false, otherwise Equals decides; the
        // object-typed overloads below follow the same steps through Equals(object), which
        // requires the same runtime type.
        public static bool operator ==(Recurrence obj1, Recurrence obj2)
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

        public static bool operator !=(Recurrence obj1, Recurrence obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(Recurrence obj1, object obj2)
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

        public static bool operator !=(Recurrence obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Recurrence obj2)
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

        public static bool operator !=(object obj1, Recurrence obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion
        #region Public Member Functions

        // Returns -1 when originalDate's day is not an occurrence, lies before the first one or
        // past the range, or the walk would leave the DateTime range. Each step asks for the
        // occurrence after the previous one, so the cost grows with the index.
        public int GetRecurrenceIndex(DateTime originalDate)
        {
            // A blank TimeZoneInfoId means the machine's local zone; an unknown id makes
            // FindSystemTimeZoneById throw TimeZoneNotFoundException.
            TimeZoneInfo timeZone = string.IsNullOrWhiteSpace(TimeZoneInfoId) ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(TimeZoneInfoId);
            // Timed series keep StartTime in UTC and shift it into the series zone, while all-day
            // series use StartTime as stored; unlike GetOriginalDate, the time of day is kept
            // here.
            DateTime recurrenceStartDate = AllDay ? StartTime : TimeZoneInfo.ConvertTimeFromUtc(StartTime, timeZone);
            // Passes true so the start day itself can be occurrence 0.
            DateTime? recurrenceDate = RecurrenceDetail.GetNextRecurrenceDate(recurrenceStartDate, true);
            if (recurrenceDate == null)
            {
                return -1;
            }

            DateTime dateOnly = originalDate.Date;
            int i = 0;
            int recurrenceIndex = -1;
            // The walk ends once an occurrence passes the target day; null values never reach this
            // test because they return early.
            while (recurrenceDate <= dateOnly)
            {
                if (recurrenceDate == dateOnly)
                {
                    recurrenceIndex = i;
                    break;
                }
                i++;
                // With a count range and OccurrenceCount 3, occurrences 0, 1 and 2 are checked;
                // after the third miss i is 3 and the walk ends with -1.
                if ((Range == RecurrenceRange.OccurrenceCount) && (i >= OccurrenceCount))
                {
                    break;
                }
                recurrenceDate = RecurrenceDetail.GetNextRecurrenceDate(recurrenceDate.Value);
                if (recurrenceDate == null)
                {
                    return -1;
                }
                // Only EndTime's day counts, so an occurrence on that day is still checked; the
                // first occurrence is not tested against EndTime.
                if (Range == RecurrenceRange.EndByDate && recurrenceDate > EndTime.Date)
                {
                    break;
                }
            }
            return recurrenceIndex;
        }

        // Passes straight to the detail object for the current frequency, with no time-zone shift
        // and no range limit.
        public DateTime? GetNextRecurrenceDate(DateTime startDate, bool includeStartDate = false)
        {
            return RecurrenceDetail.GetNextRecurrenceDate(startDate, includeStartDate);
        }

        // Walks recurrenceIndex steps from the first occurrence and returns that date, or
        // DateTime.MinValue if the walk leaves the DateTime range. Range and OccurrenceCount are
        // not applied, and an index of 0 or below returns the first occurrence.
        public DateTime GetOriginalDate(int recurrenceIndex)
        {
            TimeZoneInfo timeZone = string.IsNullOrWhiteSpace(TimeZoneInfoId) ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(TimeZoneInfoId);
            // Here the start is cut to its date before the search.
            DateTime recurrenceStartDate = AllDay ? StartTime.Date : TimeZoneInfo.ConvertTimeFromUtc(StartTime, timeZone).Date;
            DateTime? recurrenceDate = RecurrenceDetail.GetNextRecurrenceDate(recurrenceStartDate, true);
            if (recurrenceDate == null)
            {
                return DateTime.MinValue;
            }
            if (recurrenceIndex == 0)
            {
                return recurrenceDate.Value;
            }
            for (int i = 0; i < recurrenceIndex; i++)
            {
                recurrenceDate = RecurrenceDetail.GetNextRecurrenceDate(recurrenceDate.Value);
                if (recurrenceDate == null)
                {
                    return DateTime.MinValue;
                }
            }
            return recurrenceDate.Value;
        }
        #endregion
        #region Private Member Functions

        // Builds a new detail object on every access, so it always follows the current
        // RecurrenceFrequency; an unknown frequency throws ArgumentOutOfRangeException from every
        // member that uses it.
        private IRecurrenceDetail RecurrenceDetail
        {
            get
            {
                IRecurrenceDetail result;
                switch (RecurrenceFrequency)
                {
                    case RecurrenceFrequency.Daily:
                        result = new DailyRecurrenceDetail(this);
                        break;

                    case RecurrenceFrequency.Weekly:
                        result = new WeeklyRecurrenceDetail(this);
                        break;

                    case RecurrenceFrequency.Monthly:
                        result = new MonthlyRecurrenceDetail(this);
                        break;

                    case RecurrenceFrequency.Yearly:
                        result = new YearlyRecurrenceDetail(this);
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
                return result;
            }
        }
        #endregion
        #region ICustomBinarySerializable Members

        // This field order is the wire format and must match SetDataFrom. The four enums,
        // DayOfMonth and MonthOfYear go out as single bytes, so only values 0 to 255 round-trip.
        public void WriteDataTo(CustomBinaryWriter writer)
        {
            writer.Write(Id);
            writer.Write(Version);
            writer.Write(Timestamp);
            writer.Write(IsRemoved);
            writer.Write((byte)DayOfWeek);
            writer.Write((byte)Range);
            writer.Write((byte)RecurrenceFrequency);
            writer.Write((byte)WeekOfMonth);
            writer.Write(Periodicity);
            writer.Write(OccurrenceCount);
            writer.Write(StartTime);
            writer.Write(EndTime);
            writer.Write(AllDay);
            writer.Write((byte)DayOfMonth);
            writer.Write((byte)MonthOfYear);
            writer.Write(TimeZoneInfoId);
            writer.Write(RecurrenceExceptions);
        }

        // Reads back in exactly the order WriteDataTo wrote; DayOfMonth and MonthOfYear widen from
        // byte to int.
        public void SetDataFrom(CustomBinaryReader reader)
        {
            Id = reader.ReadGuid();
            Version = reader.ReadInt32();
            Timestamp = reader.ReadDateTime();
            IsRemoved = reader.ReadBoolean();
            DayOfWeek = (DayOfWeek)reader.ReadByte();
            Range = (RecurrenceRange)reader.ReadByte();
            RecurrenceFrequency = (RecurrenceFrequency)reader.ReadByte();
            WeekOfMonth = (WeekOfMonth)reader.ReadByte();
            Periodicity = reader.ReadInt32();
            OccurrenceCount = reader.ReadInt32();
            StartTime = reader.ReadDateTime();
            EndTime = reader.ReadDateTime();
            AllDay = reader.ReadBoolean();
            DayOfMonth = reader.ReadByte();
            MonthOfYear = reader.ReadByte();
            TimeZoneInfoId = reader.ReadString();
            RecurrenceExceptions = reader.ReadList<RecurrenceException>();
        }
        #endregion
    }
}
