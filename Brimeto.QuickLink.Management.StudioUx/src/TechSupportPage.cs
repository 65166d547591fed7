/*
 * A studio tab page whose XtraTabControl is filled by StandardTechSupportPages through the
 * ITechSupportControl callback CreateTechSupportPage. The constructor takes the helper from
 * CreationFactory, turns off FileTrak and database information, and points the callback at this
 * page. Initialize docks the page, resets skins, then has the helper build and refresh its pages
 * under a wait cursor. The remaining members meet the studio control interfaces, mostly by reading
 * from Feature.
 */
#pragma warning disable 0618
namespace Brimeto.QuickLink.Management.StudioUx
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Ux;
    using DorsaVo.Common.Services;
    
    using Brimeto.QuickLink.Core.Ux;
    
    using DevExpress.XtraTab;

    /// <summary>
    ///  The tech support page.
    /// </summary>
    [StudioUxFeatureAttribute("TechSupportPage", "TechSupportPageText", "Image.Common.Gear", "RibbonPageTools", "RibbonPageGroupTools", 100)]
    public class TechSupportPage : DevExpress.XtraEditors.XtraUserControl, IUserControl, ITechSupportControl, IStudioUserControl
    {
        ITechSupportControl techSupportControl;
        StandardTechSupportPages standardTechSupportPages;
        private DorsaVo.Common.Ux.CursorStack cursorStack;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTab.XtraTabControl techSupportTabControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="TechSupportPage"/> class.
        /// </summary>
        public TechSupportPage()
        {
            this.InitializeComponent();
            
            this.cursorStack = new CursorStack(this);
            
            this.standardTechSupportPages = CreationFactory.Factory.Get<StandardTechSupportPages>();

            // Options are set here, before Initialize passes this page to the helper.
            this.standardTechSupportPages.IncludeFileTrak = false;
            this.standardTechSupportPages.ShowDatabaseInformation = false;
            // This page seen through ITechSupportControl; Initialize hands it to the helper so the
            // helper can call CreateTechSupportPage.
            this.techSupportControl = this;
        }

        /// <summary>
        /// Gets or sets the feature.
        /// </summary>
        public IStudioUxFeature Feature { get; set; }

        /// <summary>
        /// This can the tab page close.
        /// </summary>
        public virtual bool CanClose()
        {
            return true;
        }

        /// <summary>
        /// This is the finalization.
        /// </summary>
        public virtual void Finalization()
        {
        }

        /// <summary>
        /// This gets the data.
        /// </summary>
        public T GetData<T>()
        {
            // Returns default(T) when there is no feature or no data. Otherwise the runtime type
            // must equal T exactly, so asking for a base type or interface throws even when a cast
            // would work. For example, if the data is a List<string>, GetData<IList<string>>()
            // throws.
            if ((Feature == null) || (Feature.Data == null))
            {
                return default(T);
            }

            if (Feature.Data.GetType() != typeof (T))
            {
                throw new InvalidOperationException(string.Format("The requested type {0} does not match the data type {1}.", typeof (T), Feature.Data.GetType()));
            }

            return (T) Feature.Data;
        }

        /// <summary>
        /// This is the get image.
        /// </summary>
        public System.Drawing.Image GetImage(DorsaVo.Common.Interface.ButtonImageSize size)
        {
            // Requires Feature to be set; unlike GetData, there is no null check here.
            return Feature.GetImage(size);
        }

        /// <summary>
        /// This is the initialize.
        /// </summary>
        public virtual void Initialize()
        {
            // Pop in finally restores the cursor even if the helper throws while building or
            // refreshing pages.
            this.cursorStack.PushWait();
            try
            {
                this.Dock = System.Windows.Forms.DockStyle.Fill;

                FormSkinningTools.ForceSkinReset();

                standardTechSupportPages.Initialize(this.techSupportControl);
                this.standardTechSupportPages.RefreshAll();
            }
            finally
            {
                this.cursorStack.Pop();
            }
        }

        public void CreateTechSupportPage(Control userControl, string caption)
        {
            // Each call appends a new tab captioned with caption and moves the given control into
            // it, filling the tab; a repeated caption gives a separate tab.
            XtraTabPage page = this.techSupportTabControl.TabPages.Add();
            page.Text = caption;        
            userControl.Parent = page;
            userControl.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        /// <summary>
        /// This is clean up.
        /// </summary>
        /// <param name="disposing">
        /// Clean up.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.techSupportTabControl = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.techSupportTabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // techSupportTabControl
            // 
            this.techSupportTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.techSupportTabControl.Location = new System.Drawing.Point(0, 0);
            this.techSupportTabControl.Name = "techSupportTabControl";
            this.techSupportTabControl.Size = new System.Drawing.Size(994, 695);
            this.techSupportTabControl.TabIndex = 0;
            // 
            // TechSupportPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.techSupportTabControl);
            this.Name = "TechSupportPage";
            this.Size = new System.Drawing.Size(994, 695);
            ((System.ComponentModel.ISupportInitialize)(this.techSupportTabControl)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Explicit implementation forwarding to Control.Parent, so setting it through
        /// IStudioUserControl reparents this control.
        /// </summary>
        Control IStudioUserControl.Parent
        {
            get
            {
                return this.Parent;
            }
            set
            {
                this.Parent = value;
            }
        }

    }
}
#pragma warning restore 0618
