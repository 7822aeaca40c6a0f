/*
 * Holds process-wide static settings naming the client application and its vendor, which other
 * code reads for messages, links and error reports. Every member is a settable static
 * auto-property except Url_Help, which is rebuilt on each read from Url_ProductHomeSite and
 * ClientAppId, so both must be set before it is used.
 */
using System.Windows.Forms;

namespace Evrinia.K12Ssm.ClientCommon
{
    public static class AgencyInfo
    {
        public static string ClientAppId { get; set; }

        public static string CompanyName { get; set; }

        public static string CompanyHomePage { get; set; }

        // 产品版权申明
        public static string ProductCopyrightInfo { get; set; }

        public static string ProductSupportInfo { get; set; }

        public static string ProductName { get; set; }

        public static string ProductName_VCSmart { get; set; }

        public static string ProductName_VC4 { get; set; }

        public static string ProductName_VC5 { get; set; }

        public static string ProductName_SquadArrage { get; set; }

        public static string ProductName_ScoreCount { get; set; }

        public static string Url_ProductHomeSite { get; set; }

        public static string Url_Help
        {
            get { return (Url_ProductHomeSite + ClientAppId) + "Help.htm"; }
        }

        public static DlgGetForm GetFlashFm { get; set; }

        public static DlgGetForm GetAboutFm { get; set; }
    }
}
