/*
 * Lets a class declare ribbon features as attributes, and a class may carry several of them. Each
 * attribute creates its own StudioUxFeature through the creation factory and forwards every
 * IStudioUxFeature property to it. Reading or setting a property on the attribute therefore reads
 * or sets the wrapped feature, and Feature exposes that object to code that needs the concrete
 * type. The constructor takes the identity, text key, image, page, group and help ID. Everything
 * else comes from named arguments in the attribute usage, or from the feature's own defaults.
 */
using System;
using System.Drawing;
using System.Reflection;
using DevExpress.XtraBars.Ribbon;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using static DorsaVo.Common.Services.CreationFactory;

namespace Brimeto.QuickLink.Core.Ux
{
    /// <summary>
    /// This is a class that assists with metadata about how a feature should be served in the UI.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class StudioUxFeatureAttribute : Attribute, IStudioUxFeature
    {
        #region Constructors
        public StudioUxFeatureAttribute(string internalName, string text, string imageName, string ribbonPage, string ribbonPageGroup, int helpContextID)
        {
            // Attribute constructors run when attributes are read through reflection, so the
            // creation factory must already be set up at that point.
            this.Feature = Factory.Get<StudioUxFeature>();
            this.HelpContextID = helpContextID;
            this.InternalName = internalName;
            this.Text = text;
            this.ImageName = imageName;
            this.RibbonPage = ribbonPage;
            this.RibbonPageGroup = ribbonPageGroup;
            // Matches the feature's default, so ShowWait is true unless the usage sets it to
            // false.
            this.ShowWait = true;
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Only the constructor assigns this. The getter methods below return null or empty when it
        /// is null, but the forwarding properties dereference it directly.
        /// </summary>
        public StudioUxFeature Feature { get; private set; }
        #endregion Properties

        #region Public Methods
        /// <summary>
        /// Copies the source values into the wrapped feature, so the attribute's properties then
        /// report the copied values.
        /// </summary>
        public void Assign(IStudioUxFeature source)
        {
            this.Feature.Assign(source);
        }

        /// <summary>
        /// With no wrapped feature there is no image, and null is returned.
        /// </summary>
        public Image GetImage(ButtonImageSize size)
        {
            if (this.Feature == null)
            {
                return null;
            }

            return this.Feature.GetImage(size);
        }

        /// <summary>
        /// Like GetRibbonPageText and GetText, this returns an empty string when there is no
        /// wrapped feature, and otherwise returns the feature's localized text.
        /// </summary>
        public string GetRibbonPageGroupText()
        {
            if (this.Feature == null)
            {
                return string.Empty;
            }

            return this.Feature.GetRibbonPageGroupText();
        }

        public string GetRibbonPageText()
        {
            if (this.Feature == null)
            {
                return string.Empty;
            }

            return this.Feature.GetRibbonPageText();
        }

        public string GetText()
        {
            if (this.Feature == null)
            {
                return string.Empty;
            }

            return this.Feature.GetText();
        }

        /// <summary>
        /// Does not forward and always returns an empty string. The page|group name is available
        /// from Feature.GetRibbonGroupName or from the static StudioUxFeature.GetRibbonGroupName.
        /// </summary>
        public string GetRibbonGroupName()
        {
            return string.Empty;
        }
        #endregion Public Methods

        #region IStudioUxFeature Members

        /// <summary>
        /// Each property from here on only reads or writes the same-named property of Feature and
        /// holds no value of its own. For example, writing Order = UxOrder.AtEnd in an attribute
        /// usage sets Feature.Order.
        /// </summary>
        public Assembly Assembly
        {
            get
            {
                return this.Feature.Assembly;
            }
            set
            {
                this.Feature.Assembly = value;
            }
        }
        /// <summary>
        /// Setting this to a Product value makes the text getters resolve named format parameters
        /// with that product.
        /// </summary>
        public object Data
        {
            get
            {
                return this.Feature.Data;
            }
            set
            {
                this.Feature.Data = value;
            }
        }
        /// <summary>
        /// The type whose localization entries are searched first when resolving Text, page and
        /// group keys. RibbonPageNames is searched after it.
        /// </summary>
        public Type FeatureType
        {
            get
            {
                return this.Feature.FeatureType;
            }
            set
            {
                this.Feature.FeatureType = value;
            }
        }
        public int HelpContextID
        {
            get
            {
                return this.Feature.HelpContextID;
            }
            set
            {
                this.Feature.HelpContextID = value;
            }
        }
        public string ImageName
        {
            get
            {
                return this.Feature.ImageName;
            }
            set
            {
                this.Feature.ImageName = value;
            }
        }
        public string ImageOverlayName
        {
            get
            {
                return this.Feature.ImageOverlayName;
            }
            set
            {
                this.Feature.ImageOverlayName = value;
            }
        }
        /// <summary>
        /// Shown in the debugger display of StudioUxFeature together with Text.
        /// </summary>
        public string InternalName
        {
            get
            {
                return this.Feature.InternalName;
            }
            set
            {
                this.Feature.InternalName = value;
            }
        }
        public bool ShowWait
        {
            get
            {
                return this.Feature.ShowWait;
            }
            set
            {
                this.Feature.ShowWait = value;
            }
        }
        public bool IsStartPage
        {
            get
            {
                return this.Feature.IsStartPage;
            }
            set
            {
                this.Feature.IsStartPage = value;
            }
        }
        public string LaunchMethod
        {
            get
            {
                return this.Feature.LaunchMethod;
            }
            set
            {
                this.Feature.LaunchMethod = value;
            }
        }
        public UxOrder Order
        {
            get
            {
                return this.Feature.Order;
            }
            set
            {
                this.Feature.Order = value;
            }
        }
        public OverlayPosition OverlayPosition
        {
            get
            {
                return this.Feature.OverlayPosition;
            }
            set
            {
                this.Feature.OverlayPosition = value;
            }
        }
        /// <summary>
        /// A localization key, not display text. GetRibbonPageText resolves it, and
        /// RibbonPageOrdering ranks pages by keys.
        /// </summary>
        public string RibbonPage
        {
            get
            {
                return this.Feature.RibbonPage;
            }
            set
            {
                this.Feature.RibbonPage = value;
            }
        }
        public string RibbonPageGroup
        {
            get
            {
                return this.Feature.RibbonPageGroup;
            }
            set
            {
                this.Feature.RibbonPageGroup = value;
            }
        }
        /// <summary>
        /// Read by RibbonPageOrdering.PageGroupCompare, through Feature, to order the groups.
        /// </summary>
        public UxOrder RibbonPageGroupOrder
        {
            get
            {
                return this.Feature.RibbonPageGroupOrder;
            }
            set
            {
                this.Feature.RibbonPageGroupOrder = value;
            }
        }
        public RibbonItemStyles RibbonStyle
        {
            get
            {
                return this.Feature.RibbonStyle;
            }
            set
            {
                this.Feature.RibbonStyle = value;
            }
        }
        public string SuperToolTipCaption
        {
            get
            {
                return this.Feature.SuperToolTipCaption;
            }
            set
            {
                this.Feature.SuperToolTipCaption = value;
            }
        }
        public string SuperToolTipContents
        {
            get
            {
                return this.Feature.SuperToolTipContents;
            }
            set
            {
                this.Feature.SuperToolTipContents = value;
            }
        }
        public bool TechSupportFeature
        {
            get
            {
                return this.Feature.TechSupportFeature;
            }
            set
            {
                this.Feature.TechSupportFeature = value;
            }
        }
        /// <summary>
        /// A localization key. When no entry exists, GetText builds the displayed text from the key
        /// itself.
        /// </summary>
        public string Text
        {
            get
            {
                return this.Feature.Text;
            }
            set
            {
                this.Feature.Text = value;
            }
        }
        #endregion
    }
}
