<%@ Page Language="C#" MasterPageFile="~/PassHome/PassMaster.Master" AutoEventWireup="true" Inherits="raltarex.PassHome.CZorder" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>充值</h2>
  <p>服务器：<asp:DropDownList ID="ddl_fwq" runat="server"><asp:ListItem>请选择</asp:ListItem><asp:ListItem>窝窝世界一区</asp:ListItem><asp:ListItem>窝窝世界二区</asp:ListItem></asp:DropDownList>
    <span id="ddl_fwq_msg" runat="server"></span></p>
  <p>通行证帐号：<asp:TextBox ID="Pass_Username" runat="server" /> <span id="Pass_Username_msg" runat="server"></span></p>
  <p>确认帐号：<asp:TextBox ID="Pass_Usernamerpt" runat="server" /> <span id="Pass_Usernamerpt_msg" runat="server"></span></p>
  <p>金额：<asp:DropDownList ID="ddl_money" runat="server"><asp:ListItem>请选择</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>100</asp:ListItem></asp:DropDownList>
    <span id="ddl_money_msg" runat="server"></span></p>
  <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="下一步" OnClick="ImageButton1_Click" />
    <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="重置" OnClick="ImageButton2_Click" /></p>
</asp:Content>
