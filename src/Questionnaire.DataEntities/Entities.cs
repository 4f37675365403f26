namespace Questionnaire.DataEntities
{
    using System.ComponentModel;

    /// <summary>
    /// 数据层实体
    /// </summary>
    public class Entities : INotifyPropertyChanged, INotifyPropertyChanging
    {
        /// <summary>
        /// Shared event args for property changing notifications.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        /// <summary>
        /// Occurs when a property value is about to be changed.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the property changing.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // Without handlers nothing is sent. The change tracker receives these notices only
            // after it subscribes.
            if ((this.PropertyChanging != null))
            {
                // Every changing notice reuses one args object with an empty property name.
                // Listeners learn only that some property is about to change, not which one.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Sends the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // Unlike the changing notice, this one names the property that changed.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
