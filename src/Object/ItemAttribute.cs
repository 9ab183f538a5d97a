using System;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// Marks a class as a stored item of the given table. The storage layer that reads this mark is
    /// not part of this library; it finds the arguments in the attribute's metadata.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ItemAttribute : Attribute
    {
        /// <summary>
        /// Takes the table name, a flag and a list of field names, all optional.
        /// </summary>
        public ItemAttribute(string tableName = null, bool flag = false, string[] fieldNames = null)
        {
        }
    }
}
