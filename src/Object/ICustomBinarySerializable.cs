namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// An item that writes itself to a CustomBinaryWriter and reads itself back, field by field in
    /// the same order.
    /// </summary>
    public interface ICustomBinarySerializable
    {
        void WriteDataTo(CustomBinaryWriter writer);

        void SetDataFrom(CustomBinaryReader reader);
    }
}
