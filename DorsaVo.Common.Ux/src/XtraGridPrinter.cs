/*
 * Prints a DevExpress grid through a printable component link and shows the print preview. The
 * constructor sets landscape, 50-unit margins, a footer and one line of extra text, and takes the
 * font from settings. PrintGrid builds the page header from the report title and the footer from
 * the font, hooks CreateReportHeaderArea, and only then creates the document. The report header
 * then draws the extra text and a right-aligned header image scaled to a shared height.
 */
namespace DorsaVo.Common.Ux
{
    using DevExpress.LookAndFeel;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraPrinting;
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Services;
    using DorsaVo.Common.Tools;
    using DorsaVo.Common.Tools.Ux;
    using System.Drawing;
    using System.Drawing.Printing;

    public class XtraGridPrinter
    {
        public XtraGridPrinter()
        {
            IsLandscape = true;
            PrintReportFooter = true;
            Margins = new Margins(50, 50, 50, 50);
            AdditionalInformationLineCount = 1;
            // Font is taken from the "ReportFont" setting when a setting manager is bound and has
            // one, otherwise it is the default font.
            ISettingManager sm = CreationFactory.Factory.IsInterfaceBound<ISettingManager>() ? CreationFactory.Factory.GetInterfacedInstance<ISettingManager>() : null;
            if (sm != null) Font = sm.Get<Font>("ReportFont");
            if (Font == null) Font = SystemFonts.DefaultFont;
        }

        public string AdditionalInformation { get; set; }
        public int AdditionalInformationLineCount { get; set; }
        public Font Font { get; set; }
        public Image HeaderImage { get; set; }
        public bool IsLandscape { get; set; }
        public Margins Margins { get; set; }
        public bool PrintReportFooter { get; set; }
        public string ReportTitle { get; set; }

        
        public void PrintGrid(PrintingSystem printingSystem, GridControl grid, GridView view)
        {
            // All three arguments must be non-null; GuardAgainst checks them before anything on
            // the view or printing system is changed.
            GuardAgainst.ArgumentIsNull(printingSystem, "printingSystem");
            GuardAgainst.ArgumentIsNull(grid, "grid");
            GuardAgainst.ArgumentIsNull(view, "view");

            this.printingSystem = printingSystem;

            // Auto width is switched off for printing, so columns keep their widths and wide grids
            // are split across pages by the Smart vertical splitting below.
            view.OptionsPrint.AutoWidth = false;

            //it seems that print preview form ignores MinimumSize property
            printingSystem.PreviewFormEx.MinimumSize = new Size(800, 600);

            PrintableComponentLink link = new PrintableComponentLink(printingSystem);
            link.Component = grid;

            link.Landscape = this.IsLandscape;
            link.Margins = this.Margins;

            link.PageHeaderFooter = new PageHeaderFooter(InitializePageHeader(), InitializePageFooter());

            link.VerticalContentSplitting = VerticalContentSplitting.Smart;


            // The handler has to be attached before CreateDocument, because the report header area
            // is drawn while the document is being built.
            link.CreateReportHeaderArea += CreateReportHeaderArea;
            link.CreateDocument();

            link.ShowPreviewDialog(grid.FindForm(), UserLookAndFeel.Default);
        }


        private PrintingSystem printingSystem;


        private void CreateReportHeaderArea(object sender, CreateAreaEventArgs e)
        {
            e.Graph.DefaultBrickStyle.BorderWidth = 0;
            e.Graph.BorderWidth = 0;

            // The header height starts as the approximate character height times the line count,
            // plus one. If it is under 110 and a header image is taller than it, it is raised to
            // 110. For example, a 14-unit character height and one line give 15, and an 80-high
            // image lifts it to 110.
            int lo = 110;
            int heigt = StringUxHelper.GetApproximateCharacterHeightForFont(this.Font) * AdditionalInformationLineCount + 1;

            if (heigt < lo && HeaderImage != null && HeaderImage.Height > heigt)
            {
                heigt = lo;
            }
            // The extra text is drawn top-left in the report font across the full page width,
            // clipped to the header height.
            if (!string.IsNullOrEmpty(AdditionalInformation))
            {
                e.Graph.StringFormat = new BrickStringFormat(StringAlignment.Near);

                e.Graph.Font = this.Font;

                RectangleF loc = new RectangleF(0, 0,
                                                         e.Graph.ClientPageSize.Width, heigt);

                var sb = e.Graph.DrawString(AdditionalInformation, Color.Black, loc, DevExpress.XtraPrinting.BorderSide.None);
            }
            if (HeaderImage != null)
            {
                // An image taller than the header height is scaled down to fit it, keeping its
                // aspect ratio. A 200-high image with height 110 gets factor 0.55. It is then
                // drawn flush against the right edge.
                float sf = 1;

                if (HeaderImage.Height > heigt)
                {
                    sf = (float)heigt / (float)HeaderImage.Height;
                }

                float widthImg = HeaderImage.Width * sf;

                float lgx = e.Graph.ClientPageSize.Width - widthImg;
                e.Graph.DrawImage(HeaderImage, new RectangleF(lgx, 0, widthImg, HeaderImage.Height * sf));
            }
        }

        private PageFooterArea InitializePageFooter()
        {
            // The footer font is three quarters of the report font, but never below 8: a 9-point
            // font gives 6.75, which becomes 8. With the footer turned off, null is returned.
            if (this.PrintReportFooter)
            {
                float size = Font.Size * 0.75f;
                if (size < 8)
                {
                    size = 8;
                }
                string[] lines = { "{0:dd-MMM-yy hh:mm tt}", string.Empty, "Page {0} of {1}" };
                return new PageFooterArea(lines, new Font(Font.FontFamily, size, FontStyle.Regular), BrickAlignment.Near);
            }
            else
                return null;
        }

        private PageHeaderArea InitializePageHeader()
        {
            // The title font is bold at 1.25 times the report font, capped at 16: a 14-point font
            // gives 17.5, which becomes 16. Without a title there is no page header.
            if (!string.IsNullOrEmpty(ReportTitle))
            {
                float size = Font.Size * 1.25f;
                if (size > 16)
                    size = 16;
                string[] lines = { string.Empty, this.ReportTitle, string.Empty };
                return new PageHeaderArea(lines, new Font(Font.FontFamily, size, FontStyle.Bold), BrickAlignment.Near);
            }
            else
                return null;
        }
    }
}
