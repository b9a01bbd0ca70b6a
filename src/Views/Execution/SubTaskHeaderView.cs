/*
 * Header control showing an icon beside a title; both properties read and write the
 * designer-created picture box and label directly.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ElbeRix.Flow.Client.CE2.Views.Execution
{
    public partial class SubTaskHeaderView : UserControl
    {
        public SubTaskHeaderView()
        {
            // Must run before Icon or Title is used, since both go through the controls it
            // creates.
            InitializeComponent();
        }

        public Image Icon
        {
            get { return _iconBox.Image; }
            set { _iconBox.Image = value; }
        }

        public string Title
        {
            get { return _titleLabel.Text; }
            set { _titleLabel.Text = value; }
        }
    }
}
