/*
 * Shows a grid item's visible columns and rows in a details-view list that fills the control. Bind
 * builds the column headers and then adds one item per visible row. It reads the control's current
 * width, so the control should be sized before binding. Auto columns are measured from their title
 * and the first twenty visible rows, while the other columns split the width by size factor.
 * Toward its host it reports itself as focusable, always acceptable and wanting full height.
 */
using GridItem = ElbeRix.Flow.Engine.Runtime.UI.GridItem;
using ElbeRix.Flow.Client.CE2.Utils;
using ElbeRix.Flow.Engine.Runtime.UI;
using ElbeRix.Flow.Engine.Runtime.UI.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ElbeRix.Flow.Client.CE2.Controls
{
    public class GridControl : UserControl, IFlexibleHeightControl, IFlowControl
    {
        private ListView _list;
    
        public GridControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._list = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // _list
            // 
            _list.Dock = System.Windows.Forms.DockStyle.Fill;
            _list.Location = new System.Drawing.Point(0, 0);
            _list.Name = "_list";
            _list.Size = new System.Drawing.Size(150, 65);
            _list.TabIndex = 0;
            _list.View = System.Windows.Forms.View.Details;
            // 
            // GridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._list);
            this.Name = "GridControl";
            this.Size = new System.Drawing.Size(150, 65);
            this.ResumeLayout(false);

        }

        #endregion

        public void Bind(GridItem item)
        {
            int width = Width - 22;
            // Only sized columns share the width; auto columns fit their text.
            int totalFactors = item.Columns.Where(c => c.IsVisible && c.SizeMode != Engine.Model.UI.Grid.GridColumnSizeMode.Auto).Sum(c => GetSizeFactor(c.Size));
            // With a width of 322, 300 is left to share. A Small and a Large column give a total
            // of 4, so Small gets 300/4*1 = 75 and Large gets 75*3 = 225, with integer division
            // dropping any remainder. If every visible column is auto, the total is 0, but the
            // division is never reached.
            foreach (var c in item.Columns.Where(c => c.IsVisible))
            {
                if (c.SizeMode == Engine.Model.UI.Grid.GridColumnSizeMode.Auto)
                    _list.Columns.Add(new ColumnHeader() { Text = c.Title, Width = GetMaxTextLength(c, item.Rows.VisibleRows.Take(20)) });
                else
                    _list.Columns.Add(new ColumnHeader() { Text = c.Title, Width = (width / totalFactors) * GetSizeFactor(c.Size) });

            }

            // Cells pass the same visibility test as the headers, so texts of hidden columns are
            // left out just as their headers are.
            foreach (var r in item.Rows.VisibleRows)
            {
                _list.Items.Add( 
                    new ListViewItem(
                        r.Cast<GridCell>()
                        .Where(c => c.Column.IsVisible)
                        .Select(c => c.DisplayText)
                        .ToArray()
                    )
                );
            }
        }

        /// <summary>
        /// The width starts at a 30-pixel floor and grows to the widest of the title and the rows'
        /// display texts. Once it passes 200 it is clamped and the scan stops. For example, texts
        /// measuring 80 and then 260 give 80, then 200, and later rows are not measured.
        /// </summary>
        private int GetMaxTextLength(GridColumn column, IEnumerable<GridRow> rows)
        {
            int maxWidth = 30;
            if (!string.IsNullOrEmpty(column.Title))
            {
                var width = GetTextWidth(column.Title);
                if (width > maxWidth)
                    maxWidth = width;
            }
            foreach (var r in rows)
            {
                // The cell is looked up by the column's ordinal, not by its position among the
                // visible columns.
                var value = r.Cells[column.Ordinal].DisplayText;
                var width = GetTextWidth(value);
                if (width > maxWidth)
                    maxWidth = width;

                if (maxWidth > 200)
                {
                    maxWidth = 200;
                    break;
                }
            }
            return maxWidth;
        }

        /// <summary>
        /// Measures the text within a rectangle as wide as the control and 10 high, then adds 10 to
        /// the measured width.
        /// </summary>
        private int GetTextWidth(string text)
        {
            using (var g = CreateGraphics())
            {
                var rect = new System.Drawing.Rectangle(0, 0, Width, 10);
                var size = TextLayout.MeasureString(this, text, rect);
                return size.Width + 10;
            }
        }

        public bool WantsFullHeight
        {
            get { return true ; }
        }

        public int MinHeight
        {
            get { throw new NotImplementedException(); }
        }

        public void NotifyHeightChanged()
        {
        }

        public bool Focusable
        {
            get { return true; }
        }
        /// <summary>
        /// Focus is handed to the inner list rather than kept on the user control itself.
        /// </summary>
        public void GainFocus()
        {
            _list.Focus();
        }

        public event EventHandler Completed;
        public bool IsAcceptable
        {
            get { return true; }
        }

        public event EventHandler AcceptableChanged;

        public int ControlHeight
        {
            get { return this.Height; }
        }

        /// <summary>
        /// Any size other than these three throws; Bind asks only for sized columns.
        /// </summary>
        private int GetSizeFactor(Engine.Model.UI.Grid.GridColumnSize size)
        {
            switch (size)
            {
                // The factors weight each sized column's share, so a Large column comes out three
                // times as wide as a Small one.
                case Engine.Model.UI.Grid.GridColumnSize.Small:
                    return 1;
                case Engine.Model.UI.Grid.GridColumnSize.Normal:
                    return 2;
                case Engine.Model.UI.Grid.GridColumnSize.Large:
                    return 3;
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
