using System;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// Maps a property or field to the stored column of the given name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class FieldAttribute : Attribute
    {
        public FieldAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The column name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// The enum type that the column's value stands for, where it is one.
        /// </summary>
        public Type Type { get; set; }
    }
}
