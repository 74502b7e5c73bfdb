/*
 * A composite control that edits a whole number of hours: an integer-only spin editor sits with an
 * "h" label to its right. The spin editor's changing and changed events are re-raised from this
 * control. IValueEditor subscribers therefore see this control as the sender and can still cancel
 * a change. EditValue converts between the spin editor's decimal and an int.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors.Controls;

namespace PELDEBEX.Library.ControlLibrary {
	public class DurationEditCustom: XtraUserControl, IValueEditor {
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SpinEdit hourTextEdit;
		private DevExpress.XtraEditors.LabelControl hourLabelControl;

		#region Contrctors

		public DurationEditCustom(): base() {
			InitializeComponent();

			// The wiring comes after InitializeComponent because the spin editor exists only once
			// that has run. As a result, the 0 assigned during initialisation is never re-raised.
			this.hourTextEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(hourTextEdit_EditValueChanging);
			this.hourTextEdit.EditValueChanged += new EventHandler(hourTextEdit_EditValueChanged);
		}

		#endregion		//Contrctors

		#region Implements

		/// <summary>
		/// Passes the inner args on unchanged, with this control as the sender. Nothing happens
		/// when there are no subscribers.
		/// </summary>
		private void hourTextEdit_EditValueChanged(object sender, EventArgs e) {
			if (EditValueChanged != null)
				EditValueChanged(this, e);
		}

		/// <summary>
		/// A new args object is built with this control as sender; Cancel set by a subscriber is
		/// copied back to the inner editor's args.
		/// </summary>
		private void hourTextEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			if (EditValueChanging != null) {
				DevExpress.XtraEditors.Controls.ChangingEventArgs args = new DevExpress.XtraEditors.Controls.ChangingEventArgs(e.OldValue, e.NewValue);
				EditValueChanging(this, args);
				e.Cancel = args.Cancel;
			}
		}

		/// <summary>
		/// Reading turns the spin value into an int, so decimal 5 gives 5, and a value outside the
		/// int range throws in Convert.ToInt32. Writing needs a boxed int: null or any other boxed
		/// type, such as long, makes the cast throw.
		/// </summary>
		public object EditValue {
			get {
				return Convert.ToInt32(hourTextEdit.EditValue);
			}
			set {
				hourTextEdit.EditValue = Convert.ToDecimal((int)value);
			}
		}

		[Description("Fires immediately after the edit value has been changed."),
		Category("Events")]
		public event EventHandler EditValueChanged;

		[Category("Events"),
		Description("Fires when the editor's value is about to be changed.")]
		public event DevExpress.XtraEditors.Controls.ChangingEventHandler EditValueChanging;

		#endregion		//Implements

		/// <summary>
		/// The designer container is disposed only on an explicit Dispose, not from a finalizer.
		/// The base control then finishes its own cleanup.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The spin editor is anchored on all four sides, so it stretches with the control, while
		/// the label stays pinned top-right. BeginInit and EndInit bracket the spin editor's
		/// property changes so they are applied as one batch.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.hourTextEdit = new DevExpress.XtraEditors.SpinEdit();
			this.hourLabelControl = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.hourTextEdit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// hourTextEdit
			// 
			this.hourTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.hourTextEdit.EditValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.hourTextEdit.Location = new System.Drawing.Point(0, 0);
			this.hourTextEdit.Name = "hourTextEdit";
			this.hourTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.hourTextEdit.Properties.IsFloatValue = false;
			this.hourTextEdit.Properties.Mask.EditMask = "d";
			this.hourTextEdit.Properties.MaxValue = new decimal(new int[] {
			-1,
			2147483647,
			0,
			0});
			this.hourTextEdit.Size = new System.Drawing.Size(117, 20);
			this.hourTextEdit.TabIndex = 0;
			// 
			// hourLabelControl
			// 
			this.hourLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.hourLabelControl.Location = new System.Drawing.Point(123, 3);
			this.hourLabelControl.Name = "hourLabelControl";
			this.hourLabelControl.Size = new System.Drawing.Size(21, 13);
			this.hourLabelControl.TabIndex = 1;
			this.hourLabelControl.Text = "h";
			// 
			// DurationEditCustom
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.hourLabelControl);
			this.Controls.Add(this.hourTextEdit);
			this.Name = "DurationEditCustom";
			this.Size = new System.Drawing.Size(147, 20);
			((System.ComponentModel.ISupportInitialize)(this.hourTextEdit.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#region Implementation of IValueEditor

		/// <summary>
		/// The public EditValue and events above satisfy their interface members directly. These
		/// remaining members forward to the user control's own properties.
		/// </summary>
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
