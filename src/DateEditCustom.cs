/*
 * A date editor that relabels the DateTime kind as values pass through it: values read out are
 * marked UTC, and values written in are marked unspecified. The IValueEditor members forward to
 * the control's own events and properties.
 */
using System;

using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace PELDEBEX.Library.ControlLibrary {
	public class DateEditCustom: DateEdit, IValueEditor {
		
		/// <summary>
		/// Only the kind flag changes, never the ticks, so a value held as 09:00 reads back as
		/// 09:00 marked UTC, with no time-zone shift. Null passes through both ways. Any non-null
		/// value must be a DateTime, or the cast throws.
		/// </summary>
		public override object EditValue {
			get { return base.EditValue != null ? DateTime.SpecifyKind((DateTime)base.EditValue, DateTimeKind.Utc) : base.EditValue; }
			set { if (value != null) base.EditValue = DateTime.SpecifyKind((DateTime)value, DateTimeKind.Unspecified); else base.EditValue = null; }
		}

		public DateEditCustom(): base() {
		}

		#region Implementation of IValueEditor

		event EventHandler IValueEditor.EditValueChanged {
			add { this.EditValueChanged += value; }
			remove { this.EditValueChanged -= value; }
		}

		event ChangingEventHandler IValueEditor.EditValueChanging {
			add { this.EditValueChanging += value; }
			remove { this.EditValueChanging -= value; }
		}

		string IValueEditor.Name {
			get { return this.Name; }
			set { this.Name = value; }
		}

		object IValueEditor.Tag {
			get { return this.Tag; }
			set { this.Tag = value; }
		}

		Point IValueEditor.Location {
			get { return this.Location; }
			set { this.Location = value; }
		}

		Size IValueEditor.Size {
			get { return this.Size; }
			set { this.Size = value; }
		}

		bool IValueEditor.Enabled {
			get { return this.Enabled; }
			set { this.Enabled = value; }
		}

		#endregion
	}
}
