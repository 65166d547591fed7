using System;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Data.Ux;
using DorsaVo.Common.Data;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Attribute that can be used to store validation rule usages on a class or a property in said class
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple=true)]
    public class XpoDataValidationRuleAttribute : Attribute
    {
        /// <summary>
        /// Stays null until the Rule setter accepts a type.
        /// </summary>
        private Type rule = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="XpoDataValidationRuleAttribute"/> class.
        /// </summary>
        /// <param name="rule">The validation rule type.</param>
        /// <param name="usage">Whether the rule is to be used for property level or for form level validation.</param>
        /// <param name="propertyDisplayName">The display name for error message purposes.</param>
        public XpoDataValidationRuleAttribute( Type rule, XpoValidationRuleUsage usage, string propertyDisplayName )
            : this(rule, usage)
        {
            // The chained constructor sets Required to false.
            this.PropertyDisplayName = propertyDisplayName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XpoDataValidationRuleAttribute"/> class.
        /// </summary>
        /// <param name="rule">The validation rule type.</param>
        /// <param name="usage">Whether the rule is for a single property or for the whole form.</param>
        /// <param name="required">if set to <c>true</c> Indicates whether a value is required and null is only permitted if false.</param>
        public XpoDataValidationRuleAttribute( Type rule, XpoValidationRuleUsage usage, bool required )
        {
            // Usage must be assigned before Rule, because the Rule setter checks the type against
            // Usage. Swapping these lines would check it against the default Usage.
            this.Usage = usage;
            this.Required = required;
            this.Rule = rule;
            // Both limits start at 0. Named arguments on the attribute can set them.
            MaxIntValue = 0;
            MinIntValue = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XpoDataValidationRuleAttribute"/> class.
        /// </summary>
        /// <param name="rule">The validation rule type.</param>
        /// <param name="usage">Whether the rule is for a single property or for the whole form.</param>
        public XpoDataValidationRuleAttribute( Type rule, XpoValidationRuleUsage usage )
            : this(rule, usage, false)
        {
        }

        /// <summary>
        /// Gets or sets the max int value.
        /// </summary>
        /// <value>The max int value.</value>
        public int MaxIntValue { get; set; }

        /// <summary>
        /// Gets or sets the min int value.
        /// </summary>
        /// <value>The min int value.</value>
        public int MinIntValue { get; set; }

        /// <summary>
        /// Gets or sets the display name to be used in error messages (must be specified when property display name
        /// is not available or appropriate at the validation rule constructor run time).
        /// </summary>
        /// <value>The display name for error messages.</value>
        public string PropertyDisplayName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [required].
        /// </summary>
        /// <value><c>true</c> if [required]; otherwise, <c>false</c>.</value>
        public bool Required { get; set; }

        /// <summary>
        /// Gets or sets the rule.
        /// </summary>
        /// <value>The rule.</value>
        public Type Rule
        {
            get { return rule; }
            set
            {
                // IsSubclassOf is strict, so the base types themselves are rejected and only types
                // derived from them pass. Interfaces are not considered.
                if ((Usage == XpoValidationRuleUsage.Layout && value.IsSubclassOf(typeof(LayoutValidationRuleBase))) ||
                    (Usage == XpoValidationRuleUsage.Column && value.IsSubclassOf(typeof(QPColumnValidationRule))))
                {
                    rule = value;
                }
                else if( Usage == XpoValidationRuleUsage.Layout )
                {
                    // Attribute constructors run when the attribute is read through reflection, so
                    // this surfaces then, not at compile time.
                    throw new InvalidOperationException( "QP generic database validation rules must derive from LayoutValidationRuleBase<T>" );
                }
                else if( Usage == XpoValidationRuleUsage.Column )
                {
                    throw new InvalidOperationException("QP generic database column validation rules must subclass QPColumnValidationRule" );
                }
                else
                {
                    // Any other Usage value rejects every rule type.
                    throw new InvalidOperationException(string.Format("Do not have support for XpoValidationRuleUsage = {0}", Usage));
                }
            }
        }

        /// <summary>
        /// Gets or sets the usage.
        /// </summary>
        /// <value>The usage.</value>
        public XpoValidationRuleUsage Usage { get; set; }
    }
}
