using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// A base class that tells PropertyChanged listeners when a property set through SetValue
    /// changes. The event is not serialized.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NotifiableObject : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores value in field and raises PropertyChanged with propertyName, only when the value
        /// differs from the one stored.
        /// </summary>
        protected void SetValue<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
