/*
 * Looks up the requesting client's IP address in the QQWry.Dat file and sends the result back as
 * JavaScript document.write statements, so the response renders as a red line of text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Default3 : System.Web.UI.Page {

    protected void Page_Load(object sender, EventArgs e) {
        string strip = Request.UserHostAddress; //用户IP地址

        // MapPath resolves the data file relative to this page's directory.
        String sDBFile = Server.MapPath("QQWry.Dat");

        string location = IPLocation.IPLocate(sDBFile, strip);

        Response.Write("document.write(\"<div style='color:#FF0000;'>\");");

        Response.Write("document.write(\"当前来访IP为(" + strip + "),所在地：" + location + "\");");

        Response.Write("document.write(\"</div>\");");

    }

}
