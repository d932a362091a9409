/*
 * Holds the range, step sizes, position and flags for one scroll bar of a KScrollableControlBase,
 * plus ControlStates for its arrow buttons and thumb. Minimum, Maximum and Value check their
 * bounds only when each is set, and throw ArgumentOutOfRangeException when out of range.
 * LargeChange and SmallChange clamp negatives to 0 instead. Only a changed Value calls back into
 * the owning control: first to scroll, then to move the thumb for this bar's orientation. The
 * other setters just store.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
    public class KScrollProperties
    {
        protected int PLargeChange = 10;
        protected int PSmallChange = 1;
        protected int PValue;
        protected int PMaximum = 100;
        protected bool PVisible;
        protected bool PEnabled = true;
        protected int PMinimum;

        /// <summary>
        /// Hover and press states of the two arrow buttons and the thumb. This class never reads or
        /// writes them, so the owning control keeps them current.
        /// </summary>
        internal ControlStates IncrementButtonState;
        internal ControlStates DecrementButtonState;
        internal ControlStates ThumbState;
        internal ScrollOrientation MyScrollOrientation;

        /// <summary>
        /// The Value setter dereferences this owner, so building with a null parent makes any
        /// in-range, changed Value assignment throw NullReferenceException.
        /// </summary>
        private KScrollableControlBase MyParent;

        public KScrollProperties(KScrollableControlBase parent, ScrollOrientation scrollOrientation)
        {
            MyParent = parent;
            this.MyScrollOrientation = scrollOrientation;
        }

        [Description("Gets or sets the distance to move a scroll bar in response to a large scroll command.")]
        [DefaultValue(10)]
        public int LargeChange
        {
            get { return PLargeChange; }
            set
            {
                if (value < 0)
                {
                    PLargeChange = 0;
                    return;
                }

                PLargeChange = value;
            }
        }

        [DefaultValue(1)]
        [Description("Gets or sets the distance to move a scroll bar in response to a small scroll command.")]
        public int SmallChange
        {
            get { return PSmallChange; }
            set
            {
                if (value < 0)
                {
                    PSmallChange = 0;
                    return;
                }

                PSmallChange = value;
            }
        }

        [Description("Gets or sets a numeric value that represents the current position of the scroll bar box.")]
        [DefaultValue(0)]
        public int Value
        {
            get { return PValue; }
            set
            {
                // Bounds are inclusive: with Minimum 0 and Maximum 100, a value of 100 is accepted
                // and 101 throws before any state changes.
                if (value < PMinimum || value > PMaximum)
                {
                    throw new System.ArgumentOutOfRangeException("Value", "Value must be in range with Minimum and Maximum.");
                }
                if (PValue != value)
                {
                    // While the owner reports Initializing, any changed value is stored as 0. For
                    // example, setting 40 during init leaves 0, and setting 40 again afterwards
                    // applies because 40 differs from 0.
                    if (MyParent.Initializing == false)
                    {
                        PValue = value;
                    }
                    else
                    { PValue = 0; }

                    // Orientation picks the owner's vertical or horizontal pair of calls. In both
                    // cases the scroll position is updated before the thumb is synced.
                    if (this.MyScrollOrientation == ScrollOrientation.VerticalScroll)
                    {
                        MyParent.UpdateScrollPosition(ScrollingType.Vertical);
                        MyParent.SyncVerticalThumbPositionWithLogicalValue();
                    }
                    else
                    {
                        MyParent.UpdateScrollPosition(ScrollingType.Horizontal);
                        MyParent.SyncHorizontalThumbPositionWithLogicalValue();
                    }
                }
            }
        }

        [Description("Gets or sets whether the scroll bar can be seen by the user.")]
        [DefaultValue(false)]
        public bool Visible
        {
            get { return PVisible; }
            // Stores only; the owner is not told, so any redraw is up to the caller.
            set { PVisible = value; }
        }

        [DefaultValue(100)]
        [Description("Gets or sets the upper limit of the scrollable range.")]
        public int Maximum
        {
            get { return PMaximum; }
            set
            {
                // This checks Maximum only against Minimum, and Value is not rechecked. To move
                // the range from 0..100 to 200..300, set Maximum first, because Minimum = 200
                // would throw while Maximum is still 100.
                if (value < PMinimum)
                {
                    throw new System.ArgumentOutOfRangeException("Maximum", "Maximum cannot be less than Minimum.");
                }
                PMaximum = value;
            }
        }

        [Description("Gets or sets the lower limit of the scrollable range.")]
        [DefaultValue(0)]
        public int Minimum
        {
            get { return PMinimum; }
            set
            {
                if (value > PMaximum)
                {
                    throw new System.ArgumentOutOfRangeException("Minimum", "Minimum cannot be greater than Maximum.");
                }
                PMinimum = value;
            }
        }

        [Description("Gets or sets whether the scroll bar can be used on the container.")]
        [DefaultValue(true)]
        public bool Enabled
        {
            get { return PEnabled; }
            set { PEnabled = value; }
        }
    }
}
