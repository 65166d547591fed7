namespace Brimeto.QuickLink.Core
{
    using System.Linq;
    using System.Xml.Linq;
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Tools;

    /// <summary>
    /// Unexpected response for QuickLink message.
    /// </summary>
    public class UnexpectedResponse
    {
        /// <summary>
        /// Backing field for Text, kept apart so an empty value can fall back to the English text.
        /// </summary>
        private string text;

        /// <summary>
        /// Constructor.
        /// </summary>
        public UnexpectedResponse()
        {
            // New responses default to Warning, which Successful treats as success.
            Level = MessageType.Warning;
        }

        /// <summary>
        /// Gets or sets the error text.
        /// </summary>
        public string Text
        {
            get
            {
                // Null or empty text falls back to TextEnUS, so callers always get the English
                // text when no other text was given.
                if (string.IsNullOrEmpty(text))
                {
                    return TextEnUS;
                }
                else
                {
                    return text;
                }
            }

            set
            {
                text = value;
            }
        }

        /// <summary>
        /// Is the unexpected response successful?
        /// </summary>
        public bool Successful 
        {
            get
            {
                // Only Error and Fatal count as failures; every other level, including Warning, is
                // reported as successful.
                switch (Level)
                {
                    case MessageType.Error:
                    case MessageType.Fatal:
                        return false;

                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the error text in en us.
        /// </summary>
        public string TextEnUS { get; set; }

        /// <summary>
        /// Gets or sets the error level.
        /// </summary>
        public MessageType Level { get; set; }

        /// <summary>
        /// Gets or sets the special instruction.
        /// </summary>
        public UnexpectedResponseSpecialType SpecialInstruction { get; set; }

        /// <summary>
        /// Initialize from xml.
        /// </summary>
        /// <param name="document">document to pull from.</param>
        public void FromXml(XDocument document)
        {
            // Text is read before TextEnUS, but because the getter falls back lazily, an empty
            // Text still returns the English text once it is set.
            Text = MessageUnexpectedResponseHelper.GetText(document);
            TextEnUS = MessageUnexpectedResponseHelper.GetTextEnUS(document);
            Level = MessageUnexpectedResponseHelper.GetLevel(document);
            SpecialInstruction = MessageUnexpectedResponseHelper.GetSpecialInstruction(document);
        }
    }
}
