/*
 * Wheel tests. Combo builds a combo holding a, b and c with b chosen. The first test shows that
 * FocusedScrollComboBoxEdit keeps its item under the wheel while a plain combo moves. The second
 * places a combo in a tall nested panel inside a scrollable panel with ScrollHelper enabled. It
 * checks that the wheel scrolls the panel, stays within its range, and leaves the combo alone
 * until the helper is disabled.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace PELDEBEX.Library.ControlLibrary.Tests {
	public class WheelTests {
		static T Combo<T>() where T: ComboBoxEdit, new() {
			T combo = new T();
			combo.Properties.Items.AddRange(new object[] { "a", "b", "c" });
			combo.EditValue = "b";
			return combo;
		}

		[Fact]
		public void FocusedScrollComboBoxEdit_keeps_its_selection_where_a_plain_combo_moves() {
			FocusedScrollComboBoxEdit focused = Combo<FocusedScrollComboBoxEdit>();
			ComboBoxEditCustom plain = Combo<ComboBoxEditCustom>();
			using(Host.Show(focused, plain)) {
				// -120 is one notch down, which moves a plain combo from b to c.
				Host.Wheel(focused, -120);
				Host.Wheel(plain, -120);
				Assert.Equal("b", focused.EditValue);
				Assert.Equal("c", plain.EditValue);
			}
		}

		[Fact]
		public void ScrollHelper_scrolls_the_panel_over_nested_children_within_its_range_until_disabled() {
			XtraScrollableControl panel = new XtraScrollableControl { Dock = DockStyle.Fill };
			Panel nested = new Panel { Size = new Size(200, 1200) };
			ComboBoxEditCustom combo = Combo<ComboBoxEditCustom>();
			nested.Controls.Add(combo);
			panel.Controls.Add(nested);
			ScrollHelper helper = new ScrollHelper(panel);
			helper.EnableScrollOnMouseWheel();
			using(Form form = Host.Show(panel)) {
				form.ClientSize = new Size(300, 200);
				Application.DoEvents();
				VScrollProperties scroll = panel.VerticalScroll;

				Host.Wheel(combo, -120);
				Assert.Equal(125, scroll.Value);
				// The panel scrolled and the combo kept b, so the helper's handling wins over the
				// combo's own.
				Assert.Equal("b", combo.EditValue);

				scroll.Value = 50;
				Host.Wheel(combo, 120);
				// A notch up from 50 stops at 0.
				Assert.Equal(0, scroll.Value);

				// The largest reachable Value is Maximum - LargeChange + 1. Twelve notches go past
				// it, and the value stays clamped there.
				int end = scroll.Maximum - scroll.LargeChange + 1;
				for(int i = 0; i < 12; i++)
					Host.Wheel(combo, -120);
				Assert.Equal(end, scroll.Value);

				helper.DisableScrollOnMouseWheel();
				Host.Wheel(combo, 120);
				Assert.Equal(end, scroll.Value);
				// Once disabled, the notch reaches the combo, which moves from b to a, while the
				// panel stays put.
				Assert.Equal("a", combo.EditValue);
			}
		}
	}
}
