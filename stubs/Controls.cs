// Stand-in for DevExpress (not the vendor's code): DevExpress.XtraEditors.Controls and the
// Properties objects of the editors, as far as src/ calls them.
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls {
	public class ChangingEventArgs: CancelEventArgs {
		public ChangingEventArgs(object oldValue, object newValue) {
			OldValue = oldValue;
			NewValue = newValue;
		}

		public object OldValue { get; private set; }
		/// <summary>
		/// NewValue has a private setter in this stub, so a handler cannot replace the incoming
		/// value. In DevExpress, a handler can set it.
		/// </summary>
		public object NewValue { get; private set; }
	}

	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

	public enum ButtonPredefines {
		Default,
		Combo
	}

	public enum TextEditStyles {
		Standard,
		DisableTextEditor
	}

	public class EditorButton {
		public EditorButton(): this(ButtonPredefines.Default) {
		}

		public EditorButton(ButtonPredefines kind) {
			Kind = kind;
		}

		public ButtonPredefines Kind { get; private set; }
	}
}

namespace DevExpress.XtraEditors.Repository {
	using DevExpress.XtraEditors.Controls;

	public class MaskProperties {
		public string EditMask { get; set; }
	}

	/// <summary>
	/// Settings held for the editor; the designer code brackets them with BeginInit and EndInit.
	/// </summary>
	public class RepositoryItemButtonEdit: ISupportInitialize {
		public RepositoryItemButtonEdit() {
			Mask = new MaskProperties();
			Buttons = new List<EditorButton>();
		}

		public MaskProperties Mask { get; private set; }
		public List<EditorButton> Buttons { get; private set; }

		public void BeginInit() {
		}

		public void EndInit() {
		}
	}

	public class RepositoryItemSpinEdit: RepositoryItemButtonEdit {
		public bool IsFloatValue { get; set; }
		public decimal MaxValue { get; set; }
	}

	public class RepositoryItemDateEdit: RepositoryItemButtonEdit {
		public DefaultBoolean VistaEditTime { get; set; }
	}

	public class RepositoryItemComboBox: RepositoryItemButtonEdit {
		public RepositoryItemComboBox() {
			Items = new List<object>();
		}

		public List<object> Items { get; private set; }
		public TextEditStyles TextEditStyle { get; set; }
	}

	public class RepositoryItemProgressBar {
		public int Minimum { get; set; }
		public int Maximum { get; set; }
	}
}
