/*
 * Holds the fields of a calendar item used for queries, each tagged with a Field name, and the
 * name can differ from the property name. Participants are kept as XML text in a private field and
 * turned into a Participant array on each read. The constructor sets the item type to Appointment.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// 日程查询内容
    /// </summary>
    [ItemAttribute]
    [Serializable]
    public class CalendarIndex
    {

        #region Properties

        /// <summary>
        /// The Field name here is "BodyBinaryFileId" while the property is BinaryFileId, so lookups
        /// by field name must use the tagged name.
        /// </summary>
        [Field("BodyBinaryFileId")]
        public Guid BinaryFileId { get; set; }

        /// <summary>
        /// The Field tag sits on this private string, so the tagged value is the XML text, not the
        /// Participant array exposed below.
        /// </summary>
        [Field("Participants")]
        private string m_participants;

        [Field("OwnerId")]
        public Guid OwnerId { get; set; }

        [Field("CommentId")]
        public Guid CommentId { get; set; }

        [Field("BinaryFileDepotId")]
        public Guid BinaryFileDepotId { get; set; }

        [Field("BinaryFilePath")]
        public string BinaryFilePath { get; set; }

        [Field("CommentDepotId")]
        public Guid CommentDepotId { get; set; }

        [Field("CommentPath")]
        public string CommentPath { get; set; }

        [Field("Id")]
        public Guid Id { get; set; }

        [Field("Subject")]
        public string Subject { get; set; }

        [Field("CalendarType", Type = typeof (CalendarType))]
        public CalendarType CalendarType { get; set; }

        [Field("AllDay")]
        public bool AllDay { get; set; }

        [Field("StartTime")]
        public DateTime StartTime { get; set; }

        [Field("CreatedOn")]
        public DateTime CreatedOn { get; set; }

        [Field("Location")]
        public string Location { get; set; }

        [Field("EndTime")]
        public DateTime EndTime { get; set; }

        [Field("MeetingStatus", Type = typeof (MeetingStatus))]
        public MeetingStatus MeetingStatus { get; set; }

        [Field("Organizer")]
        public string Organizer { get; set; }

        public Participant[] Participants
        {
            get
            {
                // An unset value yields an empty array rather than null, so callers can loop over
                // the result without a null check.
                if (m_participants == null) return new Participant[0];
                // The XML is parsed on every read, so changing the returned array leaves the
                // stored text unchanged unless the array is assigned back.
                return m_participants.FromXml<Participant[]>();
            }
            set { m_participants = value.ToXml(); }
        }

        [Field("ModifiedOn")]
        public DateTime ModifiedOn { get; set; }


        [Field("VisualLabelId")]
        public Guid VisualLabelId { get; set; }

        #endregion

        /// <summary>
        /// Default value
        /// </summary>
        public CalendarIndex()
        {
            CalendarType = CalendarType.Appointment;
        }
    }
}
