/*
 * Resolves the host name typed into the ip box to an address, then looks up that address's
 * location in QQWry.Dat and shows both in Label1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class _Default : System.Web.UI.Page {

    protected void Page_Load(object sender, EventArgs e) {

    }

    protected void Button1_Click(object sender, EventArgs e) {

        string sDBFile;
        string domain = ip.Text;
        string area;
        string ip1;
        // Blank input or any lookup failure yields an empty string, which is still passed to
        // IPLocate.
        ip1 = GetIPByDomain(domain);
        sDBFile = Server.MapPath("QQWry.Dat");
        area = IPLocation.IPLocate(sDBFile,ip1);
        Label1.Text =  "查询结果→" +"IP地址："+ ip1+" 地理位置："+ area;

    }
    public string GetIPByDomain(string url) {
        string rValue;

        if (url.Trim() == string.Empty) {
            return "";
        }

        try {
            System.Net.IPHostEntry objIPHost = System.Net.Dns.GetHostEntry(url);
            // Only the first address is used; an empty list makes GetValue throw, so the catch
            // returns "".
            rValue = objIPHost.AddressList.GetValue(0).ToString();
        }
        catch (Exception ex) {
            return "";
        }

        return rValue;
    }
}
