/*
 * Lets a scrollable panel scroll by mouse wheel while the pointer is over any of its child
 * controls. Each time the panel's visibility changes, a wheel handler is attached to every nested
 * child. That handler marks the wheel event handled and moves the panel's vertical scroll.
 * EnableScrollOnMouseWheel must be called for any of this to start, and DisableScrollOnMouseWheel
 * detaches it again.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.Linq;
using System.Windows.Forms;

namespace PELDEBEX.Library.ControlLibrary {
	public class ScrollHelper {
		XtraScrollableControl ScrollableControl;

		public ScrollHelper(XtraScrollableControl scrollableControl) {
			ScrollableControl = scrollableControl;
		}

		public void EnableScrollOnMouseWheel() {
			ScrollableControl.VisibleChanged += ScrollableControl_VisibleChanged;
		}

		private void ScrollableControl_VisibleChanged(object sender, EventArgs e) {
			ScrollableControl.Select();

			// Detaching before attaching keeps each control at exactly one subscription, even
			// though this runs on every show and hide. Children added after the last visibility
			// change get no handler.
			UnsubscribeMouseWheelEvents(ScrollableControl.Controls);
			SubscribeMouseWheelEvents(ScrollableControl.Controls);
		}

		/// <summary>
		/// Recurses into each child's own controls, so controls nested inside containers are
		/// covered too.
		/// </summary>
		private void SubscribeMouseWheelEvents(Control.ControlCollection controls) {
			foreach (Control control in controls) {
				control.MouseWheel += Control_MouseWheel;
				SubscribeMouseWheelEvents(control.Controls);
			}
		}

		private void UnsubscribeMouseWheelEvents(Control.ControlCollection controls) {
			foreach (Control control in controls) {
				control.MouseWheel -= Control_MouseWheel;
				UnsubscribeMouseWheelEvents(control.Controls);
			}
		}

		private void Control_MouseWheel(object sender, MouseEventArgs e) {
			// Marking the args handled keeps the child control from also reacting to the wheel.
			DXMouseEventArgs.GetMouseArgs(e).Handled = true;
			int current = ScrollableControl.VerticalScroll.Value;
			// Fixed 125 per notch, whatever the size of the delta, never above the top nor past the
			// end (the largest value that still fills the panel). A zero delta counts as scrolling up.
			int step = 125;
			// For example, at 300 a turn down moves to the smaller of 425 and Maximum -
			// LargeChange + 1, and at 100 a turn up goes to 0.
			if (e.Delta < 0)
				ScrollableControl.VerticalScroll.Value = Math.Min(current + step, ScrollableControl.VerticalScroll.Maximum - ScrollableControl.VerticalScroll.LargeChange + 1);
			else if (current < step)
				ScrollableControl.VerticalScroll.Value = 0;
			else
				ScrollableControl.VerticalScroll.Value -= step;
		}

		/// <summary>
		/// Removes the visibility hook, then the handlers on the children present at this moment.
		/// </summary>
		public void DisableScrollOnMouseWheel() {
			ScrollableControl.VisibleChanged -= ScrollableControl_VisibleChanged;
			UnsubscribeMouseWheelEvents(ScrollableControl.Controls);
		}
	}

}
