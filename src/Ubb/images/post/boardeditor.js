// UBB 编辑器：把下拉框选中的标签插入到文本框的光标处
function ubbTag(id, tag) {
  var box = document.getElementById(id);
  var at = box.selectionStart || box.value.length;
  box.value = box.value.substring(0, at) + tag + box.value.substring(at);
  box.focus();
}
