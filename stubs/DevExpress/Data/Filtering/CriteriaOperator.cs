// Stand-in for DevExpress.Data.Filtering criteria: CriteriaOperator (with Parse), BinaryOperator, GroupOperator and the other operators a parsed criteria string can hold.
namespace DevExpress.Data.Filtering
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.Data.Filtering.Helpers;

    /// <summary>
    /// A condition or value over an object's properties. Parse reads the criteria language:
    /// properties (Name, [Name], A.B), parameters (?), literals ('text', 12, 1.5, True, null,
    /// #2020-01-31#, {guid}), = == &lt;&gt; != &lt; &lt;= &gt; &gt;=, Like, Not Like, Is [Not] Null,
    /// [Not] In (..), [Not] Between(a, b), And/Or/Not (&amp;&amp; || !), parentheses, the functions
    /// Contains, StartsWith, EndsWith, IsNull, IsNullOrEmpty, Upper, Lower, and Count().
    /// ToString writes the same language back.
    /// </summary>
    public abstract class CriteriaOperator
    {
        /// <summary>Each ? takes the next parameter. An empty string gives null (no condition).</summary>
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            return new CriteriaParser(criteria, parameters).Parse();
        }

        internal abstract object Evaluate(EvaluationContext context, object target);

        internal static string ToText(CriteriaOperator operand)
        {
            if (ReferenceEquals(operand, null))
            {
                return "null";
            }

            string text = operand.ToString();
            return operand is GroupOperator || operand is BinaryOperator || operand is InOperator || operand is BetweenOperator ? "(" + text + ")" : text;
        }
    }

    /// <summary>
    /// The stub's BinaryOperatorType has only the comparison members and Like. DevExpress's enum
    /// also has arithmetic and bitwise members such as Plus, Minus, Multiply, Divide, Modulo and
    /// BitwiseAnd.
    /// </summary>
    public enum BinaryOperatorType
    {
        Equal,
        NotEqual,
        Greater,
        Less,
        LessOrEqual,
        GreaterOrEqual,
        Like
    }

    /// <summary>
    /// In this stub GroupOperatorType is internal and has only And and Or, while DevExpress makes
    /// GroupOperatorType public and also has a public GroupOperator constructor that takes it, so
    /// callers here can only build And groups.
    /// </summary>
    internal enum GroupOperatorType
    {
        And,
        Or
    }

    /// <summary>
    /// UnaryOperatorType here is internal and has only Not and IsNull. In DevExpress it is public
    /// and also has Minus, Plus and BitwiseNot.
    /// </summary>
    internal enum UnaryOperatorType
    {
        Not,
        IsNull
    }

    /// <summary>
    /// Only seven functions exist in this stub. DevExpress's FunctionOperatorType has many more,
    /// such as Iif, Len, Substring, Trim and Concat, so criteria that use them cannot be built or
    /// evaluated here.
    /// </summary>
    internal enum FunctionOperatorType
    {
        Contains,
        StartsWith,
        EndsWith,
        IsNull,
        IsNullOrEmpty,
        Upper,
        Lower
    }

    /// <summary>
    /// Count is the only aggregate in this stub. DevExpress's Aggregate also has Exists, Min, Max,
    /// Avg and Sum.
    /// </summary>
    internal enum Aggregate
    {
        Count
    }

    /// <summary>A property of the object the criteria is evaluated on; dots walk into referenced objects.</summary>
    internal sealed class OperandProperty : CriteriaOperator
    {
        /// <summary>
        /// OperandProperty, OperandValue, UnaryOperator, InOperator, BetweenOperator,
        /// FunctionOperator and AggregateOperand are internal in this stub. In DevExpress they are
        /// public classes that callers can construct and inspect.
        /// </summary>
        internal OperandProperty(string propertyName)
        {
            this.PropertyName = propertyName;
        }

        internal string PropertyName { get; private set; }

        public override string ToString()
        {
            return "[" + this.PropertyName + "]";
        }

        internal override object Evaluate(EvaluationContext context, object target)
        {
            return EvaluationContext.GetMemberValue(target, this.PropertyName);
        }
    }

    internal sealed class OperandValue : CriteriaOperator
    {
        internal OperandValue(object value)
        {
            this.Value = value;
        }

        internal object Value { get; private set; }

        public override string ToString()
        {
            return EvaluationContext.FormatValue(this.Value);
        }

        internal override object Evaluate(EvaluationContext context, object target)
        {
            return this.Value;
        }
    }

    public class BinaryOperator : CriteriaOperator
    {
        /// <summary>
        /// This constructor and the operand and type properties below are internal, or have private
        /// setters. DevExpress exposes a public BinaryOperator(CriteriaOperator, CriteriaOperator,
        /// BinaryOperatorType) constructor and public, settable LeftOperand, RightOperand and
        /// OperatorType.
        /// </summary>
        internal BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type)
        {
            this.LeftOperand = leftOperand;
            this.RightOperand = rightOperand;
            this.OperatorType = type;
        }

        public BinaryOperator(string propertyName, object value)
            : this(propertyName, value, BinaryOperatorType.Equal)
        {
        }

        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
            : this(new OperandProperty(propertyName), new OperandValue(value), type)
        {
        }

        internal CriteriaOperator LeftOperand { get; private set; }

        internal CriteriaOperator RightOperand { get; private set; }

        internal BinaryOperatorType OperatorType { get; private set; }

        public override string ToString()
        {
            string[] signs = { "=", "<>", ">", "<", "<=", ">=", "Like" };
            return ToText(this.LeftOperand) + " " + signs[(int)this.OperatorType] + " " + ToText(this.RightOperand);
        }

        internal override object Evaluate(EvaluationContext context, object target)
        {
            object left = this.LeftOperand.Evaluate(context, target);
            object right = this.RightOperand.Evaluate(context, target);

            // A property stored through a ValueConverter also matches a value given in storage form.
            OperandProperty leftProperty = this.LeftOperand as OperandProperty;
            OperandProperty rightProperty = this.RightOperand as OperandProperty;
            if (leftProperty != null && right != null)
            {
                left = EvaluationContext.ToStorageForm(target, leftProperty.PropertyName, left, right.GetType());
            }
            else if (rightProperty != null && left != null)
            {
                right = EvaluationContext.ToStorageForm(target, rightProperty.PropertyName, right, left.GetType());
            }

            if (this.OperatorType == BinaryOperatorType.Like)
            {
                return context.Like(left, right);
            }

            if (this.OperatorType == BinaryOperatorType.Equal || this.OperatorType == BinaryOperatorType.NotEqual)
            {
                return context.AreEqual(left, right) == (this.OperatorType == BinaryOperatorType.Equal);
            }

            int? order = context.Compare(left, right);
            if (!order.HasValue || left == null || right == null)
            {
                return false;
            }

            switch (this.OperatorType)
            {
                case BinaryOperatorType.Greater: return order > 0;
                case BinaryOperatorType.Less: return order < 0;
                case BinaryOperatorType.LessOrEqual: return order <= 0;
                default: return order >= 0;
            }
        }
    }

    /// <summary>And/Or over its operands; null operands are left out, and an empty group is true.</summary>
    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(params CriteriaOperator[] operands)
            : this(GroupOperatorType.And, operands)
        {
        }

        internal GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
        {
            this.OperatorType = type;
            this.Operands = (operands ?? new CriteriaOperator[0]).Where(o => !ReferenceEquals(o, null)).ToList();
        }

        internal GroupOperatorType OperatorType { get; private set; }

        internal IList<CriteriaOperator> Operands { get; private set; }

        public override string ToString()
        {
            return string.Join(this.OperatorType == GroupOperatorType.And ? " And " : " Or ", this.Operands.Select(o => o is GroupOperator ? "(" + o + ")" : o.ToString()));
        }

        internal override object Evaluate(EvaluationContext context, object target)
        {
            return this.OperatorType == GroupOperatorType.And
                ? this.Operands.All(o => EvaluationContext.IsTrue(o.Evaluate(context, target)))
                : this.Operands.Count == 0 || this.Operands.Any(o => EvaluationContext.IsTrue(o.Evaluate(context, target)));
        }
    }

    internal sealed class UnaryOperator : CriteriaOperator
    {
        internal UnaryOperator(UnaryOperatorType type, CriteriaOperator operand)
        {
            this.OperatorType = type;
            this.Operand = operand;
        }

        internal UnaryOperatorType OperatorType { get; private set; }

        internal CriteriaOperator Operand { get; private set; }

        public override string ToString()
        {
            return this.OperatorType == UnaryOperatorType.Not ? "Not " + ToText(this.Operand) : ToText(this.Operand) + " Is Null";
        }

        internal override object Evaluate(EvaluationContext context, object target)
        {
            object value = this.Operand.Evaluate(context, target);
            return this.OperatorType == UnaryOperatorType.Not ? !EvaluationContext.IsTrue(value) : value == null;
        }
    }

    internal sealed class InOperator : CriteriaOperator
    {
        internal InOperator(CriteriaOperator leftOperand, params CriteriaOperator[] values)
        {
            this.LeftOperand = leftOperand;
            this.Operands = values.ToList();
        }

        internal CriteriaOperator LeftOperand { get; private set; }

        internal IList<CriteriaOperator> Operands { get; private set; }

        public override string ToString()
        {
            return ToText(this.LeftOperand) + " In (" + string.Join(", ", this.Operands.Select(ToText)) + ")";
        }

        internal override object Evaluate(EvaluationContext context, object target)
        {
            object value = this.LeftOperand.Evaluate(context, target);
            return this.Operands.Any(o => context.AreEqual(value, o.Evaluate(context, target)));
        }
    }

    internal sealed class BetweenOperator : CriteriaOperator
    {
        internal BetweenOperator(CriteriaOperator testExpression, CriteriaOperator beginExpression, CriteriaOperator endExpression)
        {
            this.TestExpression = testExpression;
            this.BeginExpression = beginExpression;
            this.EndExpression = endExpression;
        }

        internal CriteriaOperator TestExpression { get; private set; }

        internal CriteriaOperator BeginExpression { get; private set; }

        internal CriteriaOperator EndExpression { get; private set; }

        public override string ToString()
        {
            return ToText(this.TestExpression) + " Between(" + ToText(this.BeginExpression) + ", " + ToText(this.EndExpression) + ")";
        }

        internal override object Evaluate(EvaluationContext context, object target)
        {
            object value = this.TestExpression.Evaluate(context, target);
            int? fromBegin = context.Compare(value, this.BeginExpression.Evaluate(context, target));
            int? toEnd = context.Compare(value, this.EndExpression.Evaluate(context, target));
            return value != null && fromBegin >= 0 && toEnd <= 0;
        }
    }

    internal sealed class FunctionOperator : CriteriaOperator
    {
        internal FunctionOperator(FunctionOperatorType type, params CriteriaOperator[] operands)
        {
            this.OperatorType = type;
            this.Operands = operands.ToList();
        }

        internal FunctionOperatorType OperatorType { get; private set; }

        internal IList<CriteriaOperator> Operands { get; private set; }

        public override string ToString()
        {
            return this.OperatorType + "(" + string.Join(", ", this.Operands.Select(ToText)) + ")";
        }

        internal override object Evaluate(EvaluationContext context, object target)
        {
            object[] values = this.Operands.Select(o => o.Evaluate(context, target)).ToArray();
            string text = values.Length > 0 && values[0] != null ? values[0].ToString() : null;
            string part = values.Length > 1 && values[1] != null ? values[1].ToString() : null;
            StringComparison comparison = context.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            switch (this.OperatorType)
            {
                case FunctionOperatorType.Contains: return text != null && part != null && text.IndexOf(part, comparison) >= 0;
                case FunctionOperatorType.StartsWith: return text != null && part != null && text.StartsWith(part, comparison);
                case FunctionOperatorType.EndsWith: return text != null && part != null && text.EndsWith(part, comparison);
                case FunctionOperatorType.IsNull: return values.Length > 1 ? values[0] ?? values[1] : (object)(values[0] == null);
                case FunctionOperatorType.IsNullOrEmpty: return string.IsNullOrEmpty(text);
                case FunctionOperatorType.Upper: return text == null ? null : text.ToUpperInvariant();
                default: return text == null ? null : text.ToLowerInvariant();
            }
        }
    }

    /// <summary>An aggregate over the whole set of objects, such as Count() in Session.Evaluate.</summary>
    internal sealed class AggregateOperand : CriteriaOperator
    {
        internal AggregateOperand(Aggregate type)
        {
            this.AggregateType = type;
        }

        internal Aggregate AggregateType { get; private set; }

        public override string ToString()
        {
            return this.AggregateType + "()";
        }

        internal override object Evaluate(EvaluationContext context, object target)
        {
            throw new NotSupportedException(this + " is evaluated over a set of objects, not on one object.");
        }
    }
}
