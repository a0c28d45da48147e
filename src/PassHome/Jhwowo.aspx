<%@ Page Language="C#" MasterPageFile="~/PassHome/PassMaster.Master" AutoEventWireup="true" Inherits="raltarex.PassHome.Jhwowo" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>激活窝窝世界</h2>
  <p>激活码：<asp:TextBox ID="Pass_JHM" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="Pass_JHM" ErrorMessage="请输入激活码" /></p>
  <div id="PIC_msg" runat="server" style="display:none;"><span id="PIC_msg_Text" runat="server"></span></div>
  <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="激活" OnClick="ImageButton1_Click" /></p>
  <asp:Literal ID="ltlTip" runat="server" />
</asp:Content>
