<%@ Control Language="C#" AutoEventWireup="true" Inherits="raltarex.Ubb.ZyUbb" %>
<asp:Literal ID="Litinfo" runat="server" />
<div>
  <asp:DropDownList ID="DropDownList3" runat="server"><asp:ListItem Value="">字体</asp:ListItem><asp:ListItem>宋体</asp:ListItem><asp:ListItem>黑体</asp:ListItem><asp:ListItem>楷体</asp:ListItem></asp:DropDownList>
  <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="">大小</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem></asp:DropDownList>
  <asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="">颜色</asp:ListItem><asp:ListItem Value="red">红色</asp:ListItem><asp:ListItem Value="blue">蓝色</asp:ListItem><asp:ListItem Value="green">绿色</asp:ListItem></asp:DropDownList>
</div>
<asp:TextBox ID="Content" runat="server" TextMode="MultiLine" Rows="12" Columns="80" />
