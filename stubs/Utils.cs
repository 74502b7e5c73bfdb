// Stand-in for DevExpress (not the vendor's code): DevExpress.Utils as far as src/ calls it.
using System.Windows.Forms;

namespace DevExpress.Utils {
	public enum DefaultBoolean {
		Default,
		True,
		False
	}

	/// <summary>
	/// Wheel and mouse arguments that a subscriber can mark as handled, so the edit that raised
	/// them does not react itself.
	/// </summary>
	public class DXMouseEventArgs: MouseEventArgs {
		public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta): base(button, clicks, x, y, delta) {
		}

		public bool Handled { get; set; }

		/// <summary>
		/// Returns the same object where it is one already, so Handled reaches its raiser; a
		/// plain MouseEventArgs gets wrapped.
		/// </summary>
		public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e) {
			return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
		}
	}
}
