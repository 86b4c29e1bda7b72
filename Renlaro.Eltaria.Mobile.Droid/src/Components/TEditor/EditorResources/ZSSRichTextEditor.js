// The editor page's script: it puts the content given by the app into the editable area,
// and tells the app the area's HTML after each change.
var editor = {
    area: function () { return document.getElementById('editor'); },
    setContent: function (html, placeHolder, css, autoFocus) {
        var area = editor.area();
        area.innerHTML = html;
        area.setAttribute('data-placeholder', placeHolder);
        document.getElementById('custom-style').innerHTML = css;
        if (autoFocus) { area.focus(); }
    },
    getHTML: function () { return editor.area().innerHTML; },
    contentChanged: function () {
        if (window.editorInterface) { window.editorInterface.ContentChanged(editor.getHTML()); }
    }
};
document.getElementById('editor').addEventListener('input', editor.contentChanged);
