/*
 * Shows batch positions in a grid that swaps an Ids column for a selection column, hides the
 * defocus column unless the instrument settings report TEM mode at construction, and lets
 * column-header clicks toggle selection. Editing is started from outside by setting
 * ForcedContentEditType, whose callback picks the cell and calls BeginEdit. OnBeginningEdit then
 * refuses locked cells, Tab in Row mode jumps between editable columns, and losing keyboard focus
 * commits the row. OnRowEditEnding runs StopEditBatchPositionCommand and reselects the row whose
 * index OnBeginningEdit stored in CurrentEditedRowIndex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Applications.Tomography.Datamodel;
using Applications.Tomography.UserInterfaceWpf.Models.BatchPositions;
using Applications.Tomography.Utilities;
using UnifiedUI.Controls;

namespace Applications.Tomography.UserInterfaceWpf.Controls
{
    /// <summary>
    /// Interaction logic for BatchPositionsDataGrid.xaml
    /// </summary>
    public partial class BatchPositionsDataGrid : UUIDataGrid
    {
        #region Constants
       
        /// <summary>
        /// These numbers are used both as indexes into Columns and as DisplayIndex values, so they
        /// match only while the display order equals the XAML declaration order.
        /// </summary>
        private const int IdsColumnId = 0;
        private const int SelectionColumnId = 1;
        private const int DefocusColumnId = 3;
        private const int CommentColumnId = 6;

        #endregion Constants

        #region Statics
        
        /// <summary>
        /// Both sets are in ascending order, which HandleTabMovement needs for Last and First to
        /// find the nearest column, and Row mode starts editing at the first entry.
        /// </summary>
        private static readonly int[] _editableColumnsCommentOnly = { CommentColumnId };
        private static readonly int[] _editableColumnsDefocusAndComment = { DefocusColumnId, CommentColumnId };

        /// <summary>
        /// Defaults to None; every change goes through EnforceContentEditType, which may start or
        /// stop an edit.
        /// </summary>
        public static readonly DependencyProperty ForcedContentEditTypeProperty = DependencyProperty.Register(
            "ForcedContentEditType",
            typeof(EditType),
            typeof(BatchPositionsDataGrid),
            new FrameworkPropertyMetadata(EditType.None, EnforceContentEditType)
        );

        /// <summary>
        /// Executed with a null parameter at the end of every row edit and when Cell mode targets a
        /// non-editable cell, so it must be bound before any editing happens.
        /// </summary>
        public static readonly DependencyProperty StopEditBatchPositionCommandProperty = DependencyProperty.Register(
            "StopEditBatchPositionCommand",
            typeof(ICommand),
            typeof(BatchPositionsDataGrid)
        );

        /// <summary>
        /// When false, GetEditableColumnIndexes returns an empty set, so every cell is locked and
        /// forced edits do nothing.
        /// </summary>
        public static readonly DependencyProperty IsBatchListEditableProperty = DependencyProperty.Register(
            "IsBatchListEditable",
            typeof(bool),
            typeof(BatchPositionsDataGrid),
            new PropertyMetadata(default(bool)));

        public static readonly DependencyProperty IsSelectPositionsEnabledProperty = DependencyProperty.Register(
            "IsSelectPositionsEnabled",
            typeof(bool),
            typeof(BatchPositionsDataGrid),
            new PropertyMetadata(default(bool)));

        /// <summary>
        /// Each change swaps the Ids and selection columns through
        /// OnIsSelectPositionsVisibleChanged.
        /// </summary>
        public static readonly DependencyProperty IsSelectPositionsVisibleProperty = DependencyProperty.Register(
            "IsSelectPositionsVisible",
            typeof(bool),
            typeof(BatchPositionsDataGrid),
            new PropertyMetadata(default(bool), OnIsSelectPositionsVisibleChanged));

        #endregion Statics

        #region Attributes

        /// <summary>
        /// None blocks all editing; Row allows Tab moves between editable cells; Cell edits only
        /// the current cell.
        /// </summary>
        public enum EditType : int
        {
            None = 0,
            Row = 1,
            Cell = 2
        }

        #endregion // Attributes

        #region CTor(s)

        public BatchPositionsDataGrid()
        {
            // InitializeComponent creates the XAML columns, so it must run before the Columns
            // indexing below.
            InitializeComponent();
            // Select all / none all by one click on special column
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnColumnClick));

            IsDefocusVisible = InstrumentSettings.Instance.IsInstrumentInTemMode();
            // The change callback fires only on a change, so the default (false: Ids shown,
            // selection hidden) is applied here explicitly.
            UpdateSelectionColumnVisibility();
            UpdateDefocusColumnVisibility();
            // Widths are pinned on Loaded because ActualWidth is measured only by then.
            Loaded += FixColumnsWidth;
            // Leaving a text box inside the grid commits the whole row.
            LostKeyboardFocus += OnLostKeyboardFocus;
        }

        #endregion // CTor(s) 

        #region Properties

        /// <summary>
        /// Enforces editable mode.
        /// </summary>
        /// <value>
        /// The content edit type (none, row, cell).
        /// </value>
        public EditType ForcedContentEditType
        {
            get { return (EditType)GetValue(ForcedContentEditTypeProperty); }
            set { SetValue(ForcedContentEditTypeProperty, value); }
        }

        /// <summary>
        /// Exit editable mode.
        /// </summary>
        public ICommand StopEditBatchPositionCommand {
            get { return (ICommand)GetValue(StopEditBatchPositionCommandProperty); }
            set { SetValue(StopEditBatchPositionCommandProperty, value); }
        }

        public bool IsBatchListEditable
        {
            get { return (bool)GetValue(IsBatchListEditableProperty); }
            set { SetValue(IsBatchListEditableProperty, value); }
        }

        public bool IsSelectPositionsEnabled
        {
            get { return (bool)GetValue(IsSelectPositionsEnabledProperty); }
            set { SetValue(IsSelectPositionsEnabledProperty, value); }
        }

        public bool IsSelectPositionsVisible
        {
            get { return (bool)GetValue(IsSelectPositionsVisibleProperty); }
            set { SetValue(IsSelectPositionsVisibleProperty, value); }
        }

        // Not attached to a dependency property
        private int CurrentEditedRowIndex { get; set; }

        /// <summary>
        /// Read once in the constructor; a later instrument mode change does not show or hide the
        /// defocus column or change what is editable.
        /// </summary>
        private bool IsDefocusVisible { get; }

        #endregion // Properties

        #region GridColumns Controls

        /// <summary>
        /// The Ids and selection columns are mutually exclusive, so exactly one of them is visible.
        /// </summary>
        private void UpdateSelectionColumnVisibility()
        {
            this.Columns[IdsColumnId].Visibility = IsSelectPositionsVisible? Visibility.Collapsed : Visibility.Visible;
            this.Columns[SelectionColumnId].Visibility = IsSelectPositionsVisible? Visibility.Visible : Visibility.Collapsed;
        }

        private void UpdateDefocusColumnVisibility()
        {
            this.Columns[DefocusColumnId].Visibility = IsDefocusVisible? Visibility.Visible : Visibility.Collapsed;
        }

        private void FixColumnsWidth(object sender, EventArgs e)
        {
            // When using autosize DataGridColumn on a DataGrid, the first resize will add an empty column "Star Size".
            // To avoid this behavior, save the first auto size widh as constant width
            foreach (var column in Columns)
            {
                if (column.Width.IsAuto)
                {
                    // Only auto-sized columns are pinned; fixed and star columns keep their own
                    // widths.
                    column.MinWidth = column.ActualWidth;
                }
            }

            // Make Selection/Ids column the same width
            var desiredColumnWidth = Math.Max(Columns[IdsColumnId].MinWidth, Columns[SelectionColumnId].MinWidth);
            // For example, if Ids measured 40 and selection 60, both become a fixed 60 so the swap
            // does not shift the other columns.
            Columns[IdsColumnId].MinWidth = Columns[SelectionColumnId].MinWidth = desiredColumnWidth;
            Columns[IdsColumnId].Width = Columns[SelectionColumnId].Width = desiredColumnWidth;
            Columns[IdsColumnId].CanUserResize = Columns[SelectionColumnId].CanUserResize = false;

            // Make latest column take remaining space
            var latestColumn = Columns.LastOrDefault();
            if (latestColumn != null)
            {
                // Star sizing on the last column absorbs the leftover width that would otherwise
                // appear as an empty filler column.
                latestColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
            }
        }

        #endregion // GridColumns

        #region Events

        private static void OnIsSelectPositionsVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = d as BatchPositionsDataGrid;
            if (grid == null)
            {
                return;
            }

            grid.UpdateSelectionColumnVisibility();
        }

        private void OnColumnClick(object sender, RoutedEventArgs e)
        {
            // Button clicks inside cells have the button as OriginalSource and are ignored here;
            // only header clicks are processed.
            var headerSender = e.OriginalSource as DataGridColumnHeader;
            if (headerSender == null || headerSender.Column == null)
            {
                return;
            }

            // Every header click is marked handled, not just the selection column, so none bubbles
            // beyond this grid.
            e.Handled = true;

            var columnId = Columns.IndexOf(headerSender.Column);
            if (columnId == SelectionColumnId && IsSelectPositionsVisible)
            {
                // The header toggles selection: if all non-acquired positions are already selected
                // they are all cleared, otherwise all are selected. For example, with 3 pending
                // and 2 selected, all 3 become selected. Acquired positions are never changed.
                var isEverythingSelected = GetNotAcquiredPositions().All(x => x.IsSelected);
                foreach(var item in GetNotAcquiredPositions())
                {
                    item.IsSelected = !isEverythingSelected;
                }
            }
        }

        private IEnumerable<IBatchPositionDataModel> GetNotAcquiredPositions()
        {
            // If ItemsSource is not an IEnumerable of IBatchPositionDataModel, this returns an
            // empty sequence and header clicks change nothing.
            var itemsSource = ItemsSource as IEnumerable<IBatchPositionDataModel>;
            return itemsSource?.Where(x => BatchPositionStatus.Acquired != x.Status) ?? Enumerable.Empty<IBatchPositionDataModel>();
        }
        #endregion // Events


        #region Editing

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Tab is handled here only in Row mode; Cell mode leaves Tab to the base grid.
            if (this.ForcedContentEditType == EditType.Row)
            {
                HandleTabMovement(e);
            }
            base.OnPreviewKeyDown(e);
        }

        private void HandleTabMovement(KeyEventArgs e)
        {
            if (!(this.SelectedItem is IBatchPositionDataModel selectedBatchPositionModel))
            {
                return;
            }

            if (CurrentCell.Column == null)
            {
                return;
            }

            // DisplayIndex is compared with the editable column constants, so this relies on
            // columns not being reordered.
            var currentColumn = CurrentCell.Column.DisplayIndex;

            var editableColumnIndexes = GetEditableColumnIndexes(selectedBatchPositionModel);

            if (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Tab)
            {
                // When there is no editable column in the chosen direction, the key is left
                // unhandled and the base grid moves focus as usual.
                if (editableColumnIndexes.Any(x => x < currentColumn))
                {
                    var newColumnIndex = editableColumnIndexes.Last(x => x < currentColumn);
                    ChangeEditedColumn(newColumnIndex);
                    e.Handled = true;
                    return;
                }
            }
            else if (e.Key == Key.Tab)
            {
                if (editableColumnIndexes.Any(x => x > currentColumn))
                {
                    var newColumnIndex = editableColumnIndexes.First(x => x > currentColumn);
                    ChangeEditedColumn(newColumnIndex);
                    e.Handled = true;
                    return;
                }
            }
        }

        private void ChangeEditedColumn(int column)
        {
            // The handler is detached so the focus change while switching cells does not commit
            // and end the row edit.
            LostKeyboardFocus -= OnLostKeyboardFocus;
            // The typed text is pushed to the source before the cell moves; the cast requires
            // keyboard focus to be on a TextBox.
            UpdateTextBoxBinding((TextBox)Keyboard.FocusedElement);
            CurrentCell = new DataGridCellInfo(SelectedItem, Columns[column]);
            BeginEdit();
            LostKeyboardFocus += OnLostKeyboardFocus;
        }

        private void OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.OldFocus is TextBox oldText && IsDescendant(oldText))
            {
                // With Escape held, the text is not pushed to the source, but the row edit is
                // still committed.
                if (!Keyboard.IsKeyDown(Key.Escape))
                {
                    UpdateTextBoxBinding(oldText);
                }
                CommitEdit(DataGridEditingUnit.Row, true);
            }
        }

        private static void UpdateTextBoxBinding(TextBox textBox)
        {
            var exp = textBox.GetBindingExpression(TextBox.TextProperty);
            // A text box with no Text binding yields null, and nothing is updated.
            exp?.UpdateSource();
        }

        private bool IsDescendant(DependencyObject child)
        {
            var parent = child;
            do
            {
                // The walk starts at the parent, so the child itself is never tested, and it ends
                // with false once the root returns null.
                parent = VisualTreeHelper.GetParent(parent);
                if (parent is BatchPositionsDataGrid parentBatchList && parentBatchList == this)
                {
                    return true;
                }
            } while (parent != null);
            return false;
        }

        protected override void OnBeginningEdit(DataGridBeginningEditEventArgs e)
        {
            // Cancels the edit when the cell is locked or when no edit mode is forced, so the grid
            // cannot be edited from the UI on its own.
            if (IsCellLockedForEditing(e.Row, e.Column) || ForcedContentEditType == EditType.None)
            {
                e.Cancel = true;
                return;
            }
            // Stored for OnRowEditEnding, which reselects this row after the edit ends.
            CurrentEditedRowIndex = e.Row.GetIndex();
            base.OnBeginningEdit(e);
        }

        protected override void OnRowEditEnding(DataGridRowEditEndingEventArgs e)
        {
            base.OnRowEditEnding(e);
            StopEditBatchPositionCommand.Execute(null);
            UnselectAll();
            // The row is reselected by the stored index rather than by item.
            SelectedItem = Items[CurrentEditedRowIndex];
        }

        private bool IsCellLockedForEditing(DataGridRow row, DataGridColumn column)
        {
            {
                var item = row.DataContext as IBatchPositionDataModel;
                if (item == null)
                {
                    // A row without a batch position model as its DataContext cannot be edited.
                    return true;
                }

                return !GetEditableColumnIndexes(item).Contains(column.DisplayIndex);
            }
        }

        private int[] GetEditableColumnIndexes(IBatchPositionDataModel batchPositionDataModel)
        {
            if (batchPositionDataModel == null || !IsBatchListEditable)
            {
                return Array.Empty<int>();
            }
            
            // Defocus is editable only when its column is visible and the position is not
            // acquired; an acquired position in TEM mode gets only the comment column.
            return IsDefocusVisible && batchPositionDataModel.Status != BatchPositionStatus.Acquired? _editableColumnsDefocusAndComment : _editableColumnsCommentOnly;
        }

        private static void EnforceContentEditType(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dataGrid = d as BatchPositionsDataGrid;
            if (dataGrid == null)
            {
                return;
            }

            var editingType = (EditType)e.NewValue;
            if (editingType == EditType.None)
            {
                return;
            }

            var selectedBatchPositionModel = dataGrid.SelectedItem as IBatchPositionDataModel;
            var editableColumnIndexes = dataGrid.GetEditableColumnIndexes(selectedBatchPositionModel);
            // Nothing happens when no row is selected or the list is not editable.
            if (!editableColumnIndexes.Any())
            {
                return;
            }

            if (editingType == EditType.Cell)
            {
                // If Cell mode has no valid current cell, control falls through to the Row check
                // below, which does not match, so nothing happens.
                if (dataGrid.CurrentCell.IsValid)
                {
                    if (editableColumnIndexes.Contains(dataGrid.CurrentCell.Column.DisplayIndex))
                    {
                        dataGrid.BeginEdit();
                    }
                    else
                    {
                        dataGrid.StopEditBatchPositionCommand.Execute(null);
                    }
                    return;
                }
            }

            if (editingType ==  EditType.Row)
            {
                // Row mode starts at the first editable column: defocus (3) when available,
                // otherwise comment (6).
                dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.SelectedItem, dataGrid.Columns[editableColumnIndexes.First()]);
                dataGrid.BeginEdit();
            }
        }

        #endregion Editing
    }
}
