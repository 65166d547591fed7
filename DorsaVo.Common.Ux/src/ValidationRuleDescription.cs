// Stands in for the missing ValidationRuleDescription: the name and description of one column validation rule.
namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// A localized rule name with its description, as listed by QPColumnValidationRule.
    /// </summary>
    public class ValidationRuleDescription
    {
        public ValidationRuleDescription(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; private set; }

        public string Description { get; private set; }
    }
}
