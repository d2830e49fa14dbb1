<%@ Page Language="C#" AutoEventWireup="true" CodeFile="MinimumStock.aspx.cs" Inherits="Inventory_MinimumStock" %>
<html>
<body>
    <form id="form1" runat="server">
        <div id="require_var" runat="server"></div>
        <h1><asp:Label ID="lbl_1_1" runat="server" /></h1>
        <asp:Label ID="lbl_2_1" runat="server" />
        <asp:DropDownList ID="ddlInv" runat="server" />
        <asp:LinkButton ID="btnExport" runat="server" OnClick="ExportExcelClick"><asp:Label ID="lbl_3_1" runat="server" /></asp:LinkButton>
        <table>
            <tr>
                <th><asp:Label ID="lbl_4_1" runat="server" /></th>
                <th><asp:Label ID="lbl_4_2" runat="server" /></th>
                <th><asp:Label ID="lbl_4_3" runat="server" /></th>
                <th><asp:Label ID="lbl_4_4" runat="server" /></th>
                <th><asp:Label ID="lbl_4_5" runat="server" /></th>
                <th><asp:Label ID="lbl_4_6" runat="server" /></th>
            </tr>
        </table>
    </form>
</body>
</html>
