using System;
using PELDEBEX.ServerCluster.Object;
using System.Data.SqlTypes;

namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// A class represent for the shared calendar info
    /// </summary>
    [Serializable]
    [Item("SharedCalendar", true)]
    public class SharedCalendar : ObjectBase
    {
        /// <summary>
        /// This field holds the value of OwnerId.
        /// </summary>
        private Guid m_onwerId;
        private Guid m_subscriberUserId;

        /// <summary>
        /// Owner Id
        /// </summary>
        [Field("OwnerId")]
        public Guid OwnerId {
            // OwnerId and SubscriberUserId together record that the owner's calendar is shared
            // with one subscriber.
            get { return m_onwerId; }
            set { m_onwerId = value; }
        }

        /// <summary>
        /// Subscriber Id
        /// </summary>
        [Field("SubscriberUserId")]
        public Guid SubscriberUserId {
            get { return m_subscriberUserId; }
            set { m_subscriberUserId = value; }
        }
    }
}
