/*
 * Turns InvalidMessage values into readable labels and into sample message text for them.
 * DisplayString gives fixed labels for two values and derives the rest from the enum name.
 * Template returns text for four values and throws for any other. Its incomplete-XML case builds
 * and serializes a real echo message, then cuts off its end.
 */
using Brimeto.QuickLink.Core;
using QPen = DorsaVo.Common.Tools.StringHelper;

namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class InvalidMessagesHelper
    {
        public static string DisplayString(InvalidMessage invalidMessage)
        {
            var retVal = string.Empty;

            switch (invalidMessage)
            {
                case InvalidMessage.IncompleteXml:
                    {
                        retVal = "Incomplete XML";
                        break;
                    }
                case InvalidMessage.NoXmlSchema:
                    {
                        retVal = "No XML schema";
                        break;
                    }
                default:
                    {
                        // Every value without its own case is labelled by passing its enum name to
                        // QPen.SentenceFromCamelCapped.
                        retVal = QPen.SentenceFromCamelCapped(invalidMessage.ToString());
                        break;
                    }
            }

            return retVal;
        }


        public static string Template(InvalidMessage invalidMessage)
        {
            var retVal = string.Empty;

            switch (invalidMessage)
            {
                case InvalidMessage.Custom:
                    {
                        // Custom is the one value mapped to an empty template.
                        retVal = string.Empty;
                        break;
                    }
                case InvalidMessage.IncompleteXml:
                    {
                        retVal = GetIncompleteXml();
                        break;
                    }
                case InvalidMessage.NoXmlSchema:
                    {
                        retVal = "Dummy string";
                        break;
                    }
                case InvalidMessage.BlankValues:
                    {
                        retVal = GetBlankValues();
                        break;
                    }
                default:
                    {
                        // Values with no template throw instead of returning empty text, so
                        // callers must only pass the four handled values.
                        throw new System.InvalidOperationException(
                            string.Format(@"The message template for {0} has not been defined in InvalidMessagesHelper.", invalidMessage));
                    }
            }

            return retVal;
        }

        static string GetIncompleteXml()
        {
            // A complete message is serialized first, so the cut text below starts as genuine
            // serializer output.
            var msg = new QuickLinkMessage<EchoPayload>(new EchoPayload("Please create this message from scratch."), 
                101, 254, DorsaVo.Common.Interface.MustRespondType.NotReply, new MessageVector(MessageVectorEnum.PcvToSdm));
            var retVal = msg.ToXmlString();
            
            // drop final 12 chars to make final payload element unclosed,
            // so message is not really XML.
            retVal = retVal.Remove(retVal.Length - 12);

            return retVal;
        }

        static string GetBlankValues()
        {
            // Three empty elements side by side with no enclosing root element.
            return "<msgid></msgid><msgvec></msgvec><mustrespondtype></mustrespondtype>";
        }

    }
}
