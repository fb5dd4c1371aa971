// Stand-in for DevExpress.XtraGrid (DevExpress not served here): a grid control whose grid view
// shows the rows of a DataTable (DataSource) through a set of columns, with a focused cell, cell
// values read and written by row handle, and the cell layout. One level only: no master-detail.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control
    {
        public GridControl()
        {
            MainView = new GridView(this);
        }

        /// <summary>A DataTable whose rows the views show.</summary>
        public object DataSource { get; set; }
        public BaseView MainView { get; set; }
        public BaseView DefaultView => MainView;
        /// <summary>Without detail views the focused view is always the main one.</summary>
        public BaseView FocusedView => MainView;

        /// <summary>The stand-in binds its data when it is read, so there is nothing to set up early.</summary>
        public void ForceInitialize()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : Component
    {
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; } = 75;
        /// <summary>The column's position in its view's Columns.</summary>
        public int AbsoluteIndex { get; internal set; } = -1;

        public string GetTextCaption()
        {
            return string.IsNullOrEmpty(Caption) ? FieldName : Caption;
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            for (var i = index; i < Count; i++)
                this[i].AbsoluteIndex = i;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component
    {
        private int _updateLocks;

        public GridControl GridControl { get; protected set; }
        public abstract int RowCount { get; }
        public bool IsEditing { get; private set; }

        public BaseViewInfo GetViewInfo()
        {
            return CreateViewInfo();
        }

        protected abstract BaseViewInfo CreateViewInfo();

        /// <summary>Opens the in-place editor of the focused cell.</summary>
        public void ShowEditor()
        {
            IsEditing = true;
        }

        /// <summary>Repaints wait until the last BeginUpdate is ended.</summary>
        public void BeginUpdate()
        {
            _updateLocks++;
        }

        public void EndUpdate()
        {
            if (_updateLocks > 0 && --_updateLocks == 0)
                GridControl?.Invalidate();
        }
    }

    public abstract class BaseViewInfo
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : BaseView
    {
        public GridView()
        {
        }

        public GridView(GridControl ownerGrid)
        {
            GridControl = ownerGrid;
        }

        private DataTable Table => GridControl?.DataSource as DataTable;

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public override int RowCount => Table?.Rows.Count ?? 0;
        public int DataRowCount => RowCount;
        public int FocusedRowHandle { get; set; }
        public GridColumn FocusedColumn { get; set; }

        /// <summary>Rows are shown in data order (no grouping or sorting), so handles, visible indexes and data indexes agree.</summary>
        public int GetVisibleRowHandle(int rowVisibleIndex)
        {
            return rowVisibleIndex;
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            return dataSourceIndex;
        }

        /// <summary>Null for a row handle outside the rows.</summary>
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return rowHandle >= 0 && rowHandle < RowCount ? Table.Rows[rowHandle][column.FieldName] : null;
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            Table.Rows[rowHandle][column.FieldName] = value;
            GridControl?.Invalidate();
        }

        public void SelectCell(int rowHandle, GridColumn column)
        {
            FocusedRowHandle = rowHandle;
            FocusedColumn = column;
        }

        public int GetRelationCount(int rowHandle)
        {
            return 0;
        }

        public void ExpandMasterRow(int rowHandle, int relationIndex)
        {
        }

        public BaseView GetDetailView(int rowHandle, int relationIndex)
        {
            return null;
        }

        protected override BaseViewInfo CreateViewInfo()
        {
            return new GridViewInfo(this);
        }
    }

    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(DXMouseEventArgs me, int rowHandle, GridColumn column)
            : base(me.Button, me.Clicks, me.X, me.Y, me.Delta)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>The grid's layout: a header row, then rows of equal height, visible columns side by side.</summary>
    public class GridViewInfo : BaseViewInfo
    {
        public const int RowHeight = 20;
        private readonly GridView _view;

        public GridViewInfo(GridView view)
        {
            _view = view;
        }

        /// <summary>Null when the row or the column is not shown.</summary>
        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column)
        {
            if (column == null || !column.Visible || rowHandle < 0 || rowHandle >= _view.RowCount)
                return null;

            var left = _view.Columns.Where(c => c.Visible && c.AbsoluteIndex < column.AbsoluteIndex).Sum(c => c.Width);
            return new GridCellInfo(column, rowHandle, new Rectangle(left, RowHeight * (rowHandle + 1), column.Width, RowHeight));
        }
    }

    public class GridCellInfo
    {
        public GridCellInfo(GridColumn column, int rowHandle, Rectangle bounds)
        {
            Column = column;
            RowHandle = rowHandle;
            Bounds = bounds;
        }

        public GridColumn Column { get; }
        public int RowHandle { get; }
        public Rectangle Bounds { get; }
    }
}
