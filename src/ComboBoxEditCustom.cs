/*
 * A combo box editor that can be driven through IValueEditor, with a plain IsMultiSelect flag held
 * in a field. Every explicit interface member forwards to the control's own event or property, so
 * callers that hold only the interface see the same name, tag, position, size, enabled state and
 * value events.
 */
using System;

using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace PELDEBEX.Library.ControlLibrary {
	public class ComboBoxEditCustom: ComboBoxEdit, IValueEditor {
		/// <summary>
		/// Defaults to false, and only the IsMultiSelect property reads or writes it.
		/// </summary>
		private bool isMultiSelect;

		public bool IsMultiSelect {
			get { return isMultiSelect; }
			set { isMultiSelect = value; }
		}

		public ComboBoxEditCustom(): base() {
		}

		#region Implementation of IValueEditor

		event EventHandler IValueEditor.EditValueChanged {
			add { this.EditValueChanged += value; }
			remove { this.EditValueChanged -= value; }
		}

		/// <summary>
		/// Subscribers added through the interface land on the combo box's own EditValueChanging
		/// event, so they can cancel a pending change by setting Cancel on its args.
		/// </summary>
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
