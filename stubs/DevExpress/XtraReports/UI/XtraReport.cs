// Stand-in for the DevExpress.XtraReports.UI types the project uses (report with bands and a data source; settings stored only).
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class Band : Component
    {
        public string Name { get; set; }
        public int Height { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
    }

    public class DetailBand : Band { }
    public class PageHeaderBand : Band { }
    public class PageFooterBand : Band { }

    public class BandCollection : List<Band>
    {
        public new void AddRange(IEnumerable<Band> bands) { base.AddRange(bands); }
    }

    public class XtraReport : Component, ISupportInitialize
    {
        public XtraReport() { Bands = new BandCollection(); }

        public BandCollection Bands { get; private set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string Version { get; set; }
        public string Name { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
