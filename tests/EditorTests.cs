/*
 * xUnit tests that show each editor on a form through Host.Show and drive it only through
 * IValueEditor. They check what the editor reads back, which events it raises, their senders, and
 * what a cancelled change leaves behind. SetWatched records each value EditValueChanged reports.
 * AssertRelabelled checks that a written DateTime comes back with the same ticks under another
 * Kind. The theory at the end uses Sample to give every editor type two distinct values of the
 * kind it takes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Xunit;

namespace PELDEBEX.Library.ControlLibrary.Tests {
	public class EditorTests {
		/// <summary>
		/// Sets the value through the interface and returns what EditValueChanged saw.
		/// </summary>
		static List<object> SetWatched(IValueEditor editor, object value) {
			List<object> seen = new List<object>();
			// The handler is never removed, so a later SetWatched on the same editor also feeds
			// this list. The cast requires the sender to be the editor itself.
			editor.EditValueChanged += (sender, e) => seen.Add(((IValueEditor)sender).EditValue);
			editor.EditValue = value;
			return seen;
		}

		[Fact]
		public void TextEditCustom_value_is_read_set_and_watched_and_a_cancelled_change_is_dropped() {
			TextEditCustom text = new TextEditCustom();
			IValueEditor editor = text;
			using(Host.Show(text)) {
				Assert.Equal(new object[] { "first" }, SetWatched(editor, "first"));
				Assert.Equal("first", editor.EditValue);
				Assert.Equal("first", text.Text);

				// Only the string "refused" is cancelled. The handler stays subscribed for the
				// rest of the test.
				editor.EditValueChanging += (sender, e) => e.Cancel = e.NewValue as string == "refused";
				// An empty list shows that a cancelled change raises no EditValueChanged.
				Assert.Empty(SetWatched(editor, "refused"));
				Assert.Equal("first", editor.EditValue);
			}
		}

		[Fact]
		public void CheckEditCustom_starts_unchecked_and_its_state_is_set_and_watched() {
			CheckEditCustom check = new CheckEditCustom();
			using(Host.Show(check)) {
				// The boxed false compares equal only if the initial value is a bool, not null.
				Assert.Equal(false, ((IValueEditor)check).EditValue);
				Assert.Equal(new object[] { true }, SetWatched(check, true));
			}
		}

		[Fact]
		public void ComboBoxEditCustom_chosen_item_is_set_and_watched_and_IsMultiSelect_kept() {
			// IsMultiSelect is set before any items exist. The test expects it to survive adding
			// items and setting a value.
			ComboBoxEditCustom combo = new ComboBoxEditCustom { IsMultiSelect = true };
			combo.Properties.Items.AddRange(new object[] { "red", "green" });
			using(Host.Show(combo)) {
				Assert.Equal(new object[] { "green" }, SetWatched(combo, "green"));
				Assert.Equal("green", combo.SelectedItem);
				Assert.True(combo.IsMultiSelect);
			}
		}

		[Fact]
		public void TimeEditCustom_value_is_read_set_and_watched() {
			TimeEditCustom time = new TimeEditCustom();
			DateTime value = new DateTime(2026, 1, 2, 13, 45, 0);
			using(Host.Show(time)) {
				Assert.Equal(new object[] { value }, SetWatched(time, value));
			}
		}

		/// <summary>
		/// Writes a date through the interface, reads it back under readKind with the same clock
		/// value, then clears it with null.
		/// </summary>
		static void AssertRelabelled(IValueEditor editor, DateTimeKind writtenKind, DateTimeKind readKind) {
			DateTime written = new DateTime(2026, 3, 4, 5, 6, 7, 890, writtenKind);
			using(Host.Show((Control)editor)) {
				editor.EditValue = written;
				DateTime read = (DateTime)editor.EditValue;
				Assert.Equal(readKind, read.Kind);
				// Ticks ignore Kind, so equal ticks mean no time-zone shift was applied. For
				// example, 05:06:07.890 Local reads as 05:06:07.890 Utc.
				Assert.Equal(written.Ticks, read.Ticks);

				editor.EditValue = null;
				Assert.Null(editor.EditValue);
			}
		}

		[Fact]
		public void DateEditCustom_stores_Unspecified_reads_Utc_with_the_same_clock_and_null_clears() {
			IValueEditor date = new DateEditCustom();
			List<object> stored = new List<object>();
			// Records the Kind of each value handed to EditValueChanging, which is what the editor
			// stores. A null is recorded as null.
			date.EditValueChanging += (sender, e) => stored.Add(e.NewValue == null ? (object)null : ((DateTime)e.NewValue).Kind);
			AssertRelabelled(date, DateTimeKind.Local, DateTimeKind.Utc);
			// Two changes: the date, stored as Unspecified, then the null that clears it.
			Assert.Equal(new object[] { DateTimeKind.Unspecified, null }, stored);
		}

		[Fact]
		public void DateTimeEditCustom_uses_the_round_trip_mask_and_reads_Local_with_the_same_clock() {
			DateTimeEditCustom dateTime = new DateTimeEditCustom();
			// "O" is the .NET round-trip format, which writes the Kind along with the time.
			Assert.Equal("O", dateTime.Properties.Mask.EditMask);
			Assert.Equal(DefaultBoolean.False, dateTime.Properties.VistaEditTime);
			AssertRelabelled(dateTime, DateTimeKind.Utc, DateTimeKind.Local);
		}

		[Fact]
		public void SpinEditCustom_sets_the_number_mode_and_reads_as_T() {
			Assert.False(new SpinEditCustom<short>().Properties.IsFloatValue);
			Assert.True(new SpinEditCustom<double>().Properties.IsFloatValue);

			IValueEditor whole = new SpinEditCustom<int>();
			// Passes only if the unset value reads as a boxed int 0.
			Assert.Equal(0, whole.EditValue);
			whole.EditValue = 2.5m;
			// The expected results follow round-half-to-even: 2.5 reads as 2, and 3.5 reads as 4.
			Assert.Equal(2, whole.EditValue);
			whole.EditValue = 3.5m;
			Assert.Equal(4, whole.EditValue);
			whole.EditValue = 5000000000L;
			// 5,000,000,000 is above int.MaxValue (2,147,483,647). The write is accepted, and the
			// exception comes on the read.
			Assert.Throws<OverflowException>(() => whole.EditValue);

			IValueEditor small = new SpinEditCustom<short>();
			small.EditValue = 7m;
			// The read converts to T, so a decimal written to a short editor comes back as short.
			Assert.IsType<short>(small.EditValue);

			IValueEditor other = new SpinEditCustom<decimal>();
			other.EditValue = 2.5m;
			Assert.Equal(2.5m, other.EditValue);
		}

		[Fact]
		public void DurationEditCustom_holds_whole_hours_and_raises_again_as_itself_and_honours_Cancel() {
			DurationEditCustom duration = new DurationEditCustom();
			IValueEditor editor = duration;
			// Single requires exactly one SpinEdit among the child controls.
			SpinEdit hours = duration.Controls.OfType<SpinEdit>().Single();
			List<object> senders = new List<object>();
			// The inner spin edit holds decimals, so 7m matches the interface's int 7.
			editor.EditValueChanging += (sender, e) => { senders.Add(sender); e.Cancel = 7m.Equals(e.NewValue); };
			editor.EditValueChanged += (sender, e) => senders.Add(sender);
			using(Host.Show(duration)) {
				Assert.Equal("h", duration.Controls.OfType<LabelControl>().Single().Text);
				editor.EditValue = 5;
				Assert.Equal(5, editor.EditValue);
				Assert.Equal(5m, hours.EditValue);
				// One changing and one changed event, and each reports the DurationEditCustom as
				// sender, not the inner SpinEdit.
				Assert.Equal(new object[] { duration, duration }, senders);
				editor.EditValue = 7;
				// The cancelled 7 leaves the inner spin edit at 5.
				Assert.Equal(5m, hours.EditValue);
			}
		}

		[Fact]
		public void SizeEditCustom_reads_and_reports_bytes_and_writes_whole_kilobytes() {
			SizeEditCustom size = new SizeEditCustom();
			IValueEditor editor = size;
			SpinEdit number = size.Controls.OfType<SpinEdit>().Single();
			ComboBoxEdit unit = size.Controls.OfType<ComboBoxEdit>().Single();
			List<object> changes = new List<object>();
			editor.EditValueChanging += (sender, e) => { changes.Add(e.OldValue); changes.Add(e.NewValue); };
			using(Host.Show(size)) {
				Assert.Equal("KB", unit.SelectedItem);
				editor.EditValue = 1500L;
				// 1500 bytes is about 1.46 KB, and the test expects it to read back as 2048. The 0
				// on the next line reads back as 1024.
				Assert.Equal(2048L, editor.EditValue);
				editor.EditValue = 0L;
				Assert.Equal(1024L, editor.EditValue);
				// Old and new pairs in bytes: 0 to 2048, then 2048 to 1024.
				Assert.Equal(new object[] { 0L, 2048L, 2048L, 1024L }, changes);

				changes.Clear();
				// Changes made on the inner controls are reported as bytes. Setting 5 under KB
				// gives 5120, and then switching to MB gives 5 × 1,048,576 = 5,242,880.
				number.EditValue = 5m;
				unit.SelectedItem = "MB";
				Assert.Equal(new object[] { 1024L, 5120L, 5120L, 5242880L }, changes);
				Assert.Equal(5242880L, editor.EditValue);

				unit.SelectedItem = "GB";
				// Writing 3 MB in bytes while GB is shown is expected to switch the unit to KB and
				// keep the exact 3,145,728.
				editor.EditValue = 3L * 1024 * 1024;
				Assert.Equal("KB", unit.SelectedItem);
				Assert.Equal(3L * 1024 * 1024, editor.EditValue);

				// From here every change is cancelled. Neither the interface write nor the unit
				// switch takes effect, and the unit stays KB.
				editor.EditValueChanging += (sender, e) => e.Cancel = true;
				editor.EditValue = 1024L;
				unit.SelectedItem = "MB";
				Assert.Equal("KB", unit.SelectedItem);
				Assert.Equal(3L * 1024 * 1024, editor.EditValue);
			}
		}

		[Theory]
		[InlineData(typeof(TextEditCustom))]
		[InlineData(typeof(CheckEditCustom))]
		[InlineData(typeof(ComboBoxEditCustom))]
		[InlineData(typeof(DateEditCustom))]
		[InlineData(typeof(DateTimeEditCustom))]
		[InlineData(typeof(TimeEditCustom))]
		[InlineData(typeof(SpinEditCustom<int>))]
		[InlineData(typeof(DurationEditCustom))]
		[InlineData(typeof(SizeEditCustom))]
		public void Every_editor_is_placed_and_listened_to_through_the_interface(Type type) {
			// Every listed type must have a public parameterless constructor.
			Control control = (Control)Activator.CreateInstance(type);
			IValueEditor editor = (IValueEditor)control;
			using(Host.Show(control)) {
				editor.Name = "editor";
				editor.Tag = 7;
				editor.Location = new Point(5, 6);
				editor.Size = new Size(140, 22);
				editor.Enabled = false;
				// The same values read back through Control and through the interface, so the
				// interface members act on the control's own properties.
				Assert.Equal(new object[] { "editor", 7, new Point(5, 6), new Size(140, 22), false },
					new object[] { control.Name, control.Tag, control.Location, control.Size, control.Enabled });
				Assert.Equal(new object[] { "editor", 7, new Point(5, 6), new Size(140, 22), false },
					new object[] { editor.Name, editor.Tag, editor.Location, editor.Size, editor.Enabled });

				List<object> senders = new List<object>();
				EventHandler changed = (sender, e) => senders.Add(sender);
				ChangingEventHandler changing = (sender, e) => senders.Add(sender);
				editor.EditValueChanged += changed;
				editor.EditValueChanging += changing;
				editor.EditValue = Sample(editor, 1);
				editor.EditValueChanged -= changed;
				editor.EditValueChanging -= changing;
				// Sample gives a different value for 2 than for 1, so this is a real change. With
				// both handlers removed, it adds nothing, which leaves exactly two senders.
				editor.EditValue = Sample(editor, 2);
				Assert.Equal(new object[] { control, control }, senders);
			}
		}

		/// <summary>
		/// A value of the kind each editor takes, different for each n.
		/// </summary>
		static object Sample(IValueEditor editor, int n) {
			// 4096 bytes is exactly 4 KB, so the size editor needs no rounding.
			if(editor is SizeEditCustom)
				return n * 4096L;
			if(editor is DateEdit)
				return new DateTime(2026, 1, n);
			// Every other editor, including the text and check editors, gets the int n.
			return n;
		}
	}
}
