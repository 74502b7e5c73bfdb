/*
 * A spin editor whose generic parameter picks the number type. For short, int and long it accepts
 * only whole numbers and returns the value converted to that type. For double it allows fractions
 * and returns a double. Any other T keeps the editor's defaults and returns the raw stored value.
 * The IValueEditor members forward to the control's own events and properties.
 */
using System;

using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace PELDEBEX.Library.ControlLibrary {
	public class SpinEditCustom<T>: SpinEdit, IValueEditor {
		
		/// <summary>
		/// For an unlisted T, IsFloatValue keeps the editor's default.
		/// </summary>
		public SpinEditCustom(): base() {
			if (typeof(T) == typeof(Int16) || // short
			    typeof(T) == typeof(Int32) || // int
			    typeof(T) == typeof(Int64)) { // long
				this.Properties.IsFloatValue = false;
			}
			else if (typeof(T) == typeof(double)) { // double
				this.Properties.IsFloatValue = true;
			}
		}

		public override object EditValue {
			// The Convert calls round to the nearest whole number, throw when the value lies
			// outside the target range, and give 0 for null. The setter stores the value
			// unchanged, so writing int 7 to SpinEditCustom<long> reads back as long 7.
			get {
					 if (typeof(T) == typeof(Int16)) return Convert.ToInt16(base.EditValue); // short
				else if (typeof(T) == typeof(Int32)) return Convert.ToInt32(base.EditValue); // int
				else if (typeof(T) == typeof(Int64)) return Convert.ToInt64(base.EditValue); // long
				else if (typeof(T) == typeof(double)) return Convert.ToDouble(base.EditValue); // double
				else return base.EditValue;
			}
			set { base.EditValue = value; }
		}

		#region Implementation of IValueEditor

		/// <summary>
		/// Interface subscribers share the spin editor's own event, so they fire for changes made
		/// from either side.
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
