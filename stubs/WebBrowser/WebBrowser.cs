// Stand-in for the outside WebBrowser control, whose HTML engine does not run here under Mono:
// it shows a page's text, with the tags removed, in a read-only scrolling text box.
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WebBrowser
{
    public class WebBrowser : TextBox
    {
        public WebBrowser(Control parent, int left, int top, int width, int height)
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Vertical;
            SetBounds(left, top, width, height);
            parent.Controls.Add(this);
        }
        public void Navigate(string path)
        {
            Text = Regex.Replace(File.ReadAllText(path), "<[^>]*>", "");
        }
    }
}
