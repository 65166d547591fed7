// Stands in for the missing halves of RequiredAgent and RequiredAgents: the element name of one required agent.
namespace Brimeto.QuickLink.Messages.Management
{
    public partial class RequiredAgent
    {
        /// <summary>
        /// The element of one agent inside the list, as in &lt;RequiredAgent ID="61" Version="0" /&gt;.
        /// </summary>
        internal const string Singular = "RequiredAgent";
    }

    public partial class RequiredAgents
    {
        /// <summary>
        /// The element of each agent the list reads and writes.
        /// </summary>
        private const string Singular = RequiredAgent.Singular;
    }
}
