// 拼音码：汉字取拼音首字母（按拼音排序与各声母的第一个字比较），字母与数字照录；五笔码由人工输入。
function getCode(src, p, w) {
    var b = '阿八嚓哒妸发旮哈讥咔垃痳拏噢妑七呥扨它穵夕丫帀', l = 'ABCDEFGHJKLMNOPQRSTWXYZ', r = '';
    document.getElementById(src).value.split('').forEach(function (c) {
        if (/[A-Za-z0-9]/.test(c)) r += c.toUpperCase();
        else if (/[\u4e00-\u9fa5]/.test(c))
            for (var i = b.length - 1; i >= 0; i--) if (c.localeCompare(b[i], 'zh-CN') >= 0) { r += l[i]; break; }
    });
    document.getElementById(p).value = r;
}
