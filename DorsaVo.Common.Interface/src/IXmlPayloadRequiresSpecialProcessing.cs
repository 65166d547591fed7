/*
 * Reads a payload from an XElement but writes it into a System.Xml XmlNode, so the two directions
 * use different XML APIs.
 */
namespace DorsaVo.Common.Interface
{
    #region Using Directives

    using System.Xml.Linq;

    #endregion Using Directives

    public interface IXmlPayloadRequiresSpecialProcessing
    {
        #region Public Methods and Operators
        void FromXml(XElement payloadElement);
        void ToXml(System.Xml.XmlNode payloadNode);

        #endregion Public Methods and Operators
    }
}
