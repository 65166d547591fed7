/*
 * Marks a payload as carrying JSON by setting IsJson when it is constructed.
 */
namespace Brimeto.QuickLink.Core
{
    public class JsonPayload : MessagePayloadBase
    {
        #region constructor
        public JsonPayload()
            : base()
        {
            IsJson = true;
        }
        #endregion
    }
}
