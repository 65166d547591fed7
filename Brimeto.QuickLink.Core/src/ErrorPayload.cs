/*
 * Defines a message payload holding one string, Data, whose XmlPayload attribute sets CData to
 * true.
 */
namespace Brimeto.QuickLink.Core
{
   using DorsaVo.Common.Tools;

   public class ErrorPayload : MessagePayloadBase
   {
       #region Constructors and Destructors

       public ErrorPayload()
       {
       }

       #endregion

      #region Public Properties

      [XmlPayload(CData = true)]
      public string Data { get; set; }

      #endregion
   }
}
