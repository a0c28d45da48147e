<%@ Page Language="C#" AutoEventWireup="true" Inherits="raltarex.Reg._default" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
  <h1>星源通行证注册</h1>
  <p>通行证帐号：<asp:TextBox ID="TB_UserName" runat="server" /> <span id="usernamemsg" runat="server" style="display:none;"></span></p>
  <p>密码：<asp:TextBox ID="PWD" runat="server" TextMode="Password" /> <span id="showLevelImg" runat="server" style="display:none;"></span></p>
  <p>确认密码：<asp:TextBox ID="SurePwd" runat="server" TextMode="Password" /> <span id="Pwdmsg" runat="server" style="display:none;"></span></p>
  <p>E-mail：<asp:TextBox ID="Email" runat="server" /> <span id="emailmsg" runat="server" style="display:none;"></span></p>
  <p>验证码：<asp:TextBox ID="Tb_Validate" runat="server" /> <asp:ImageButton ID="ImageCheck" runat="server" ImageUrl="/AjaxValidate/ValidateCode.aspx" AlternateText="验证码" OnClick="ImageCheck_Click" CausesValidation="false" />
    <span id="m_Validatemsg" runat="server" style="display:none;"></span></p>
  <p><asp:CheckBox ID="CB_xieyi" runat="server" Text="我已阅读并同意服务协议" /> <span id="m_xieyimsg" runat="server" style="display:none;">请阅读并同意服务协议</span></p>
  <p><asp:ImageButton ID="Bt_tj" runat="server" AlternateText="提交注册" OnClick="Bt_tj_Click" /></p>
</form>
<script type="text/javascript" src="/AjaxValidate/ajax.js"></script>
<script type="text/javascript">
// 输入时到 /AjaxValidate/RegAjaxValidate.ashx 检查帐号和 E-mail 是否已被占用
function regCheck(box, ac, msg) {
  box.onchange = function () {
    ajaxPost("/AjaxValidate/RegAjaxValidate.ashx", { ac: ac, k: box.value }, function (r) {
      var m = document.getElementById(msg);
      m.innerHTML = r ? r + " 已被注册！" : "可以使用";
      m.style.display = "inline";
    });
  };
}
regCheck(document.getElementById("<%= TB_UserName.ClientID %>"), "user", "<%= usernamemsg.ClientID %>");
regCheck(document.getElementById("<%= Email.ClientID %>"), "email", "<%= emailmsg.ClientID %>");
</script>
</body>
</html>
