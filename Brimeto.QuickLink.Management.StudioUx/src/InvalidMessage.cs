/*
 * Defines an internal enum whose four values default to 0 through 3.
 */
namespace Brimeto.QuickLink.Management.StudioUx
{
    internal enum InvalidMessage
    {
        Custom,
        NoXmlSchema,
        IncompleteXml,
        BlankValues,
    }
}
