/*
 * Shows a sequence of Step items as StepControl elements and keeps those controls in step with the
 * collection, the selection and the orientation. Each Step is matched to its control by position:
 * its index in ItemsSource picks the control at the same index in the visual tree. Adding,
 * removing or reordering steps, or changing the orientation, runs ManageSteps and then
 * ManageLoops. ManageSteps marks the first control, wires click and key handlers and re-reads the
 * template. Most control lookups are async and wait one short delay when the control count does
 * not yet match the item count.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using UnifiedUI.Models;
using UnifiedUI.Models.Interfaces;
using UnifiedUI.Utils.Helpers;

namespace UnifiedUI.Controls
{
    public class Stepper : Loopable
    {
        /// <summary>
        /// Name of the template part read into _loopsGrid; if the template has no Grid with this
        /// name, _loopsGrid is null.
        /// </summary>
        private const string loopsGridName = "PART_Loops";

        #region ItemsSource
        /// <summary>
        /// Replacing the collection runs ItemsSourceChanged, which rebuilds step state and loops;
        /// changes inside the same collection do not trigger this callback.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(ObservableCollection<ILoopItem>), typeof(Stepper), new PropertyMetadata(null, ItemsSourceChanged));

        public override ObservableCollection<ILoopItem> ItemsSource
        {
            get { return (ObservableCollection<ILoopItem>)GetValue(ItemsSourceProperty); }
            set
            {
                // An empty collection passes this check, since All is true when there are no
                // items. Bindings and XAML set the dependency property directly and never go
                // through this check.
                if (value.All(item => item.GetType() == typeof(Step)))
                    SetValue(ItemsSourceProperty, value);
            }
        }
        #endregion

        #region Loops
        public static readonly DependencyProperty LoopsProperty =
            DependencyProperty.Register("Loops", typeof(ObservableCollection<Loop>), typeof(Stepper), new PropertyMetadata(null, LoopsChanged));

        public override ObservableCollection<Loop> Loops
        {
            get { return (ObservableCollection<Loop>)GetValue(LoopsProperty); }
            set { SetValue(LoopsProperty, value); }
        }
        #endregion

        #region CanSelectStep
        public static readonly DependencyProperty CanSelectStepProperty =
            DependencyProperty.Register("CanSelectStep", typeof(bool), typeof(Stepper), new PropertyMetadata(false));

        public bool CanSelectStep
        {
            get => (bool)GetValue(CanSelectStepProperty);
            set => SetValue(CanSelectStepProperty, value);
        }
        #endregion

        #region Orientation
        /// <summary>
        /// Any change, including one that arrives through a binding, goes to ResetOrientation.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register("Orientation", typeof(Orientation), typeof(Stepper), new PropertyMetadata(Orientation.Vertical, OnOrientationChanged));

        public override Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }
        #endregion

        public Stepper()
        {
            // These inherited fields are set before the template and the collections are created.
            _gapBetweenLoopItems = 15;
            _loopStickWidth = 1;
            _loopArrowDepth = 7;
            _loopArrowCurve = 3;
            _tagStyleName = "Tag";

            UIElementAutomationPeer.CreatePeerForElement(this);

            // The template may not be applied yet at this point, so _loopsGrid can stay null;
            // ManageSteps calls OnApplyTemplate again later.
            OnApplyTemplate();

            // Both collections are assigned through the wrappers, so the property-changed
            // callbacks run once on these empty collections.
            ItemsSource = new ObservableCollection<ILoopItem>();
            Loops = new ObservableCollection<Loop>();
            // This handler is attached only to the collection created here; a collection assigned
            // to Loops later does not get it.
            Loops.CollectionChanged += (sender, e) => ManageLoops();

            Loaded += Stepper_Loaded;
        }

        private void Stepper_Loaded(object sender, RoutedEventArgs e)
        {
            var stepper = sender as Stepper;
            if (stepper == null) return;
            stepper.ManageSteps();
            stepper.ManageLoops();
        }

        private static void OnOrientationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var stepper = d as Stepper;
            if (stepper == null) return;
            stepper.ResetOrientation();
        }

        /// <summary>
        /// Does nothing when there are no steps. Each delay yields to the dispatcher so the
        /// re-laid-out controls exist before they are searched.
        /// </summary>
        private async void ResetOrientation()
        {
            if (ItemsSource != null && ItemsSource.Count > 0)
            {
                await Task.Delay(1);
                ManageSteps();
                await Task.Delay(1);
                ManageLoops();
            }
        }

        /// <summary>
        /// ManageSteps returns to its caller at the first await, so a ManageLoops call right after
        /// it can run before every step is processed.
        /// </summary>
        private async void ManageSteps()
        {
            if (ItemsSource != null)
            {
                bool isFirstPassed = false;
                // Enumerates a copy of the list, so a change to ItemsSource during an await does
                // not break the loop.
                foreach (Step step in ItemsSource.ToList())
                {
                    // Only the first item in list order gets IsFirstStepControl true. With three
                    // steps the values are true, false, false.
                    if (isFirstPassed)
                    {
                        SetStepControlProperty(step, StepControl.IsFirstStepControlProperty, false);
                    }
                    else
                    {
                        SetStepControlProperty(step, StepControl.IsFirstStepControlProperty, true);
                        isFirstPassed = true;
                    }

                    var stepControl = await GetStepControl(step);
                    if (stepControl != null)
                    {
                        stepControl.KeyDown += StepControl_KeyDown;
                    }

                    // Removing the handler before adding it keeps repeated ManageSteps calls from
                    // attaching Click twice to the same control; removing a handler that is not
                    // attached has no effect.
                    SetStepControlClickEvent(step, StepControl_Click, true);
                    SetStepControlClickEvent(step, StepControl_Click);
                }
            }

            OnApplyTemplate();
            UpdateLayout();
        }

        private void StepControl_KeyDown(object sender, KeyEventArgs e)
        {
            var stepControl = sender as StepControl;
            if (stepControl != null)
            {
                // Enter acts like a click, but only when CanSelectStep is true.
                if (stepControl.DataContext is Step step && CanSelectStep && e.Key == Key.Return)
                {
                    ResetStepSelected(step);
                }
            }
        }

        private static void ItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var stepper = d as Stepper;
            if (stepper == null) return;
            stepper.ManageSteps();
            stepper.ManageLoops();
        }

        /// <summary>
        /// Returns null when the step is not in ItemsSource. If the controls found do not match the
        /// item count, it waits once and searches again. For example, with three steps and two
        /// controls found, a step at index 2 gets null if the second search still finds two.
        /// </summary>
        private async Task<StepControl> GetStepControl(Step step)
        {
            int indexOfStep = ItemsSource.IndexOf(step);

            if (indexOfStep == -1)
                return null;

            var stepsControl = TreeHelper.FindVisualChildren<StepControl>(this);
            if (stepsControl.Count() != ItemsSource.Count)
            {
                await Task.Delay(1);
                stepsControl = TreeHelper.FindVisualChildren<StepControl>(this);
            }

            if (stepsControl.Count() > indexOfStep)
                return stepsControl.ElementAt(indexOfStep);
            else
                return null;
        }

        private void StepControl_Click(object sender, RoutedEventArgs e)
        {
            var stepControl = sender as StepControl;
            if (stepControl != null)
            {
                // Only the other steps are cleared here; the clicked control's own IsSelected is
                // left as it is.
                if (stepControl.DataContext is Step step && stepControl.IsSelectable)
                {
                    ResetStepSelected(step);
                }
            }
        }

        /// <summary>
        /// Sets IsSelected false on every step except stepChecked. Each lookup is async, so the
        /// clearing can finish later.
        /// </summary>
        private void ResetStepSelected(Step stepChecked)
        {
            foreach (Step step in ItemsSource)
            {
                if (step != stepChecked)
                {
                    SetStepControlProperty(step, StepControl.IsSelectedProperty, false);
                }
            }
        }

        #region Publics Methods
        /// <summary>
        /// Add a new step to the stepper
        /// </summary>
        /// <param name="step"></param>
        public async void AddStep(Step step)
        {
            ItemsSource?.Add(step);
            // The delay lets the new item's control be generated before ManageSteps searches the
            // visual tree.
            await Task.Delay(1);
            ManageSteps();
            ManageLoops();
        }

        /// <summary>
        /// Add a new step to the stepper at certain index
        /// </summary>
        /// <param name="step"></param>
        public async void AddStepAtPosition(Step step, int position)
        {
            // Insert throws if position is below zero or greater than Count.
            ItemsSource?.Insert(position, step);
            await Task.Delay(1);
            ManageSteps();
            ManageLoops();
        }

        /// <summary>
        /// Delete every step and loop of the stepper
        /// </summary>
        public void Clear()
        {
            ItemsSource?.Clear();
            Loops?.Clear();
        }

        /// <summary>
        /// Remove a step from the stepper
        /// </summary>
        /// <param name="step"></param>
        public void RemoveStep(Step step)
        {
            if (ItemsSource != null)
            {
                ItemsSource.Remove(step);
                SetStepControlClickEvent(step, StepControl_Click, true);
            }

            ManageSteps();
            ManageLoops();
        }

        /// <summary>
        /// Remove a step from the stepper at certain index
        /// </summary>
        /// <param name="index"></param>
        public void RemoveStepAtPosition(int index)
        {
            if (ItemsSource != null)
            {
                // ElementAt throws if index is out of range, and does so before anything is
                // removed.
                var removedItem = ItemsSource.ElementAt(index);
                ItemsSource.RemoveAt(index);
                SetStepControlClickEvent(removedItem, StepControl_Click, true);
            }

            ManageSteps();
            ManageLoops();
        }

        /// <summary>
        /// Update a dependency property of a step control
        /// </summary>
        /// <param name="step"></param>
        /// <param name="dependencyProperty"></param>
        /// <param name="value"></param>
        public async void SetStepControlProperty(Step step, DependencyProperty dependencyProperty, object value)
        {
            var stepControl = await GetStepControl(step);

            if (stepControl == null)
            {
                return;
            }

            // The value's runtime type must equal the property type exactly, so an int passed for
            // a double property is ignored. A null value is let through. AdditionalContentProperty
            // accepts any value.
            if (value != null && dependencyProperty.PropertyType == value.GetType() || value == null || dependencyProperty == StepControl.AdditionalContentProperty)
            {
                // Setting IsSelected true first clears every other step, so at most one step stays
                // selected through this path.
                if (dependencyProperty.Name == "IsSelected" && (bool)value == true)
                    ResetStepSelected(step);

                stepControl.SetValue(dependencyProperty, value);
            }
        }

        /// <summary>
        /// Get a dependency property value of a Step
        /// </summary>
        /// <param name="loopItem"></param>
        /// <param name="dependencyProperty"></param>
        /// <returns></returns>
        public override async Task<object> GetControlPropertyAsync(ILoopItem loopItem, DependencyProperty dependencyProperty)
        {
            // Returns null both for items that are not Step and for steps whose control is not
            // found, so callers cannot tell these cases apart from a null property value.
            if (!(loopItem is Step step))
            {
                return null;
            }

            var stepControl = await GetStepControl(step);

            if (stepControl == null)
            {
                return null;
            }

            return stepControl.GetValue(dependencyProperty);
        }

        /// <summary>
        /// Add an event on a Stepper Click event
        /// </summary>
        /// <param name="loopItem"></param>
        /// <param name="func"></param>
        /// <param name="toRemove"></param>
        public async void SetStepControlClickEvent(ILoopItem loopItem, RoutedEventHandler func, bool toRemove = false)
        {
            // Items that are not Step, and steps without a control yet, are ignored without error.
            if (loopItem is Step step)
            {
                var stepControl = await GetStepControl(step);

                if (stepControl == null)
                {
                    return;
                }

                if (toRemove)
                    stepControl.Click -= func;
                else
                    stepControl.Click += func;
            }
        }
        #endregion

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _loopsGrid = GetTemplateChild(loopsGridName) as Grid;
        }

        /// <summary>
        /// Synchronous counterpart of GetStepControl: it does not wait or retry. A non-Step item
        /// yields (null, NaN).
        /// </summary>
        protected override Tuple<ILoopItem, double> GetLoopItemInfo(ILoopItem loopItem, DependencyProperty property)
        {
            Step step = loopItem as Step;

            if (step == null)
            {
                return new Tuple<ILoopItem, double>(null, double.NaN);
            }

            // The step control is looked up in the visual tree directly, without waiting. The cast
            // to double throws when the property value is not a double or is null.
            int stepIndex = ItemsSource.IndexOf(step);
            var stepControls = TreeHelper.FindVisualChildren<StepControl>(this);
            StepControl stepControl = stepIndex != -1 && stepControls.Count() > stepIndex ? stepControls.ElementAt(stepIndex) : null;
            return new Tuple<ILoopItem, double>(loopItem, (double)stepControl?.GetValue(property));
        }
    }
}
