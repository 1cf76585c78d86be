/*
 * Tests RsHelper's downloads end to end against the stub report server, which serves a temporary
 * folder over HTTP on a fixed local port. The static Rs field is built once, on first use of the
 * class, so all tests share the same files and listener.
 */
namespace Tests
{
    using System.IO;
    using System.Text;
    using System.Web.Services.Protocols;
    using RDLSave;
    using ReportingTools.Common.ReportService;
    using ReportingTools.SubscriptionManager;
    using Xunit;

    public class Tests
    {
        static readonly ReportingService2005 Rs = Serve();

        static ReportingService2005 Serve()
        {
            // The random folder keeps runs apart, and the stub is rooted at its parent, so the
            // item path "/Sales/Monthly" resolves to the file Sales/Monthly.
            string sales = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Sales");
            Directory.CreateDirectory(Path.Combine(sales, "Old"));
            File.WriteAllText(Path.Combine(sales, "Monthly"), "<Report/>");
            File.WriteAllText(Path.Combine(sales, "logo.png"), "png");
            File.WriteAllText(Path.Combine(sales, "Db"), "Data Source=.;Initial Catalog=<Sales&>");
            ReportServer.ReportServer.Start(Path.GetDirectoryName(sales), "http://127.0.0.1:8086/");
            return new ReportingService2005 { Url = "http://127.0.0.1:8086/ReportService2005.asmx" };
        }

        static string Save(ItemTypeEnum type, string path)
        {
            CatalogItem item = new CatalogItem { Type = type, Path = path };
            byte[] contents = RsHelper.DownloadReportItem(Rs, item);
            // A null download stays null, so skipped items differ from empty ones; otherwise text
            // and extension are joined, for example "<Report/>" and ".rdl".
            return contents == null ? null : Encoding.UTF8.GetString(contents) + RsHelper.GetFileExtension(item);
        }

        [Fact]
        public void UnsetJobStateReadsNone()
        {
            Assert.Equal(SubscriptionJobState.None, default(SubscriptionJobState));
        }

        [Fact]
        public void SavesReportResourceAndDataSource()
        {
            Assert.Equal("<Report/>.rdl", Save(ItemTypeEnum.Report, "/Sales/Monthly"));
            Assert.Equal("png", Save(ItemTypeEnum.Resource, "/Sales/logo.png"));
            // The stub XML-escapes the connection string, so the raw < and & check that it comes
            // back unchanged.
            Assert.Equal("Data Source=.;Initial Catalog=<Sales&>.ds", Save(ItemTypeEnum.DataSource, "/Sales/Db"));
        }

        [Fact]
        public void SkipsMissingItemsAndOtherTypesAndThrowsOtherFaults()
        {
            Assert.Null(Save(ItemTypeEnum.Report, "/Sales/Missing"));
            Assert.Null(Save(ItemTypeEnum.Folder, "/Sales/Old"));
            // Old is a folder, so the stub answers rsWrongItemType instead of rsItemNotFound, and
            // the test expects that fault to surface rather than be skipped.
            Assert.Throws<SoapException>(() => Save(ItemTypeEnum.Report, "/Sales/Old"));
        }
    }
}
