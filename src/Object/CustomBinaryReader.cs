using System;
using System.Collections.Generic;
using System.IO;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// Reads what CustomBinaryWriter writes.
    /// </summary>
    public class CustomBinaryReader : BinaryReader
    {
        public CustomBinaryReader(Stream input) : base(input)
        {
        }

        public Guid ReadGuid()
        {
            return new Guid(ReadBytes(16));
        }

        public DateTime ReadDateTime()
        {
            return DateTime.FromBinary(ReadInt64());
        }

        public override string ReadString()
        {
            return ReadBoolean() ? base.ReadString() : null;
        }

        /// <summary>
        /// Creates the type that the stream names and reads the item into it. Only a type that
        /// carries BinaryClassAttribute itself and implements ICustomBinarySerializable is created.
        /// </summary>
        public object ReadObject()
        {
            string typeName = ReadString();
            if (typeName == null)
                return null;

            Type type = Type.GetType(typeName, true);
            if (!type.IsDefined(typeof(BinaryClassAttribute), false) || !typeof(ICustomBinarySerializable).IsAssignableFrom(type))
                throw new InvalidDataException("Type " + type.FullName + " is not a binary class.");

            var result = (ICustomBinarySerializable)Activator.CreateInstance(type);
            result.SetDataFrom(this);
            return result;
        }

        /// <summary>
        /// Reads the count, then each item into a new T; a count of -1 gives null.
        /// </summary>
        public IList<T> ReadList<T>() where T : ICustomBinarySerializable, new()
        {
            int count = ReadInt32();
            if (count < 0)
                return null;

            var result = new List<T>(count);
            for (int i = 0; i < count; i++)
            {
                var item = new T();
                item.SetDataFrom(this);
                result.Add(item);
            }
            return result;
        }
    }
}
