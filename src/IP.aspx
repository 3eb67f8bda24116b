<%@ Page Language="C#" CodeFile="IP.aspx.cs" Inherits="_Default" %>
<form runat="server">
    <asp:TextBox ID="ip" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
    <asp:Label ID="Label1" runat="server" />
</form>
