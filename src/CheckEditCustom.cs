/*
 * A check box editor that can be driven through IValueEditor. Each explicit interface member
 * forwards to the control's own event or property, so code that holds only the interface reads and
 * changes the same name, tag, position, size and enabled state, and hears the same value events as
 * direct users of the control.
 */
using System;

using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace PELDEBEX.Library.ControlLibrary {
	public class CheckEditCustom: CheckEdit, IValueEditor {
		public CheckEditCustom(): base() {
		}

		#region Implementation of IValueEditor

		/// <summary>
		/// Handlers added through the interface go onto the control's own event, so they fire on
		/// exactly the same changes as direct subscribers.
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
