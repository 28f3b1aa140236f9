/*
 * Shows a list of batch positions as a flat grid with one row for each exposure area, built as a
 * new BatchPositionExposureAreaDataModel per row. Rows are rebuilt when the BatchPositions list or
 * its contents change, or when the selected position's TemplateAreas change. Selection runs both
 * ways: picking a row sets that position's SelectedExposureArea and SelectedPosition, and a
 * SelectedPosition change finds the matching row again. Editing is limited per row to the comment
 * column, plus the defocus column for positions not yet acquired when defocus is shown.
 * ForcedContentEditType starts or stops editing, and Tab moves only between editable cells.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Applications.Tomography.Datamodel;
using Applications.Tomography.UserInterfaceWpf.Models.BatchPositions;
using Applications.Tomography.UserInterfaceWpf.Models.PositionDefinition;
using Applications.Tomography.Utilities;
using UnifiedUI.Controls;

namespace Applications.Tomography.UserInterfaceWpf.Controls
{
    /// <summary>
    /// DataGrid for displaying batch position flatted on multishot positions - each exposure area gets its own row
    /// </summary>
    public partial class BatchPositionsMultishotFlatDataGrid : UUIDataGrid
    {
        /// <summary>
        /// Indexes into Columns; the editing checks compare them with a column's DisplayIndex.
        /// </summary>
        private const int IdsColumnId = 0;
        private const int SelectionColumnId = 1;
        private const int DefocusColumnId = 3;
        private const int CommentColumnId = 6;
        /// <summary>
        /// Both arrays are shared and kept in ascending order, because HandleTabMovement picks the
        /// next or previous editable column with First and Last.
        /// </summary>
        private static readonly int[] _editableColumnsCommentOnly = { CommentColumnId };
        private static readonly int[] _editableColumnsDefocusAndComment = { DefocusColumnId, CommentColumnId };

        /// <summary>
        /// Each new list rebuilds the rows and moves the CollectionChanged subscription from the
        /// old list to the new one.
        /// </summary>
        public static readonly DependencyProperty BatchPositionsProperty =
            DependencyProperty.Register(
                nameof(BatchPositions),
                typeof(IReadOnlyList<IBatchPositionDataModel>),
                typeof(BatchPositionsMultishotFlatDataGrid),
                new PropertyMetadata(null, OnBatchPositionsPropertyChanged));

        /// <summary>
        /// The grid sets this itself through SetCurrentValue when a row is picked, so a binding on
        /// it is kept.
        /// </summary>
        public static readonly DependencyProperty SelectedPositionProperty =
            DependencyProperty.Register(
                nameof(SelectedPosition),
                typeof(IBatchPositionDataModel),
                typeof(BatchPositionsMultishotFlatDataGrid),
                new PropertyMetadata(null, OnSelectedPositionPropertyChanged));

        /// <summary>
        /// A change runs EnforceContentEditType, which begins an edit or runs
        /// StopEditBatchPositionCommand; Row mode also turns on the Tab handling in
        /// OnPreviewKeyDown.
        /// </summary>
        public static readonly DependencyProperty ForcedContentEditTypeProperty =
            DependencyProperty.Register(
                nameof(ForcedContentEditType),
                typeof(BatchPositionsDataGrid.EditType),
                typeof(BatchPositionsMultishotFlatDataGrid),
                new FrameworkPropertyMetadata(
                    BatchPositionsDataGrid.EditType.None,
                    EnforceContentEditType));

        /// <summary>
        /// Run when a row edit ends and when a forced edit cannot start.
        /// </summary>
        public static readonly DependencyProperty StopEditBatchPositionCommandProperty =
            DependencyProperty.Register(
                nameof(StopEditBatchPositionCommand),
                typeof(ICommand),
                typeof(BatchPositionsMultishotFlatDataGrid));

        /// <summary>
        /// When false, GetEditableColumnIndexes returns no columns, so every cell is locked.
        /// </summary>
        public static readonly DependencyProperty IsBatchListEditableProperty =
            DependencyProperty.Register(
                nameof(IsBatchListEditable),
                typeof(bool),
                typeof(BatchPositionsMultishotFlatDataGrid),
                new PropertyMetadata(false));

        public static readonly DependencyProperty IsSelectPositionsEnabledProperty =
            DependencyProperty.Register(
                nameof(IsSelectPositionsEnabled),
                typeof(bool),
                typeof(BatchPositionsMultishotFlatDataGrid),
                new PropertyMetadata(false));

        /// <summary>
        /// Swaps the ids column with the selection column and turns on select-all by clicking the
        /// header.
        /// </summary>
        public static readonly DependencyProperty IsSelectPositionsVisibleProperty =
            DependencyProperty.Register(
                nameof(IsSelectPositionsVisible),
                typeof(bool),
                typeof(BatchPositionsMultishotFlatDataGrid),
                new PropertyMetadata(false, OnIsSelectPositionsVisibleChanged));

        public BatchPositionsMultishotFlatDataGrid()
        {
            InitializeComponent();
            // Column headers are buttons, so their Click events bubble up to this handler.
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnColumnClick));
            // Set only once, here; the defocus column is shown or hidden for the life of the
            // control.
            IsDefocusVisible = InstrumentSettings.Instance.IsInstrumentInTemMode();
            UpdateSelectionColumnVisibility();
            UpdateDefocusColumnVisibility();
            // Widths are fixed on Loaded because ActualWidth is only known after the first layout.
            Loaded += FixColumnsWidth;
            LostKeyboardFocus += OnLostKeyboardFocus;
            SelectionChanged += OnSelectionChanged;
        }

        public IReadOnlyList<IBatchPositionDataModel> BatchPositions
        {
            get => (IReadOnlyList<IBatchPositionDataModel>)GetValue(BatchPositionsProperty);
            set => SetValue(BatchPositionsProperty, value);
        }

        public IBatchPositionDataModel SelectedPosition
        {
            get => (IBatchPositionDataModel)GetValue(SelectedPositionProperty);
            set => SetValue(SelectedPositionProperty, value);
        }

        public BatchPositionsDataGrid.EditType ForcedContentEditType
        {
            get => (BatchPositionsDataGrid.EditType)GetValue(ForcedContentEditTypeProperty);
            set => SetValue(ForcedContentEditTypeProperty, value);
        }

        public ICommand StopEditBatchPositionCommand
        {
            get => (ICommand)GetValue(StopEditBatchPositionCommandProperty);
            set => SetValue(StopEditBatchPositionCommandProperty, value);
        }

        public bool IsBatchListEditable
        {
            get => (bool)GetValue(IsBatchListEditableProperty);
            set => SetValue(IsBatchListEditableProperty, value);
        }

        public bool IsSelectPositionsEnabled
        {
            get => (bool)GetValue(IsSelectPositionsEnabledProperty);
            set => SetValue(IsSelectPositionsEnabledProperty, value);
        }

        public bool IsSelectPositionsVisible
        {
            get => (bool)GetValue(IsSelectPositionsVisibleProperty);
            set => SetValue(IsSelectPositionsVisibleProperty, value);
        }

        /// <summary>
        /// Null when no row is selected.
        /// </summary>
        private IBatchPositionExposureAreaDataModel SelectedPositionExposureArea
            => SelectedItem as IBatchPositionExposureAreaDataModel;

        /// <summary>
        /// Stored when an edit begins, so OnRowEditEnding can select the same row again.
        /// </summary>
        private int CurrentEditedRowIndex { get; set; }

        private bool IsDefocusVisible { get; }

        private static void OnBatchPositionsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is BatchPositionsMultishotFlatDataGrid control))
            {
                return;
            }

            // The rows are rebuilt before the subscriptions are swapped, so a null new value just
            // leaves the grid empty.
            control.GenerateItemSource();

            if (e.OldValue is INotifyCollectionChanged oldValue)
            {
                // Detaching from the old list stops it from still rebuilding this grid.
                oldValue.CollectionChanged -= control.BatchPositionsOnCollectionChanged;
            }

            if (e.NewValue is INotifyCollectionChanged newValue)
            {
                newValue.CollectionChanged += control.BatchPositionsOnCollectionChanged;
            }
        }

        private static void OnSelectedPositionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is BatchPositionsMultishotFlatDataGrid control))
            {
                return;
            }

            if (e.OldValue is IBatchPositionDataModel oldValue)
            {
                oldValue.SelectedExposureAreaChanged -= control.SelectedPositionOnSelectedExposureAreaChanged;
                oldValue.PropertyChanged -= control.SelectedPositionOnPropertyChanged;
            }

            if (e.NewValue is IBatchPositionDataModel newValue)
            {
                // The row is matched before the handlers are attached; a null position clears the
                // grid selection below.
                control.UpdateSelectedItem();
                newValue.SelectedExposureAreaChanged += control.SelectedPositionOnSelectedExposureAreaChanged;
                newValue.PropertyChanged += control.SelectedPositionOnPropertyChanged;
            }
            else
            {
                control.SelectedItem = null;
            }
        }

        private void SelectedPositionOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IBatchPositionDataModel.TemplateAreas))
            {
                // Dispatcher.Invoke runs the rebuild on the control's own thread and waits for it
                // to finish, whichever thread raised the event.
                Dispatcher.Invoke(GenerateItemSource);
            }
        }

        private void SelectedPositionOnSelectedExposureAreaChanged(object sender, EventArgs e)
        {
            Dispatcher.Invoke(UpdateSelectedItem);
        }

        private void UpdateSelectedItem()
        {
            // Returns null when ItemsSource is null or no row matches. When SelectedPosition is
            // null the first test fails for every row, so SelectedExposureArea is never read.
            SelectedItem = ItemsSource?
                .Cast<IBatchPositionExposureAreaDataModel>()
                .FirstOrDefault(x =>
                    x.PositionDataModel == SelectedPosition
                    && x.TemplateAreaModel == SelectedPosition.SelectedExposureArea);
        }

        private void BatchPositionsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Dispatcher.Invoke(GenerateItemSource);
        }

        private void GenerateItemSource()
        {
            var exposureAreas = new List<IBatchPositionExposureAreaDataModel>();
            foreach (var position in BatchPositions ?? Enumerable.Empty<IBatchPositionDataModel>())
            {
                // Only template areas that pass IsExposureArea become rows; a position with none
                // adds no row.
                var positionExposureAreas = position.TemplateAreas.Where(x => x.IsExposureArea());
                int multishotExposureNumber = 1;
                foreach (var templateArea in positionExposureAreas)
                {
                    // Multishot areas are numbered 1, 2, 3 in template order, and single-shot
                    // areas get 0. For example, a multishot position with three exposure areas
                    // gives 1, 2, 3, and a plain one with two gives 0, 0.
                    var exposureNumber = position.IsMultiShotPosition ? multishotExposureNumber : 0;
                    exposureAreas.Add(new BatchPositionExposureAreaDataModel(position, templateArea, exposureNumber));
                    ++multishotExposureNumber;
                }
            }

            // The rows are new objects on every rebuild, so the selection has to be found again by
            // matching the position and the exposure area.
            ItemsSource = exposureAreas;
            UpdateSelectedItem();
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the grid selection leaves SelectedPosition as it is.
            if (SelectedPositionExposureArea == null)
            {
                return;
            }

            var positionDataModel = SelectedPositionExposureArea.PositionDataModel;
            // The exposure area is set on the model before SelectedPosition changes, so
            // UpdateSelectedItem, triggered by that change, finds this same row.
            positionDataModel.SelectedExposureArea = SelectedPositionExposureArea.TemplateAreaModel;
            SetCurrentValue(SelectedPositionProperty, positionDataModel);
        }

        private void UpdateSelectionColumnVisibility()
        {
            // Only one of the ids and selection columns is visible at a time; they share one slot,
            // whose width FixColumnsWidth sets.
            Columns[IdsColumnId].Visibility = IsSelectPositionsVisible ? Visibility.Collapsed : Visibility.Visible;
            Columns[SelectionColumnId].Visibility = IsSelectPositionsVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        private void UpdateDefocusColumnVisibility()
        {
            Columns[DefocusColumnId].Visibility = IsDefocusVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        private void FixColumnsWidth(object sender, EventArgs e)
        {
            foreach (var column in Columns)
            {
                if (column.Width.IsAuto)
                {
                    // Auto-sized columns cannot shrink below their first measured width.
                    column.MinWidth = column.ActualWidth;
                }
            }

            // Both swapped columns get the larger of the two widths and cannot be resized, so
            // swapping them leaves the layout unchanged.
            var selectionColumnWidth = Math.Max(Columns[IdsColumnId].MinWidth, Columns[SelectionColumnId].MinWidth);
            Columns[IdsColumnId].MinWidth = Columns[SelectionColumnId].MinWidth = selectionColumnWidth;
            Columns[IdsColumnId].Width = Columns[SelectionColumnId].Width = selectionColumnWidth;
            Columns[IdsColumnId].CanUserResize = Columns[SelectionColumnId].CanUserResize = false;
            var lastColumn = Columns.LastOrDefault();
            if (lastColumn != null)
            {
                // The last column takes up any remaining width.
                lastColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
            }
        }

        private static void OnIsSelectPositionsVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is BatchPositionsMultishotFlatDataGrid control))
            {
                return;
            }

            control.UpdateSelectionColumnVisibility();
        }

        private void OnColumnClick(object sender, RoutedEventArgs e)
        {
            // Only clicks from a column header are handled; other button clicks inside the grid
            // pass through.
            if (!(e.OriginalSource is DataGridColumnHeader columnHeader) || columnHeader.Column == null)
            {
                return;
            }

            e.Handled = true;
            int columnIndex = Columns.IndexOf(columnHeader.Column);
            if (columnIndex == SelectionColumnId && IsSelectPositionsVisible)
            {
                // Selects every position not yet acquired unless all are already selected, in
                // which case it clears them all. For example, with 3 such positions and 2
                // selected, all 3 become selected. An empty set gives true for All, and nothing
                // changes.
                var allSelected = GetNotAcquiredPositions().All(x => x.IsSelected);
                foreach (var position in GetNotAcquiredPositions())
                {
                    position.IsSelected = !allSelected;
                }
            }
        }

        private IEnumerable<IBatchPositionDataModel> GetNotAcquiredPositions()
        {
            if (BatchPositions != null)
            {
                // Lazy query, filtered again each time it is enumerated.
                return BatchPositions.Where(x => x.Status != BatchPositionStatus.Acquired);
            }

            return Enumerable.Empty<IBatchPositionDataModel>();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (ForcedContentEditType == BatchPositionsDataGrid.EditType.Row)
            {
                // Tab handling applies only in Row edit mode; in other modes the keys go straight
                // to the base DataGrid.
                HandleTabMovement(e);
            }

            base.OnPreviewKeyDown(e);
        }

        private void HandleTabMovement(KeyEventArgs e)
        {
            if (SelectedPositionExposureArea == null)
            {
                return;
            }

            if (CurrentCell.Column == null)
            {
                return;
            }

            int currentColumn = CurrentCell.Column.DisplayIndex;
            var editableColumnIndexes = GetEditableColumnIndexes(SelectedPositionExposureArea);
            if (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Tab)
            {
                // Example: with columns 3 and 6 editable and the cursor in 6, Shift+Tab moves to
                // 3. From 3 there is no earlier column, so the key is left to the base DataGrid.
                if (editableColumnIndexes.Any(x => x < currentColumn))
                {
                    int columnIndex = editableColumnIndexes.Last(x => x < currentColumn);
                    ChangeEditedColumn(columnIndex);
                    e.Handled = true;
                    return;
                }
            }
            else if (e.Key == Key.Tab && editableColumnIndexes.Any(x => x > currentColumn))
            {
                int columnIndex = editableColumnIndexes.First(x => x > currentColumn);
                ChangeEditedColumn(columnIndex);
                e.Handled = true;
            }
        }

        private void ChangeEditedColumn(int column)
        {
            // The focus handler is detached while the cell moves, so leaving the old text box does
            // not commit the whole row. The typed text is pushed to its source before the move.
            LostKeyboardFocus -= OnLostKeyboardFocus;
            UpdateTextBoxBinding((TextBox)Keyboard.FocusedElement);
            CurrentCell = new DataGridCellInfo(SelectedItem, Columns[column]);
            BeginEdit();
            LostKeyboardFocus += OnLostKeyboardFocus;
        }

        private void OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Only a TextBox inside this grid counts. Holding Escape discards the typed text, but
            // the row is still committed.
            if (e.OldFocus is TextBox textBox && IsDescendant(textBox))
            {
                if (!Keyboard.IsKeyDown(Key.Escape))
                {
                    UpdateTextBoxBinding(textBox);
                }

                CommitEdit(DataGridEditingUnit.Row, true);
            }
        }

        private static void UpdateTextBoxBinding(TextBox textBox)
        {
            var bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
            bindingExpression?.UpdateSource();
        }

        private bool IsDescendant(DependencyObject child)
        {
            var parentObject = child;

            do
            {
                // Walks up the visual tree until it reaches this grid or runs past the root.
                parentObject = VisualTreeHelper.GetParent(parentObject);

                if (parentObject is BatchPositionsMultishotFlatDataGrid parent && parent == this)
                {
                    return true;
                }
            }
            while (parentObject != null);

            return false;
        }

        protected override void OnBeginningEdit(DataGridBeginningEditEventArgs e)
        {
            // Editing is refused when the cell is not in the row's editable set or no edit type is
            // forced.
            if (IsCellLockedForEditing(e.Row, e.Column)
                || ForcedContentEditType == BatchPositionsDataGrid.EditType.None)
            {
                e.Cancel = true;
                return;
            }

            CurrentEditedRowIndex = e.Row.GetIndex();
            base.OnBeginningEdit(e);
        }

        protected override void OnRowEditEnding(DataGridRowEditEndingEventArgs e)
        {
            base.OnRowEditEnding(e);
            // After the base handling, the owner is told editing stopped, and the row that was
            // being edited is selected again.
            StopEditBatchPositionCommand?.Execute(null);
            UnselectAll();
            SelectedItem = Items[CurrentEditedRowIndex];
        }

        private bool IsCellLockedForEditing(DataGridRow row, DataGridColumn column)
        {
            // Rows that are not exposure-area rows are always locked.
            if (!(row.DataContext is IBatchPositionExposureAreaDataModel batchPositionExposureAreaDataModel))
            {
                return true;
            }

            return !GetEditableColumnIndexes(batchPositionExposureAreaDataModel).Contains(column.DisplayIndex);
        }

        private int[] GetEditableColumnIndexes(IBatchPositionExposureAreaDataModel exposureAreaDataModel)
        {
            if (exposureAreaDataModel == null || !IsBatchListEditable)
            {
                return Array.Empty<int>();
            }

            // Defocus can be edited only when its column is shown and the position is not
            // acquired. Acquired positions still allow the comment, as long as the list is
            // editable.
            if (IsDefocusVisible
                && exposureAreaDataModel.PositionStatus != BatchPositionStatus.Acquired)
            {
                return _editableColumnsDefocusAndComment;
            }

            return _editableColumnsCommentOnly;
        }

        private static void EnforceContentEditType(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is BatchPositionsMultishotFlatDataGrid dataGrid))
            {
                return;
            }

            dataGrid.EnforceContentEditType((BatchPositionsDataGrid.EditType)e.NewValue);
        }

        private void EnforceContentEditType(BatchPositionsDataGrid.EditType editType)
        {
            // Edit types the grid cannot start, and rows with no editable cell, lead to the stop
            // command instead of an edit.
            if (CanStartContentEdit(editType))
            {
                BeginEdit();
            }
            else
            {
                StopEditBatchPositionCommand?.Execute(null);
            }
        }

        private bool CanStartContentEdit(BatchPositionsDataGrid.EditType editType)
        {
            if (editType == BatchPositionsDataGrid.EditType.None)
            {
                return false;
            }

            var editableColumnIndexes = GetEditableColumnIndexes(SelectedPositionExposureArea);
            if (!editableColumnIndexes.Any())
            {
                return false;
            }

            switch (editType)
            {
                case BatchPositionsDataGrid.EditType.Row:
                {
                    // Row mode moves the current cell to the first editable column before the edit
                    // begins.
                    CurrentCell = new DataGridCellInfo(SelectedItem, Columns[editableColumnIndexes.First()]);
                    return true;
                }
                case BatchPositionsDataGrid.EditType.Cell:
                {
                    // Cell mode begins an edit only when the current cell is already on an
                    // editable column.
                    return CurrentCell.IsValid && editableColumnIndexes.Contains(CurrentCell.Column.DisplayIndex);
                }
                default:
                    return false;
            }
        }
    }
}
