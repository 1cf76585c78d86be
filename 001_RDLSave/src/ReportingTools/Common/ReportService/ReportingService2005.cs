/*
 * Declares a minimal SOAP client for the report server's web service and the catalog types it
 * uses. Each method sends one document-style call named after itself through
 * SoapHttpClientProtocol.Invoke, passing its single argument, and reads back the answer element
 * named by its XmlElement return attribute.
 */
namespace ReportingTools.Common.ReportService
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [WebServiceBinding(Namespace = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices")]
    public class ReportingService2005 : SoapHttpClientProtocol
    {
        [SoapDocumentMethod]
        [return: XmlElement("Definition")]
        public byte[] GetReportDefinition(string Report)
        {
            return (byte[])Invoke("GetReportDefinition", new object[] { Report })[0];
        }

        [SoapDocumentMethod]
        [return: XmlElement("Contents")]
        public byte[] GetResourceContents(string Resource, out string MimeType)
        {
            object[] results = Invoke("GetResourceContents", new object[] { Resource });
            // Invoke puts the return value first and out parameters after it, so index 1 holds
            // MimeType.
            MimeType = (string)results[1];
            return (byte[])results[0];
        }

        [SoapDocumentMethod]
        [return: XmlElement("Definition")]
        public DataSourceDefinition GetDataSourceContents(string DataSource)
        {
            return (DataSourceDefinition)Invoke("GetDataSourceContents", new object[] { DataSource })[0];
        }
    }

    public class CatalogItem
    {
        public string Path;
        public ItemTypeEnum Type;
    }

    public class DataSourceDefinition
    {
        public string ConnectString;
    }

    /// <summary>
    /// Report is the zero member, so a CatalogItem whose Type is never set counts as a Report.
    /// </summary>
    public enum ItemTypeEnum
    {
        Report,
        Resource,
        DataSource,
        Folder
    }
}
