/*
 * A combo box with an empty mouse-wheel override, so wheel turns are not passed to the base
 * editor.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace PELDEBEX.Library.ControlLibrary {
	public class FocusedScrollComboBoxEdit: ComboBoxEdit {

		protected override void OnMouseWheel(MouseEventArgs e) {
		}
	}
}
