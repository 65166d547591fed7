// Stands in for the missing BackupNames: XML attribute names of the backup log lists.
namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public static class BackupNames
    {
        /// <summary>
        /// The attribute holding the product's numeric value.
        /// </summary>
        public const string Type = "Type";

        /// <summary>
        /// The attribute holding the product's name.
        /// </summary>
        public const string Product = "Product";
    }
}
