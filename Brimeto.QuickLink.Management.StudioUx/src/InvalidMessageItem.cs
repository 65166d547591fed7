/*
 * Pairs a display name with an InvalidMessage value so both travel together in one list entry; the
 * name is what a list control shows.
 */
namespace Brimeto.QuickLink.Management.StudioUx
{
    /// <summary>
    /// Instances represent an option in a dropdown list.
    /// </summary>
    internal class InvalidMessageItem
    {
        /* Constructor */
        /***************/
        internal InvalidMessageItem(string name, InvalidMessage invalidMessage)
        {
            this.Name = name;
            this.InvalidMessage = invalidMessage;
        }

        /* Properties */
        /**************/
        public InvalidMessage InvalidMessage { get; private set; }
        public string Name { get; private set; }

        /* Methods */
        /***********/
        public override string ToString()
        {
            // Returns the stored name as is, so a null name gives null.
            return Name;
        }
    }
}
