/*
 * Provides a base for view models that raise PropertyChanged and PropertyChanging through virtual
 * helpers. In debug builds each helper first checks the property name, then fires only when a
 * handler is attached and SuppressPropertyChanged is false. Data-contract serialization keeps
 * object references and leaves the suppression flag out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace logger.zennevia.wpf
{
	/// <summary>
	/// Use in a ViewModel to get Binding events from TextBox and such.
	/// </summary>
	[DataContract(IsReference = true)]
    public abstract class PropertyChangeAware : INotifyPropertyChanged
    {
        #region Suppress property changed
        /// <summary>
        /// Setting this to true silences both events, not only PropertyChanged; because it is not
        /// serialized, a deserialized instance starts with it false.
        /// </summary>
        [IgnoreDataMember]
        public bool SuppressPropertyChanged { get; set; }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        ///     Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        [DebuggerNonUserCode]
        protected virtual void OnPropertyChanged(string propertyName)
        {
            VerifyProperty(propertyName);

            // Changes made while suppression is on are not queued, so nothing is replayed to
            // handlers when it is turned back off.
            if (PropertyChanged != null && !SuppressPropertyChanged)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        ///     Raises the PropertyChanging event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        [DebuggerNonUserCode]
        protected virtual void OnPropertyChanging(string propertyName)
        {
            VerifyProperty(propertyName);

            if (PropertyChanging != null && !SuppressPropertyChanged)
                PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
        }

        /// <summary>
        /// The whole call is removed when DEBUG is not defined. Unlike a public-only lookup, this
        /// search also takes non-public instance properties, so protected or private properties
        /// pass; static properties and unknown names fail the assertion.
        /// </summary>
        [Conditional("DEBUG")]
        private void VerifyProperty(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                return;

            Type type = GetType();

            IEnumerable<PropertyInfo> matchingProperties = from p in type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                                                           where p.Name == propertyName
                                                           select p;
            if (!matchingProperties.Any())
            {
                string message = "OnPropertyChanged was invoked with invalid property name {0}. {0} is not a property of {1}.";
                message = string.Format(CultureInfo.CurrentCulture, message, propertyName, type.FullName);

                Debug.Assert(false, message);
            }
        }
        #endregion
    }
}
