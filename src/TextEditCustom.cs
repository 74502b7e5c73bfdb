/*
 * Lets a plain DevExpress text editor act as an IValueEditor without changing how it behaves.
 * Every interface member is implemented explicitly and forwards to the member the editor already
 * inherits. As a result, code holding the interface and code holding the editor see the same
 * value, events and layout.
 */
namespace PELDEBEX.Library.ControlLibrary
{
    public class TextEditCustom : DevExpress.XtraEditors.TextEdit, PELDEBEX.Library.ControlLibrary.IValueEditor
    {
        public TextEditCustom()
        {
        } //TextEditCustom
        /// <summary>
        /// A handler subscribed through the interface is attached to the inherited event, so it
        /// fires on the editor's own value changes. Removing it detaches that same delegate.
        /// </summary>
        event System.EventHandler PELDEBEX.Library.ControlLibrary.IValueEditor.EditValueChanged
        {
            add
            {
                this.EditValueChanged += value;
            } //add
            remove
            {
                this.EditValueChanged -= value;
            } //remove
        } //EditValueChanged
        event DevExpress.XtraEditors.Controls.ChangingEventHandler PELDEBEX.Library.ControlLibrary.IValueEditor.EditValueChanging
        {
            add
            {
                this.EditValueChanging += value;
            } //add
            remove
            {
                this.EditValueChanging -= value;
            } //remove
        } //EditValueChanging
        /// <summary>
        /// Because the interface members are explicit, this.Name here means the inherited property
        /// and does not call back into this accessor. The same holds for Tag, Location, Size and
        /// Enabled below.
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
    } //TextEditCustom
} //PELDEBEX.Library.ControlLibrary
