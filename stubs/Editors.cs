// Stand-in for DevExpress (not the vendor's code): the DevExpress.XtraEditors controls that src/
// derives from or places, on System.Windows.Forms.
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	/// <summary>
	/// An editor holding one value. A different value raises EditValueChanging, which a handler
	/// can cancel; else it is stored, drawn as the text, and EditValueChanged follows.
	/// </summary>
	public class BaseEdit: Control {
		private object editValue;

		public event ChangingEventHandler EditValueChanging;
		public event EventHandler EditValueChanged;

		public virtual object EditValue {
			get { return editValue; }
			set {
				if(Equals(editValue, value))
					return;
				ChangingEventArgs args = new ChangingEventArgs(editValue, value);
				if(EditValueChanging != null)
					EditValueChanging(this, args);
				if(args.Cancel)
					return;
				editValue = value;
				Text = Convert.ToString(value);
				Invalidate();
				if(EditValueChanged != null)
					EditValueChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// MouseWheel subscribers get a DXMouseEventArgs, so they can set Handled.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e) {
			base.OnMouseWheel(DXMouseEventArgs.GetMouseArgs(e));
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.VerticalCenter);
		}
	}

	public class TextEdit: BaseEdit {
	}

	public class TimeEdit: BaseEdit {
	}

	public class CheckEdit: BaseEdit {
		public CheckEdit() {
			EditValue = false;
		}
	}

	public class DateEdit: BaseEdit {
		private readonly RepositoryItemDateEdit properties = new RepositoryItemDateEdit();

		public RepositoryItemDateEdit Properties { get { return properties; } }
	}

	public class SpinEdit: BaseEdit {
		private readonly RepositoryItemSpinEdit properties = new RepositoryItemSpinEdit();

		public RepositoryItemSpinEdit Properties { get { return properties; } }
	}

	public class ProgressBarControl: BaseEdit {
		private readonly RepositoryItemProgressBar properties = new RepositoryItemProgressBar();

		public RepositoryItemProgressBar Properties { get { return properties; } }
	}

	public class ComboBoxEdit: BaseEdit {
		private readonly RepositoryItemComboBox properties = new RepositoryItemComboBox();

		public RepositoryItemComboBox Properties { get { return properties; } }

		public object SelectedItem {
			get { return EditValue; }
			set { EditValue = value; }
		}

		/// <summary>
		/// Unless a MouseWheel subscriber handled it, a turn down chooses the next item and a turn
		/// up the previous one, staying within Items.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e) {
			DXMouseEventArgs args = DXMouseEventArgs.GetMouseArgs(e);
			base.OnMouseWheel(args);
			if(args.Handled || Properties.Items.Count == 0)
				return;
			int index = Properties.Items.IndexOf(EditValue) + (args.Delta < 0 ? 1 : -1);
			SelectedItem = Properties.Items[Math.Max(0, Math.Min(index, Properties.Items.Count - 1))];
		}
	}

	public class XtraUserControl: UserControl {
	}

	public class LabelControl: Label {
	}

	/// <summary>
	/// A panel that scrolls content larger than itself.
	/// </summary>
	public class XtraScrollableControl: ScrollableControl {
		public XtraScrollableControl() {
			AutoScroll = true;
		}
	}
}
