// Stands in for the missing DebugTestingManagerItem: one registered debug setting and its default value.
namespace DorsaVo.Common.Services
{
    /// <summary>
    /// A debug setting registered with DebugTestingManager: its name and the default value given
    /// at registration.
    /// </summary>
    internal class DebugTestingManagerItem
    {
        internal DebugTestingManagerItem(string name, object value)
        {
            Name = name;
            Value = value;
        }

        internal string Name { get; private set; }

        internal object Value { get; private set; }
    }
}
