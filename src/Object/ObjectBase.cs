using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// The base of a stored item: its Id, version, timestamp and removal mark.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ObjectBase : NotifiableObject
    {
        private Guid m_id;
        private int m_version;
        private DateTime m_timestamp;
        private bool m_isRemoved;

        #region Properties

        [DataMember]
        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        [DataMember]
        public int Version
        {
            get { return m_version; }
            set { m_version = value; }
        }

        [DataMember]
        public DateTime Timestamp
        {
            get { return m_timestamp; }
            set { m_timestamp = value; }
        }

        [DataMember]
        public bool IsRemoved
        {
            get { return m_isRemoved; }
            set { m_isRemoved = value; }
        }
        #endregion

        /// <summary>
        /// Hashes the Id alone, which every subclass's Equals compares, so equal items hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return m_id.GetHashCode();
        }
    }
}
