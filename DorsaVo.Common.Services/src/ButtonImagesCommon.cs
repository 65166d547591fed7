/*
 * Constructing it hands IButtonImages the image and overlay constant types, this assembly's
 * resource base name and its own type.
 */
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services
{
    public class ButtonImagesCommon
    {
        public ButtonImagesCommon(IButtonImages buttonImages)
        {
            buttonImages.AddImagesFromType(typeof(ButtonImageConstants), typeof(ButtonOverlayConstants), Properties.Resources.ResourceManager.BaseName, this.GetType());
        }
    }
}
