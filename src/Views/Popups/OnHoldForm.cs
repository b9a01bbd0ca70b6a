/*
 * Topmost popup without a control box whose single button raises OnHoldFormRefresh, letting the
 * owner reload; subscribers attach through synchronized accessors.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ElbeRix.Flow.Client.CE2.Views.Popups
{
    public partial class OnHoldForm : Form
    {
        public OnHoldForm()
        {
            InitializeComponent();
        }

        private void ButtonRefresh_Click(object sender, EventArgs e)
        {
            // Handlers receive this form as sender and null rather than EventArgs.
            if (onHoldFormRefresh != null)
                onHoldFormRefresh(this, null);
        }

        EventHandler onHoldFormRefresh;
        public event EventHandler OnHoldFormRefresh
        {
            // Synchronized locks the form instance, so concurrent subscribe and unsubscribe calls
            // do not drop handlers from the delegate field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                onHoldFormRefresh += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                onHoldFormRefresh -= value;
            }
        }


    }
}
