/*
 * A date-and-time editor with an "O" edit mask and the classic time editor in place of the
 * Vista-style one. Values read out are marked as local time, while values written in pass through
 * untouched. The IValueEditor members forward to the control's own events and properties.
 */
using System;

using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace PELDEBEX.Library.ControlLibrary {
	public class DateTimeEditCustom: DateEdit, IValueEditor {
		
		public DateTimeEditCustom(): base() {
			this.Properties.Mask.EditMask = "O";

			// uses custom format for windows time switcher
			this.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
		}

		/// <summary>
		/// The getter relabels the stored DateTime as Local without converting it, and the setter
		/// keeps whatever kind it was given. So a UTC 09:00 written here reads back as a local
		/// 09:00. A non-null value of another type makes the getter's cast throw.
		/// </summary>
		public override object EditValue {
			get {
				return base.EditValue != null ? DateTime.SpecifyKind((DateTime)base.EditValue, DateTimeKind.Local) : base.EditValue;
			}
			set {
				base.EditValue = value;
			}
		}
	
		#region Implementation of IValueEditor

		/// <summary>
		/// Interface subscribers are attached to the base DateEdit event, so they see every change
		/// made through EditValue.
		/// </summary>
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
