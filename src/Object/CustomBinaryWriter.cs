using System;
using System.Collections.Generic;
using System.IO;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// Writes the binary form of ICustomBinarySerializable items. CustomBinaryReader reads it back.
    /// </summary>
    public class CustomBinaryWriter : BinaryWriter
    {
        public CustomBinaryWriter(Stream output) : base(output)
        {
        }

        public void Write(Guid value)
        {
            base.Write(value.ToByteArray());
        }

        /// <summary>
        /// Writes the ticks with the Kind, so the value reads back with both.
        /// </summary>
        public void Write(DateTime value)
        {
            Write(value.ToBinary());
        }

        /// <summary>
        /// Writes whether the string is there, then the string, so a null reads back null.
        /// </summary>
        public override void Write(string value)
        {
            Write(value != null);
            if (value != null)
                base.Write(value);
        }

        /// <summary>
        /// Writes the runtime type's name, then the item, so the reader creates the same type; null
        /// writes a null name.
        /// </summary>
        public void WriteObject(object value)
        {
            Write(value?.GetType().AssemblyQualifiedName);
            if (value != null)
                ((ICustomBinarySerializable)value).WriteDataTo(this);
        }

        /// <summary>
        /// Writes the count, -1 for null, then each item as T.
        /// </summary>
        public void Write<T>(IList<T> list) where T : ICustomBinarySerializable
        {
            Write(list == null ? -1 : list.Count);
            if (list == null)
                return;
            foreach (T item in list)
                item.WriteDataTo(this);
        }
    }
}
