/*
 * Contract for a hosted control that is bound to a feature and a parent, can veto closing, and
 * exposes typed data and an image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Core.Ux
{
    public interface IStudioUserControl : IUserControl, IDisposable
    {
        IStudioUxFeature Feature { get; set; }
        Control Parent { get; set; }
        bool CanClose();
        T GetData<T>();
        Image GetImage(ButtonImageSize size);
    }
}
