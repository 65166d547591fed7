/*
 * Static facade over MessageTypeHelperSimple that forwards each message type. Methods that need
 * localized text or button images first resolve ILocalization or IButtonImages from
 * CreationFactory.Factory on every call and pass it along.
 */
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
    public static class MessageTypeHelper
    {
        public static LoggerLevel GetAppropriateLoggerLevel(MessageType messageType)
        {
            return DorsaVo.Common.Interface.MessageTypeHelperSimple.GetAppropriateLoggerLevel(messageType);
        }

        public static string GetDisplayText(MessageType messageType)
        {
            ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
            return DorsaVo.Common.Interface.MessageTypeHelperSimple.GetDisplayText(messageType, localization);
        }

        public static System.Drawing.Image GetStandardImage(MessageType messageType, ButtonImageSize size)
        { 
             // The image set is looked up at call time, so CreationFactory must already be able to
             // supply IButtonImages when this runs.
             IButtonImages buttonImages = CreationFactory.Factory.GetInterfacedInstance<IButtonImages>();
             return DorsaVo.Common.Interface.MessageTypeHelperSimple.GetStandardImage(messageType, size, buttonImages);
        }

        public static string GetStandardImageName(MessageType messageType)
        {
            return DorsaVo.Common.Interface.MessageTypeHelperSimple.GetStandardImageName(messageType);
        }
    }
}
