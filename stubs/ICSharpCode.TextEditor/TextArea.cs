// Stand-in for ICSharpCode.TextEditor's TextArea (package not served here): the editing surface
// of the text editor. InsertString puts the text at the caret and moves the caret past it, so
// successive inserts read in order; the document is the control's Text.
using System;
using System.Windows.Forms;

namespace ICSharpCode.TextEditor
{
    public class TextArea : Control
    {
        private int _caretOffset;

        public void InsertString(string text)
        {
            var offset = Math.Min(_caretOffset, Text.Length);
            Text = Text.Insert(offset, text);
            _caretOffset = offset + text.Length;
        }
    }
}
