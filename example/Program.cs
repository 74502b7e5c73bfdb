/*
 * Builds a form whose scrolling panel holds one of each editor, each named, placed, sized, watched
 * and given a value only through IValueEditor. The editors and values arrays pair by index. Each
 * change is printed to the console. Two more controls are placed below the visible area, and auto
 * progress starts on one of them. ScrollHelper then lets the wheel scroll the panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Library.ControlLibrary;

namespace Example {
	/// <summary>
	/// One of each editor on a scrolling panel, placed, watched and set through IValueEditor alone.
	/// </summary>
	static class Program {
		[STAThread]
		static void Main() {
			Form form = new Form { Text = "Control library", ClientSize = new Size(320, 240) };
			XtraScrollableControl panel = new XtraScrollableControl { Dock = DockStyle.Fill };
			form.Controls.Add(panel);

			ComboBoxEditCustom combo = new ComboBoxEditCustom();
			combo.Properties.Items.AddRange(new object[] { "Red", "Green", "Blue" });
			IValueEditor[] editors = {
				new TextEditCustom(), new CheckEditCustom(), combo, new DateEditCustom(), new DateTimeEditCustom(),
				new TimeEditCustom(), new SpinEditCustom<int>(), new DurationEditCustom(), new SizeEditCustom()
			};
			// Must keep the length and order of editors. 5L makes the size product a long:
			// 5,242,880.
			object[] values = {
				"hello", true, "Green", DateTime.Today, DateTime.Now,
				DateTime.Today.AddHours(9.5), 42, 8, 5L * 1024 * 1024
			};
			for(int i = 0; i < editors.Length; i++) {
				IValueEditor editor = editors[i];
				// A generic type's name ends in a backtick and arity, so SpinEditCustom`1 becomes
				// SpinEditCustom.
				editor.Name = editor.GetType().Name.Split('`')[0];
				editor.Location = new Point(10, 10 + i * 30);
				editor.Size = new Size(200, 22);
				// The lambda captures the per-iteration local, so each handler prints its own
				// editor.
				editor.EditValueChanged += (sender, e) => Console.WriteLine(editor.Name + " = " + editor.EditValue);
				panel.Controls.Add((Control)editor);
				// The value is set after subscribing, so each initial value is printed too.
				editor.EditValue = values[i];
			}

			// The nine editors reach y 250, and these sit at 280 and 310, past the 240-high client
			// area, so the panel must scroll to show them.
			FocusedScrollComboBoxEdit focused = new FocusedScrollComboBoxEdit { Location = new Point(10, 280), Size = new Size(200, 22) };
			focused.Properties.Items.AddRange(new object[] { "Wheel", "does", "not", "change", "me" });
			focused.EditValue = "Wheel";
			ProgressBarControlCustom progress = new ProgressBarControlCustom { Location = new Point(10, 310), Size = new Size(200, 22) };
			panel.Controls.Add(focused);
			panel.Controls.Add(progress);
			progress.AutoProgressStart();

			new ScrollHelper(panel).EnableScrollOnMouseWheel();
			Application.Run(form);
		}
	}
}
