// Stand-in for DevExpress.XtraSplashScreen.SplashScreenManager (splash and wait forms; visual only, shows nothing).
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager : Component
    {
        public SplashScreenManager() { }

        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            ParentForm = parentForm;
            SplashFormType = splashFormType;
        }

        public Form ParentForm { get; private set; }
        public Type SplashFormType { get; private set; }
        public bool IsSplashFormVisible { get; private set; }

        /// <summary>
        /// Sets the flag only; DevExpress shows a wait form.
        /// </summary>
        public void ShowWaitForm() { IsSplashFormVisible = true; }
        public void CloseWaitForm() { IsSplashFormVisible = false; }
    }
}
