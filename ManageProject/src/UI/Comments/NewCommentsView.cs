/*
 * A dialog that lists pending comments with a checkbox each. The caller passes the list, shows the
 * dialog, and after OK reads AcceptedComments, which maps the checked rows back to the passed
 * objects by index.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValroRo.BusinessObjects;

namespace ManageProject.UI.Comments
{
    /// <summary>
    /// Lists the comments awaiting approval (author, date, text); OK accepts the checked ones.
    /// </summary>
    public class NewCommentsView : Form
    {
        private CheckedListBox list;
        private List<CommentInfo> comments;

        public NewCommentsView(List<CommentInfo> _comments)
        {
            // Rows are added in the list's order, so row i stands for comments[i]; changing the
            // list after construction breaks that mapping.
            comments = _comments;
            Text = "New comments";
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(520, 300);

            // CheckOnClick toggles a row's checkbox with a single click instead of
            // select-then-click.
            list = new CheckedListBox { Name = "comments", Dock = DockStyle.Fill, CheckOnClick = true, HorizontalScrollbar = true };
            foreach (CommentInfo comment in comments)
            {
                list.Items.Add(string.Format("{0}, {1}: {2}", comment.Comment.author, comment.Comment.date, comment.Comment.strcommentbody));
            }

            // Both buttons dock right and docking starts from the last added control, so close
            // takes the right edge and accept sits to its left.
            Button accept = new Button { Name = "accept", Text = "Accept checked", DialogResult = DialogResult.OK, Dock = DockStyle.Right, Width = 120 };
            Button close = new Button { Name = "close", Text = "Close", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right, Width = 80 };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(accept);
            buttons.Controls.Add(close);

            // By the same order, the button panel claims the bottom strip first and the list fills
            // the rest.
            Controls.Add(list);
            Controls.Add(buttons);
            // Enter presses accept and Escape presses close, each ending the dialog with that
            // button's DialogResult.
            AcceptButton = accept;
            CancelButton = close;
        }

        public List<CommentInfo> AcceptedComments
        {
            get
            {
                List<CommentInfo> result = new List<CommentInfo>();
                // Nothing checked gives an empty list, not null.
                foreach (int index in list.CheckedIndices)
                {
                    result.Add(comments[index]);
                }
                return result;
            }
        }
    }
}
