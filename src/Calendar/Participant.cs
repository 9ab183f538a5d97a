/*
 * Holds a participant's email, name and status as a data-contract type and gives it value equality
 * over those three fields, shared by Equals, GetHashCode and the null-aware == and != overloads.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Calendar
{
    [DataContract]
    [Serializable]
    public class Participant : NotifiableObject, IEquatable<Participant>
    {
        private string m_email;
        private string m_name;
        private ParticipantStatus m_status;

        /// <summary>
        /// Sets Status to None explicitly; Email and Name stay null.
        /// </summary>
        public Participant()
        {
            Status = ParticipantStatus.None;
        }

        public Participant(string email, string name, ParticipantStatus status)
        {
            m_email = email;
            m_name = name;
            m_status = status;
        }

        [DataMember]
        public string Email
        {
            get { return m_email; }
            set { m_email = value; }
        }

        [DataMember]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        [DataMember]
        public ParticipantStatus Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        #region IEquatable Members

        /// <summary>
        /// Two distinct objects are equal when Email, Name and Status all match; the strings
        /// compare with ordinal ==.
        /// </summary>
        public bool Equals(Participant other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if ((object)other == null)
            {
                return false;
            }

            return Email == other.Email &&
                   Name == other.Name &&
                   Status == other.Status;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            // Exact runtime type is required, so a derived instance never equals a base
            // Participant, even with equal fields.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            Participant other = (Participant)obj;
            return Equals(other);
        }

        public override int GetHashCode()
        {
            // Folds in the same three fields Equals compares, so equal participants hash alike;
            // since XOR is symmetric, swapping Email and Name gives the same hash.
            return Email.GetObjectHashCode() ^
                   Name.GetObjectHashCode() ^
                   Status.GetHashCode();
        }

        /// <summary>
        /// ReferenceEquals first makes two nulls equal; one null is unequal; otherwise the typed
        /// Equals decides.
        /// </summary>
        public static bool operator ==(Participant obj1, Participant obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(Participant obj1, Participant obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Lets a Participant be compared with a value typed as object; it goes through
        /// Equals(object), which then demands the same runtime type.
        /// </summary>
        public static bool operator ==(Participant obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(Participant obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mirror of the previous overload with the Participant on the right, so Equals is called
        /// on obj2.
        /// </summary>
        public static bool operator ==(object obj1, Participant obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Participant obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion
    }
}
