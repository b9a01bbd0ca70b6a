/*
 * Shows one OutputSubTask as a header with its icon and title above a list of its errands, and
 * turns list actions into errand events. Bind replaces the list contents, appending a trailing
 * new-item entry when the subtask is an ItemCreationSubTask. Opening an item raises ErrandOpened
 * for an errand or ErrandCreated otherwise; the list's alternative action raises ErrandDeleted and
 * removes that item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElbeRix.Flow.Engine.Runtime.UI;
using ElbeRix.Flow.Client.CE2.Utils;
using ElbeRix.Framework.Util;
using ElbeRix.Flow.Client.CE2.Services;
using ElbeRix.Flow.Client.CE;

namespace ElbeRix.Flow.Client.CE2.Views.Execution
{
      public class SubtaskListPanel : Panel
      {

            #region fields

            CustomListBox _list;
            SubTaskHeaderView _header;
            OutputSubTask _subtask;

            #endregion

            #region events

            public event EventHandler<ValueEventArgs<Errand>> ErrandOpened;
            public event EventHandler<ValueEventArgs<OutputSubTask>> ErrandCreated;
            public event EventHandler<ValueEventArgs<Errand>> ErrandDeleted;

            #endregion

            #region constructors
            public SubtaskListPanel(float scaleFactor)
            {
                  _header = new SubTaskHeaderView();
                  // ClientSize is still the default at construction, so anchoring is what makes
                  // the header and list follow the panel when it is later resized.
                  _header.Position(0, 0, ClientSize.Width, _header.Height).AnchorLeftTopRight();
                  Controls.Add(_header);

                  _list = new CustomListBox(scaleFactor);
                  _list.Position(0, _header.Bottom, ClientSize.Width, ClientSize.Height - _header.Bottom).AnchorAll();
                  _list.ItemOpened += List_ItemOpened;
                  _list.AlternativeActionClicked += List_AlternativeActionClicked;
                  Controls.Add(_list);
            }

            #endregion


            #region public methods

            public void Bind(OutputSubTask subtask)
            {

                  _header.Icon = IconService.GetIcon(subtask.IconString);
                  _header.Title = subtask.Text;
                  // Kept so ErrandCreated can report which subtask the new item belongs to.
                  _subtask = subtask;
                  _list.Items.Clear();

                  _list.Items.AddRange(
                        subtask.Errands.Select(e => ErrandListItemFactory.CreateItem(e))
                  );

                  var ics = subtask as ItemCreationSubTask;
                  if (ics != null)
                  {
                        _list.Items.Add(ErrandListItemFactory.CreateNewItemItem(ics.NewText));
                  }

            }

            public void FocusList()
            {
                  _list.Focus();
            }



            #endregion

            private void List_ItemOpened(object sender, EventArgs e)
            {
                  // Any selected item whose Tag is not an Errand, such as the new-item entry, is
                  // taken as a request to create one.
                  var errand = _list.SelectedItem.Tag as Errand;
                  if (errand != null) ErrandOpened.Do(h => h(this, new ValueEventArgs<Errand>(errand)));
                  else ErrandCreated.Do(h => h(this, new ValueEventArgs<OutputSubTask>(_subtask)));
            }

            private void List_AlternativeActionClicked(object sender, ValueEventArgs<IListBoxItem> e)
            {
                  // Subscribers are notified before the item leaves the list.
                  ErrandDeleted.Do(h => h(this, new ValueEventArgs<Errand>(e.Value.Tag as Errand)));
                  _list.Items.Remove(e.Value);
            }




      }
}
