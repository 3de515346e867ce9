/*
 * Holds one selective charge rule row as a bindable object: a product, a numeric value, a
 * comparison rule, a color and a warning flag. Each setter stores its value and then raises
 * PropertyChanged so bound views refresh, and Clone or ShallowCopy give a field-by-field copy.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace ChargingHole.Core.SelectiveChargeRule
{
    public class SelectiveChargeRuleRow : INotifyPropertyChanged, ICloneable
    {
        public enum ConditionRule
        {
            greatherThan, lastThanEquals
        }
        /// <summary>
        /// With no initializer this starts as greatherThan, the enum's first member.
        /// </summary>
        private ConditionRule conditionRule;

        public ChargingHole.Core.Products.Product ProductType
        {
            get => productType;
            set
            {
                productType = value;
                RaisePropertyChanged("ProductType");
            }
        }

        public double ParamterValue1
        {
            get => paramterValue1;
            // The event is raised on every assignment, even when the new value equals the old one.
            set
            {
                paramterValue1 = value;
                RaisePropertyChanged("ParamterValue1");
            }
        }

        public ConditionRule ConditionRuleRow
        {
            get => conditionRule;
            set
            {
                conditionRule = value;
                RaisePropertyChanged("ConditionRule");
            }
        }

        public Color Color
        {
            get => color;
            set
            {
                color = value;
                RaisePropertyChanged("Color");
            }
        }

        public bool Warning
        {
            get => warning;
            set
            {
                warning = value;
                RaisePropertyChanged("Warning");
            }
        }

        private Products.Product productType = null;
        private double paramterValue1 = 0;
        private Color color = Color.White;
        private bool warning = false;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// MemberwiseClone copies fields only, so the copy shares the same Product instance and the
        /// handlers subscribed to PropertyChanged at cloning time.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// The as cast cannot yield null, because MemberwiseClone keeps the runtime type.
        /// </summary>
        public SelectiveChargeRuleRow ShallowCopy()
        {
            return this.Clone() as SelectiveChargeRuleRow;
        }

        private void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional call skips raising when there are no subscribers.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
