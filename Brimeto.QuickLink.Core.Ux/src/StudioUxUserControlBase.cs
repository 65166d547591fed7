/*
 * Base user control for studio features: it carries a feature through the Feature property and
 * exposes that feature's data and images. Derived controls override CanClose, Finalization and
 * Initialize to add their own behaviour.
 */
namespace Brimeto.QuickLink.Core.Ux
{
    using System;
    using System.Drawing;

    using DevExpress.XtraEditors;

    using EmbeddedResources;

    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Ux;

    public class StudioUxUserControlBase : XtraUserControl, IStudioUserControl
    {
        public StudioUxUserControlBase()
        {
            this.InitializeComponent();
        }

        public IStudioUxFeature Feature { get; set; }

        public virtual bool CanClose()
        {
            return true;
        }

        public virtual void Finalization()
        {
        }

        /// <summary>
        /// Returns default(T) when no feature or no data is set. The runtime type must equal T
        /// exactly, so a T that is a base class or interface of the data, such as IList&lt;int&gt;
        /// for a List&lt;int&gt;, throws.
        /// </summary>
        public T GetData<T>()
        {
            if (this.Feature == null || this.Feature.Data == null)
            {
                return default(T);
            }
            if (this.Feature.Data.GetType() != typeof(T))
            {
                throw new InvalidOperationException(string.Format(StringTable.GetString(898), typeof(T), this.Feature.Data.GetType()));
            }

            return (T)this.Feature.Data;
        }

        /// <summary>
        /// Reads through Feature, so Feature must be assigned before this is called.
        /// </summary>
        public Image GetImage(ButtonImageSize size)
        {
            return this.Feature.GetImage(size);
        }

        public virtual void Initialize()
        {
            // Makes the control fill its parent before the skin is reset.
            this.Dock = System.Windows.Forms.DockStyle.Fill;

            FormSkinningTools.ForceSkinReset();
        }

        /// <summary>
        /// Implemented explicitly so that interface callers set the underlying WinForms parent
        /// directly.
        /// </summary>
        System.Windows.Forms.Control IStudioUserControl.Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on the disposing path, not from a
            // finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
