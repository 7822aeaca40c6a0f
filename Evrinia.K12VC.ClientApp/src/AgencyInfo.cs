/*
 * Plain holder for product, company, support and homepage texts. SetAppAgencyInfo rejects an
 * instance without a ProductName, and the splash, login and main windows read these fields.
 */
namespace Evrinia.K12VC.ClientUI
{
    /// <summary>
    /// 产品与代理商信息，由启动入口填写后交给 VCClientAppCommon.SetAppAgencyInfo
    /// </summary>
    public class AgencyInfo
    {
        public string ProductName { get; set; }
        public string CompanyName { get; set; }
        public string ProductCopyrightInfo { get; set; }
        public string ProductSupportInfo { get; set; }
        public string Url_CompanyHomePage { get; set; }
        public string Url_ProductHomePage { get; set; }
        public string Url_ProductPublish { get; set; }
    }
}
