/*
 * Exposes InvalidMessage values to callers: GetTemplate returns the template text
 * InvalidMessagesHelper gives for one value, and GetTemplateList pairs every enum value with its
 * display string.
 */
#pragma warning disable 0618
using System;
using System.Collections.Generic;

namespace Brimeto.QuickLink.Management.StudioUx
{
    internal class InvalidMessageTemplate
    {
        public InvalidMessageTemplate()
        {

        }
        internal string GetTemplate(InvalidMessage invalidMessage)
        {
            return InvalidMessagesHelper.Template(invalidMessage);
        }

        internal List<InvalidMessageItem> GetTemplateList()
        {
            List<InvalidMessageItem> templates = new List<InvalidMessageItem>();
            // One item per value that Enum.GetValues returns, so a new enum member is listed here
            // with no change to this code.
            foreach (InvalidMessage i in Enum.GetValues(typeof(InvalidMessage)))
            {
                templates.Add(new InvalidMessageItem(InvalidMessagesHelper.DisplayString(i), i));
            }
            return templates;
        }
    }
}
#pragma warning restore 0618
