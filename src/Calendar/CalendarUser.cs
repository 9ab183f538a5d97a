/*
 * Extends Calendar with ItemNew values that describe one user's copy of the item, each tagged for
 * field mapping and data contract serialization. The binary methods write and read the base
 * Calendar data first, then append these values in a fixed order, so the two methods must stay in
 * step.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// Calendar
    /// </summary>
    [ItemAttribute]
    [BinaryClass]
    [Serializable]
    [DataContract]
    public class CalendarUser : Calendar
    {
        #region Properties

        [Field("ItemNewId")]
        [DataMember]
        public Guid ItemNewId { get; set; }

        [Field("ItemNewVersion")]
        [DataMember]
        public int ItemNewVersion { get; set; }

        /// <summary>
        /// The binary form stores this enum as a single byte, so only values 0 to 255 survive the
        /// round trip.
        /// </summary>
        [Field("ItemNewDirection", Type = typeof (ItemDirection))]
        [DataMember]
        public ItemDirection ItemNewDirection { get; set; }

        [Field("ItemNewIsKnown")]
        [DataMember]
        public bool ItemNewIsKnown { get; set; }

        [Field("ItemNewIsRead")]
        [DataMember]
        public bool ItemNewIsRead { get; set; }

        [Field("ItemNewTimestamp")]
        [DataMember]
        public DateTime ItemNewTimestamp { get; set; }

        [Field("ItemNewIsRemoved")]
        [DataMember]
        public bool ItemNewIsRemoved { get; set; }
        #endregion Properties

        #region ICustomBinarySerializable

        /// <summary>
        /// The base data comes first, and SetDataFrom reads it first too. Reordering either method
        /// shifts every value that follows.
        /// </summary>
        public override void WriteDataTo(CustomBinaryWriter writer)
        {
            base.WriteDataTo(writer);
            writer.Write(ItemNewId);
            writer.Write(ItemNewVersion);
            // Casting to byte keeps only the low eight bits of the enum value.
            writer.Write((byte)ItemNewDirection);
            writer.Write(ItemNewIsKnown);
            writer.Write(ItemNewIsRead);
            writer.Write(ItemNewTimestamp);

        }

        /// <summary>
        /// Reads the same sequence WriteDataTo wrote: base data, then id, version, direction byte,
        /// two flags and the timestamp.
        /// </summary>
        public override void SetDataFrom(CustomBinaryReader reader)
        {
            base.SetDataFrom(reader);
            ItemNewId = reader.ReadGuid();
            ItemNewVersion = reader.ReadInt32();
            ItemNewDirection = (ItemDirection)reader.ReadByte();
            ItemNewIsKnown = reader.ReadBoolean();
            ItemNewIsRead = reader.ReadBoolean();
            ItemNewTimestamp = reader.ReadDateTime();

        }
        #endregion ICustomBinarySerializable
    }
}
