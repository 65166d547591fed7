/*
 * Public entry point over LayoutStore, which saves and loads layouts of given items by layout name
 * and parent name. Overloads without a layout name use the last-session layout, which also keeps
 * the look and feel stored by Close and restored by Load. The toolbar layout picker (LayoutUx) is
 * created lazily on the first InitializeLayoutUx call. Dispose hands both objects back to
 * CreationFactory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DorsaVo.Common.Tools;
using DevExpress.LookAndFeel;
using DorsaVo.Common.Interface.Ux;

namespace DorsaVo.Common.Ux
{
    public class UxLayoutManager : IDisposable
    {
        private LayoutStore layoutStore;

        private LayoutUx layoutUx;

        [Inject()]
        public UxLayoutManager()
        {
            // The store comes from the factory and is given back in Dispose.
            layoutStore = CreationFactory.Factory.Get<LayoutStore>();
        }

        public string LastSessionSkinName
        {
            get
            {
                return layoutStore.GetLastSessionSkinName();
            }
        }

        public List<string> LayoutsThatCannotBeAltered
        {
            get
            {
                return layoutStore.LayoutsThatCannotBeAltered;
            }
        }

        /// <summary>
        /// Created on first use, so Dispose releases it only when InitializeLayoutUx was called.
        /// </summary>
        private LayoutUx LayoutUx
        {
            get
            {
                if (layoutUx == null)
                    layoutUx = CreationFactory.Factory.Get<LayoutUx>();
                return layoutUx;
            }
        }

        public void Close(DefaultLookAndFeel lookAndFeel)
        {
            // always store the last session, it will be ignored if the results will later be loaded into another view etc
            layoutStore.SaveLayout(layoutStore.LastSessionName, "LookAndFeel", new object[] { lookAndFeel });
        }

        public void Dispose()
        {
            bool released;
            released = CreationFactory.Factory.Release(layoutStore);
            if(layoutUx != null)
                released = CreationFactory.Factory.Release(layoutUx);
        }

        /// <summary>
        /// Static form for use without an instance: a temporary store is fetched and released in
        /// finally, even when reading the skin name throws.
        /// </summary>
        public static string GetLastSessionSkinName()
        {
            LayoutStore layoutStore;
            layoutStore = CreationFactory.Factory.Get<LayoutStore>();
            try
            {
                return layoutStore.GetLastSessionSkinName();
            }
            finally
            {
                CreationFactory.Factory.Release(layoutStore);
            }
        }

        public void InitializeLayoutUx(Form owner, BarItemLinkCollection parent)
        {
            // Defaults the combo width to 175.
            InitializeLayoutUx(owner, parent, 175);
        }

        public void InitializeLayoutUx(Form owner, BarItemLinkCollection parent, int width)
        {
            this.LayoutUx.Initialize(owner, parent, width);
        }

        public void Load(DefaultLookAndFeel lookAndFeel)
        {
            layoutStore.LoadLayout(layoutStore.LastSessionName, "LookAndFeel", new object[] { lookAndFeel });
        }

        /// <summary>
        /// Without a layout name, loading reads from the last-session layout, the same one that
        /// Close writes.
        /// </summary>
        public void LoadLayout(string parentName, params object[] items)
        {
            LoadLayout(layoutStore.LastSessionName, parentName, items);
        }

        public void LoadLayout(string layoutName, string parentName, params object[] items)
        {
            layoutStore.LoadLayout(layoutName, parentName, items);
        }

        public void SaveLayout(string parentName, params object[] items)
        {
            SaveLayout(layoutStore.LastSessionName, parentName, items);
        }

        public void SaveLayout(string layoutName, string parentName, params object[] items)
        {
            layoutStore.SaveLayout(layoutName, parentName, items);
        }

        /// <summary>
        /// Turning off the XP theme and the default look and feel lets this form's own skin setting
        /// take effect.
        /// </summary>
        public void SetLastSessionSkin(XtraForm owner)
        {
            owner.LookAndFeel.UseWindowsXPTheme = false;
            owner.LookAndFeel.UseDefaultLookAndFeel = false;
            owner.LookAndFeel.Style = LookAndFeelStyle.Skin;
            owner.LookAndFeel.SkinName = LastSessionSkinName;
        }
    }
}
