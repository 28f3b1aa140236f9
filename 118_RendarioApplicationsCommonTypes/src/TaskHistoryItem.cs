using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.Common.Types
{
    /// <summary>
    /// The TaskHistoryItem class is intended to catalog the execution steps in a given task.
    /// </summary>
    public class TaskHistoryItem
    {
        /// <summary>
        /// The text that shows in the UI.  
        /// This is typically assinged by the creator of the TaskHistoryItem object but could include data from the task
        /// that might identify the side and size of the lead being reqested for example.
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// The text that might identify specific infomation from the task.
        /// </summary>
        public string SpecificText { get; private set; }

        /// <summary>
        /// The duration of this Task, in milliseconds.
        /// This merely tracks time and does not have an indication wherther the task completed successfully (see CompletionState). 
        /// </summary>
        public Int64 Duration { get; set; }

        /// <summary>
        /// The duration of this Task, in milliseconds, without any retries or overhead related to the tasks sublevelsd. 
        /// This is a sum of all other tasks and corresponds to the time actually spent doing this task
        /// </summary>
        public Int64 PureDuration { get; set; }

        /// <summary>
        /// Whether the task completed successfully
        /// </summary>
        public CompletionType CompletionState { get; set; }

        /// <summary>
        /// Allow the recording of additional information on the completion status.
        /// </summary>
        public string CompletionComment { get; set; }

        /// <summary>
        /// A list of sublevels.
        /// Each TaskHistoryItem contain a list of sublevels so that this item is self-consistent and can be serialized easily.
        /// Since the list is inside the TaskHistoryItem, serialization does not require a seperate operation on each item, which 
        /// would break encapsulation.
        /// </summary>
        public List<TaskHistoryItem> SubLevels { get; set; }

        /// <summary>
        /// Allows sublevels to be suppressed in a UI.  
        /// The user can always click a box to make it show.
        /// </summary>
        public bool ShowSubLevels { get; set; }

        /// <summary>
        /// Allows sublevels to be expanded by default.
        /// </summary>
        public bool ShowSubLevelsExpanded { get; set; }

        //Main constructor
        public TaskHistoryItem(string displayString, string specificText, bool showSubLevels, bool showSubLevelsExpanded)
        {
            Text = displayString;
            SpecificText = specificText;
            ShowSubLevels = showSubLevels;
            ShowSubLevelsExpanded = showSubLevelsExpanded;
            // A new item starts as NotRun with zero durations and an empty comment, so an item
            // that never executes still reports a defined state.
            CompletionState = CompletionType.NotRun;
            Duration = 0;
            PureDuration = 0;
            // Always starts with an empty list so callers can add sublevels without a null check.
            SubLevels = new List<TaskHistoryItem>();
            CompletionComment = "";
        }

        /// <summary>
        /// Defaults to no specific text and sublevels shown and expanded.
        /// </summary>
        public TaskHistoryItem(string displayString) : this(displayString, "", true, true) { }

        public override string ToString()
        {
            // The hh format wraps at 24 hours and drops days, e.g. a Duration of 90000000 ms (25
            // h) prints as 01:00:00.
            string msg = string.Format("{0} - {1:hh\\:mm\\:ss} - {2} - {3}\r\n", Text + " " + SpecificText, TimeSpan.FromMilliseconds(Duration), CompletionState, CompletionComment);
            // SubLevels has a public setter and may be set to null, so the null check keeps
            // ToString from throwing.
            if (SubLevels != null)
                foreach (var subLevel in SubLevels)
                    msg += "--> " + subLevel;
            return msg;
        }
    }
}
