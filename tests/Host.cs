using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// WinForms under Mono is not safe across threads: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PELDEBEX.Library.ControlLibrary.Tests {
	/// <summary>
	/// Puts controls on a form shown under the display, as a program does, and drives it.
	/// </summary>
	static class Host {
		public static Form Show(params Control[] controls) {
			Form form = new Form();
			form.Controls.AddRange(controls);
			form.Show();
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// Pumps the form's messages until done says so, failing after a generous bound.
		/// </summary>
		public static void PumpUntil(Func<bool> done, double seconds = 30) {
			DateTime until = DateTime.Now.AddSeconds(seconds);
			while(!done()) {
				Assert.True(DateTime.Now < until, "timed out");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>
		/// One wheel notch over the control, through its own OnMouseWheel.
		/// </summary>
		public static void Wheel(Control control, int delta) {
			typeof(Control).GetMethod("OnMouseWheel", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.None, 0, 1, 1, delta) });
		}
	}
}
