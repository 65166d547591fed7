/*
 * Fills a header that tells the user a database connection is being set up. Initialize puts an
 * icon with an overlay into the left-docked picture and sizes the label font from the picture
 * height.
 */
namespace DorsaVo.Common.Ux {
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using DevExpress.Utils;

    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Tools.Ux;
    using DorsaVo.Common.Services;

    public partial class DatabaseConnectionHeaderUserControl : DevExpress.XtraEditors.XtraUserControl, IUserControl {
        public DatabaseConnectionHeaderUserControl() {
            InitializeComponent(); }

        public void Initialize() {
            // The picture image is set only here, so it stays empty until Initialize is called.
            var buttonImages = Services.CreationFactory.Factory.GetInterfacedInstance<IButtonImages>();
            databaseConnectionPicture.Image = buttonImages.ApplyOverlay(buttonImages.GetImage("IconImage48x48ConnectionDataBaseStart", ButtonImageSize.Small), buttonImages.GetOverlay("ImageOverlayGrayStar", ButtonImageSize.Small));

            // The designer's picture is 64 pixels high, so 64 * 0.4 = 25.6, which rounds to a
            // 26-pixel text height.
            headerTextLabel.Font = StringUxHelper.GetFontToFitHeight(AppearanceObject.DefaultFont, Convert.ToInt32(databaseConnectionPicture.Height * 0.4)); }

        public void Finalization() {
            /* Stub Method */ }
    }
}
