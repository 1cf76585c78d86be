/*
 * Saves each item path given after the service URL and the item type name to a file in the working
 * directory, and prints the file name, or "skipped" when RsHelper returns no contents.
 */
namespace RDLSave
{
    using System;
    using System.IO;
    using ReportingTools.Common.ReportService;

    public class Program
    {
        public static void Main(string[] args)
        {
            ReportingService2005 rs = new ReportingService2005();
            rs.Url = args[0];
            rs.UseDefaultCredentials = true;
            for (int i = 2; i < args.Length; i++)
            {
                CatalogItem item = new CatalogItem();
                item.Path = args[i];
                item.Type = (ItemTypeEnum)Enum.Parse(typeof(ItemTypeEnum), args[1]);
                byte[] contents = RsHelper.DownloadReportItem(rs, item);
                if (contents == null)
                {
                    Console.WriteLine(item.Path + ": skipped");
                    continue;
                }

                // For "/Sales/Monthly" the name part is "Monthly"; a path with no '/' gives
                // LastIndexOf -1, so the whole path is kept before the type's extension is
                // appended.
                string file = item.Path.Substring(item.Path.LastIndexOf('/') + 1) + RsHelper.GetFileExtension(item);
                File.WriteAllBytes(file, contents);
                Console.WriteLine(file);
            }
        }
    }
}
