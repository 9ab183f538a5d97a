using System;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// The file upload that goes with a CalendarLong. No member of it is used here, so it has
    /// nothing to write.
    /// </summary>
    [Serializable]
    [BinaryClass]
    public class FileUploadArgs : ICustomBinarySerializable
    {
        public void WriteDataTo(CustomBinaryWriter writer)
        {
        }

        public void SetDataFrom(CustomBinaryReader reader)
        {
        }
    }
}
