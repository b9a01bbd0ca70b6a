/*
 * Hosts one interaction control for a second-level InteractionItem inside a one-pixel black border
 * and re-raises its Completed event as the panel's own.
 */
using System;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Controls;
using ElbeRix.Flow.Engine.Runtime.UI;
using ElbeRix.Flow.Client.CE2.Utils;
using ElbeRix.Framework.Util;
using ElbeRix.Flow.Strings;
using System.Drawing;

namespace ElbeRix.Flow.Client.CE2.Views.Execution
{
      class SecondLevelPanel : Panel
      {
            public event EventHandler Completed;

            public void Bind(InteractionItem item, float scaleFactor, Translations translations )
            {
                  int width = Width - 2;
                  // The control sits 1 px in from every edge, e.g. a 100×50 panel holds a 98×48
                  // control, and is anchored on all sides so it resizes with the panel.
                  Control control = InteractionControlFactory.CreateSecondLevelInteractionControl(item, scaleFactor, 1.0f, width, translations, false).Position(1, 1, Width-2, Height-2).AnchorAll();
                  Controls.Add(control);
                  (control as IFlowControl).Completed += delegate { Completed.Do(h => h(this, EventArgs.Empty)); };

                  (control as IFlowControl).AcceptableChanged += delegate { };

            }
            public void FocusItem() {
                  // Bind must have run first, since the bound control is the first child.
                  Controls[0].Focus();
            }
            protected override void OnPaint(PaintEventArgs e)
            {
                  e.Graphics.DrawRectangle(Palette.BlackPen, 0, 0, Width - 1, Height - 1);
                  base.OnPaint(e);
            }
      }

}
