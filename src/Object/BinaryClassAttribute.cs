using System;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// Marks a class that CustomBinaryReader.ReadObject may create. It is not inherited, so each
    /// subclass carries it itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class BinaryClassAttribute : Attribute
    {
    }
}
