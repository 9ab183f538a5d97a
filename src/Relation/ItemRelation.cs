using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Relation
{
    /// <summary>
    /// A relation of an item to another. No member of it is used here, so it has nothing to write.
    /// </summary>
    [Serializable]
    public class ItemRelation : ICustomBinarySerializable
    {
        public void WriteDataTo(CustomBinaryWriter writer)
        {
        }

        public void SetDataFrom(CustomBinaryReader reader)
        {
        }
    }
}
