// 把字段 POST 到 /AjaxValidate/ 下的处理程序，回答交给 done
function ajaxPost(url, fields, done) {
  var x = new XMLHttpRequest(), body = [];
  for (var k in fields) body.push(k + "=" + encodeURIComponent(fields[k]));
  x.open("POST", url, true);
  x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
  x.onload = function () { done(x.responseText); };
  x.send(body.join("&"));
}

// 删除一条（日志、好友、消息、帖子），成功后刷新
function ajaxDel(leixing, id) {
  if (confirm("确定删除吗？"))
    ajaxPost("/AjaxValidate/AjaxDel.ashx", { leixing: leixing, leixingid: id }, function (r) {
      if (r == "acc") location.href = location.href; else alert("删除失败！");
    });
}

// 发短消息：msgtype 1
function sendMsg(myid, tooid, text) {
  ajaxPost("/AjaxValidate/AjaxSendMsg.ashx", { Text: text, myid: myid, tooid: tooid, msgtype: 1 }, function (r) {
    alert(r == "acc" ? "发送成功！" : r == "nologin" ? "请先登录！" : "发送失败！");
  });
}
