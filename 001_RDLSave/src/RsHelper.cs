/*
 * Fetches the raw bytes of a Reporting Services catalog item and picks a file extension for saving
 * it. Reports yield their definition, resources their contents and data sources only their
 * connection string as UTF-8, while other item types and not-found or denied items yield null.
 */
namespace RDLSave
{
    using System;
    using System.Text;
    using System.Windows.Forms;
    using ReportingTools.Common.ReportService;

    public class RsHelper
    {
        public static byte[] DownloadReportItem(ReportingService2005 rs, CatalogItem ReportItem)
        {
            try
            {
                if (ReportItem.Type == ItemTypeEnum.Report)
                    return rs.GetReportDefinition(ReportItem.Path);
                else if (ReportItem.Type == ItemTypeEnum.Resource)
                {
                    string mimetype;
                    // The MIME type is discarded, and only the bytes are returned.
                    return rs.GetResourceContents(ReportItem.Path, out mimetype);
                }
                else if (ReportItem.Type == ItemTypeEnum.DataSource)
                {
                    DataSourceDefinition dsd = rs.GetDataSourceContents(ReportItem.Path);
                    return Encoding.UTF8.GetBytes(dsd.ConnectString);
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                // Only not-found and access-denied faults are swallowed, giving null; any other
                // SOAP fault is rethrown.
                if (ex.Detail.FirstChild.InnerText != "rsItemNotFound" && ex.Detail.FirstChild.InnerText != "rsAccessDenied")
                    throw ex;
            }

            return null;
        }

        public static string GetFileExtension(CatalogItem ReportItem)
        {
            if (ReportItem.Type == ItemTypeEnum.Report)
                return ".rdl";
            else if (ReportItem.Type == ItemTypeEnum.DataSource)
                return ".ds";

            // Resources and any other item type get an empty string.
            return "";
        }
    }
}
