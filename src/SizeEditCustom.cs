/*
 * Presents a byte count as a number plus a unit chosen from "", KB, MB and GB, using a spin editor
 * and a combo box side by side. Reading EditValue multiplies the number by the unit's factor, and
 * writing it converts bytes back into whole kilobytes. Changing events from either part are raised
 * again from this control with the old and new values already in bytes, and a cancel set by a
 * subscriber is copied back to that part. Changed events from both parts are passed on unchanged.
 */
namespace PELDEBEX.Library.ControlLibrary
{
    public class SizeEditCustom : DevExpress.XtraEditors.XtraUserControl, PELDEBEX.Library.ControlLibrary.IValueEditor
    {
        public SizeEditCustom()
        {
            // InitializeComponent leaves the unit at "GB", and it is set to KB here. The handlers
            // are attached after that, so neither this assignment nor the designer values raise
            // this control's events.
            InitializeComponent();
            this.unitEdit.SelectedItem = "KB";
            this.sizeEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnSizeValueChanging);
            this.sizeEdit.EditValueChanged += new System.EventHandler(this.OnPartValueChanged);
            this.unitEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnUnitValueChanging);
            this.unitEdit.EditValueChanged += new System.EventHandler(this.OnPartValueChanged);
        } //SizeEditCustom
        /// <summary>
        /// Both parts share this handler, so a change to either the number or the unit reaches
        /// subscribers as one EditValueChanged with this control as sender.
        /// </summary>
        void OnPartValueChanged(object sender, System.EventArgs args)
        {
            if (this.EditValueChanged != null)
            {
                this.EditValueChanged(this, args);
            }
        } //OnPartValueChanged
        /// <summary>
        /// Both values use the unit selected now. For example, with KB selected, a number going
        /// from 2 to 3 is reported as 2048 to 3072.
        /// </summary>
        void OnSizeValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs args)
        {
            object oldValue = null;
            if (args.OldValue != null)
            {
                oldValue = this.ToBytes(System.Convert.ToInt64(args.OldValue), this.unitEdit.SelectedItem + "");
            }
            object newValue = null;
            if (args.NewValue != null)
            {
                newValue = this.ToBytes(System.Convert.ToInt64(args.NewValue), this.unitEdit.SelectedItem + "");
            }
            if (this.EditValueChanging != null)
            {
                DevExpress.XtraEditors.Controls.ChangingEventArgs changingArgs = new DevExpress.XtraEditors.Controls.ChangingEventArgs(oldValue, newValue);
                this.EditValueChanging(this, changingArgs);
                // Without a subscriber the part's args are left untouched.
                args.Cancel = changingArgs.Cancel;
            }
        } //OnSizeValueChanging
        /// <summary>
        /// Here the number stays the same and only the unit moves, so both values use the current
        /// number, once with the old unit and once with the new. A number of 5 going from KB to MB
        /// gives 5120 and 5242880. With no number, both values stay null.
        /// </summary>
        void OnUnitValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs args)
        {
            object oldValue = null;
            if (this.sizeEdit.EditValue != null)
            {
                oldValue = this.ToBytes(System.Convert.ToInt64(this.sizeEdit.EditValue), args.OldValue + "");
            }
            object newValue = null;
            if (this.sizeEdit.EditValue != null)
            {
                newValue = this.ToBytes(System.Convert.ToInt64(this.sizeEdit.EditValue), args.NewValue + "");
            }
            if (this.EditValueChanging != null)
            {
                DevExpress.XtraEditors.Controls.ChangingEventArgs changingArgs = new DevExpress.XtraEditors.Controls.ChangingEventArgs(oldValue, newValue);
                this.EditValueChanging(this, changingArgs);
                args.Cancel = changingArgs.Cancel;
            }
        } //OnUnitValueChanging
        /// <summary>
        /// A null number converts to 0 bytes.
        /// </summary>
        public object EditValue
        {
            get
            {
                return this.ToBytes(System.Convert.ToInt64(this.sizeEdit.EditValue), this.unitEdit.SelectedItem + "");
            } //get
            // The value must be a boxed long, or the cast throws. It is shown in kilobytes, so
            // 1500 bytes becomes 2 KB and the exact byte count is lost.
            set
            {
                this.sizeEdit.EditValue = this.ToKilobytes((long)value);
                this.unitEdit.SelectedItem = "KB";
            } //set
        } //EditValue
        /// <summary>
        /// The factors are powers of 1024. The empty unit and any other text fall through and
        /// return the value unchanged, so 3 with MB gives 3145728 while 3 with "" gives 3.
        /// </summary>
        long ToBytes(long value, string unit)
        {
            if (unit == "KB")
            {
                return value * 1024;
            }
            else if (unit == "MB")
            {
                return value * 1024 * 1024;
            }
            else if (unit == "GB")
            {
                return value * 1024 * 1024 * 1024;
            }
            return value;
        } //ToBytes
        /// <summary>
        /// Rounds up to whole kilobytes, with 1 as the lowest result: 0 and 1023 bytes give 1, 1024
        /// gives 1, and 1025 gives 2.
        /// </summary>
        long ToKilobytes(long bytes)
        {
            if (bytes < 1024)
            {
                return 1;
            }
            return (long)System.Math.Ceiling(bytes / 1024.0);
        } //ToKilobytes
        [System.ComponentModel.Category("Events")]
        [System.ComponentModel.Description("Fires immediately after the edit value has been changed.")]
        public event System.EventHandler EditValueChanged;
        [System.ComponentModel.Description("Fires when the editor's value is about to be changed.")]
        [System.ComponentModel.Category("Events")]
        public event DevExpress.XtraEditors.Controls.ChangingEventHandler EditValueChanging;
        /// <summary>
        /// Inside these explicit members, this.Name refers to the inherited property and not back
        /// to the interface member.
        /// </summary>
        string PELDEBEX.Library.ControlLibrary.IValueEditor.Name
        {
            get
            {
                return this.Name;
            } //get
            set
            {
                this.Name = value;
            } //set
        } //Name
        object PELDEBEX.Library.ControlLibrary.IValueEditor.Tag
        {
            get
            {
                return this.Tag;
            } //get
            set
            {
                this.Tag = value;
            } //set
        } //Tag
        System.Drawing.Point PELDEBEX.Library.ControlLibrary.IValueEditor.Location
        {
            get
            {
                return this.Location;
            } //get
            set
            {
                this.Location = value;
            } //set
        } //Location
        System.Drawing.Size PELDEBEX.Library.ControlLibrary.IValueEditor.Size
        {
            get
            {
                return this.Size;
            } //get
            set
            {
                this.Size = value;
            } //set
        } //Size
        bool PELDEBEX.Library.ControlLibrary.IValueEditor.Enabled
        {
            get
            {
                return this.Enabled;
            } //get
            set
            {
                this.Enabled = value;
            } //set
        } //Enabled
        /// <summary>
        /// Disposes the designer container before the base dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        } //Dispose
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.sizeEdit = new DevExpress.XtraEditors.SpinEdit();
            this.unitEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sizeEdit
            // 
            this.sizeEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sizeEdit.EditValue = new decimal(new int[] {
                                0,
                                0,
                                0,
                                0});
            this.sizeEdit.Location = new System.Drawing.Point(0, 0);
            this.sizeEdit.Name = "numericUpDown1";
            this.sizeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.sizeEdit.Properties.IsFloatValue = false;
            this.sizeEdit.Properties.Mask.EditMask = "N00";
            this.sizeEdit.Properties.MaxValue = new decimal(new int[] {
                                -1,
                                2147483647,
                                0,
                                0});
            this.sizeEdit.Size = new System.Drawing.Size(90, 20);
            this.sizeEdit.TabIndex = 0;
            // 
            // unitEdit
            // 
            this.unitEdit.Anchor = System.Windows.Forms.AnchorStyles.Right | ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.unitEdit.EditValue = "GB";
            this.unitEdit.Location = new System.Drawing.Point(96, 0);
            this.unitEdit.Name = "comboBox1";
            this.unitEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.unitEdit.Properties.Items.AddRange(new object[] {
                                "",
                                "KB",
                                "MB",
                                "GB"});
            this.unitEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.unitEdit.Size = new System.Drawing.Size(51, 20);
            this.unitEdit.TabIndex = 1;
            // 
            // SizeEditCustom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.unitEdit);
            this.Controls.Add(this.sizeEdit);
            this.Name = "SizeEditCustom";
            this.Size = new System.Drawing.Size(147, 20);
            ((System.ComponentModel.ISupportInitialize)(this.sizeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        } //InitializeComponent
        System.ComponentModel.IContainer components;
        DevExpress.XtraEditors.SpinEdit sizeEdit;
        DevExpress.XtraEditors.ComboBoxEdit unitEdit;
    } //SizeEditCustom
} //PELDEBEX.Library.ControlLibrary
