/*
 * Adapts the shared dialog-based exception handler for QuickLink. Processing is left entirely to
 * the base class. Only the sending step is overridden: it forwards the dialog's user data, detail
 * text and sender email, together with the product's endpoint and credentials from resources, to
 * ExceptionHandlerHelper.
 */
using System;
using System.Drawing;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.Core.ExceptionHandler;
using Brimeto.QuickLink.Core.Properties;

namespace Brimeto.QuickLink.Core.Ux
{
    /// <summary>
    /// The QuickLink Brimeto specific exception handler.
    /// </summary>
    public class QuickLinkExceptionHandlerUx : DxExceptionHandler
    {
        public QuickLinkExceptionHandlerUx(ILogger logger, ILocalization localization, IConfigurationStore configurationStore) : base(logger, localization, configurationStore)
        {
        }

        public override ExceptionHandlerProcessResult Process(Exception exception, ExceptionHandlerArgs args)
        {
            return base.Process(exception, args);
        }

        protected override void SendException(Exception exception, DxThreadExceptionDialog dialog)
        {
            // No image is attached, so null is passed in its place.
            Image image = null;
            ExceptionHandlerHelper.SendException(exception, image, dialog.UserDefined.Data, dialog.DetailText, dialog.FromEmail,
                Strings.ExceptionHandlerUrl, Strings.AuthKey, Strings.AuthUID);
        }
    }
}
