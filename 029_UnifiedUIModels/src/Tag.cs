/*
 * Defines a labelled tag whose brush raises ColorChanged on every assignment, while label changes
 * raise no event.
 */
using System;
using System.Windows.Media;

namespace UnifiedUI.Models
{
    public class Tag
    {
        private Brush color;

        public string Label { get; set; }

        public Brush Color
        {
            get => color;
            set
            {
                color = value;
                ColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler ColorChanged;
    }
}
