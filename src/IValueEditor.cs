/*
 * Defines editor members for getting, setting and tracking a value, and for naming, placing,
 * sizing and enabling the control.
 */
using DevExpress.XtraEditors.Controls;
using System;
using System.Drawing;

namespace PELDEBEX.Library.ControlLibrary
{
    public interface IValueEditor
    {
        object EditValue { get; set; }
        event System.EventHandler EditValueChanged;
        /// <summary>
        /// The DevExpress changing arguments carry the old and new values and can cancel the
        /// change.
        /// </summary>
        event DevExpress.XtraEditors.Controls.ChangingEventHandler EditValueChanging;
        string Name { get; set; }
        object Tag { get; set; }
        Point Location { get; set; }
        Size Size { get; set; }
        bool Enabled { get; set; }

    }
}
