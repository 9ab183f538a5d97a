/*
 * Holds a calendar category's name, icon index and background colour, where each setter passes its
 * new value and a constant property name to the base SetValue, and the colour is kept as a packed
 * ARGB integer.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

using PELDEBEX.ServerCluster.Object;
using PropertyNames = PELDEBEX.ServerCluster.Calendar.Constants.CalendarCategoryConstants;

namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>
    /// The summary class for a calendar category.
    /// </summary>
    [DataContract]
    [Serializable]
    [Item("CalendarCategory")]
    public class CalendarCategory : ObjectBase
    {
        /// <summary>
        /// The name of the category.
        /// </summary>
        [Field("Name")]
        protected string m_name;

        [Field("IconIndex")]
        protected int m_iconIndex;

        [Field("BackgroundColour")]
        protected int m_backgroundColour;

        [DataMember]
        public string Name
        {
            get { return m_name; }
            set
            {
                SetValue(ref m_name, value, PropertyNames.Name);
            }
        }

        [DataMember]
        public int IconIndex
        {
            get { return m_iconIndex; }
            set
            {
                SetValue(ref m_iconIndex, value, PropertyNames.IconIndex);
            }
        }

        [DataMember]
        public Color BackgroundColour
        {
            get
            {
                return Color.FromArgb(m_backgroundColour);
            }
            set
            {
                // Storing ToArgb's integer drops a colour's name: Color.Red becomes 0xFFFF0000,
                // stored as -65536, and FromArgb returns the same channels with IsNamedColor
                // false.
                SetValue(ref m_backgroundColour, value.ToArgb(), PropertyNames.BackgroundColour);
            }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CalendarCategory() : base() { }
    }
}
