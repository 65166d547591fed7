// Stand-in for DevExpress.Data.Filtering.Helpers ExpressionEvaluator and EvaluatorContextDescriptorDefault (client-side criteria evaluation).
namespace DevExpress.Data.Filtering.Helpers
{
    using System;

    /// <summary>Describes the objects an evaluator reads: their properties are found by name on each object.</summary>
    public class EvaluatorContextDescriptorDefault
    {
        public EvaluatorContextDescriptorDefault(Type objectType)
        {
            this.ObjectType = objectType;
        }

        public Type ObjectType { get; private set; }
    }

    /// <summary>Evaluates a criteria on single objects; a condition gives a bool (no criteria gives true).</summary>
    public class ExpressionEvaluator
    {
        private readonly CriteriaOperator criteria;
        private readonly EvaluationContext context;

        public ExpressionEvaluator(EvaluatorContextDescriptorDefault descriptor, CriteriaOperator criteria, bool caseSensitive)
        {
            this.criteria = criteria;
            this.context = new EvaluationContext(caseSensitive);
        }

        public object Evaluate(object theObject)
        {
            return ReferenceEquals(this.criteria, null) ? true : this.criteria.Evaluate(this.context, theObject);
        }
    }
}
