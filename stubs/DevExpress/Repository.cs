// Stand-in for the DevExpress controls: in-place editors (repository items) and their editing controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.StandIn;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; } = string.Empty;
        public bool ReadOnly { get; set; }
        public event CancelEventHandler Validating;
        public event EventHandler EditValueChanged;
        public event EventHandler Click;
        public event EventHandler Leave;
        public event ConvertEditValueEventHandler ParseEditValue;
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        internal void RaiseValidating(object sender, CancelEventArgs e) { if (Validating != null) Validating(sender, e); }
        internal void RaiseEditValueChanged(object sender) { if (EditValueChanged != null) EditValueChanged(sender, EventArgs.Empty); }
        internal void RaiseClick(object sender) { if (Click != null) Click(sender, EventArgs.Empty); }
        internal void RaiseLeave(object sender) { if (Leave != null) Leave(sender, EventArgs.Empty); }
        internal void RaiseParseEditValue(object sender, ConvertEditValueEventArgs e) { if (ParseEditValue != null) ParseEditValue(sender, e); }
    }

    public class RepositoryItemComboBox : TextItem
    {
        /// <summary>
        /// In this stub, Items is a plain List&lt;object&gt;, whereas the DevExpress
        /// RepositoryItemComboBox exposes a ComboBoxItemCollection.
        /// </summary>
        public List<object> Items { get; } = new List<object>();
        public event CancelEventHandler QueryPopUp;
        internal void RaiseQueryPopUp(object sender) { if (QueryPopUp != null) QueryPopUp(sender, new CancelEventArgs()); }
    }

    public class RepositoryItemDateEdit : TextItem
    {
        public string EditMask { get { return Mask.EditMask; } set { Mask.EditMask = value; } }
        public CalendarProperties CalendarTimeProperties { get; } = new CalendarProperties();
        public event EventHandler DateTimeChanged;
        internal void RaiseDateTimeChanged(object sender) { if (DateTimeChanged != null) DateTimeChanged(sender, EventArgs.Empty); }

        internal string Format
        {
            get
            {
                if (!string.IsNullOrEmpty(EditFormat.FormatString)) return EditFormat.FormatString;
                if (!string.IsNullOrEmpty(DisplayFormat.FormatString)) return DisplayFormat.FormatString;
                return "d";
            }
        }

        /// <summary>Editor text to cell value: ParseEditValue may hand back a DateTime; a string
        /// column gets the date in the editor's format.</summary>
        internal object Parse(object sender, object text, Type valueType)
        {
            ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(text);
            RaiseParseEditValue(sender, e);
            object oValue = e.Value;
            if (!(oValue is DateTime))
            {
                string s = oValue == null ? string.Empty : oValue.ToString().Trim();
                if (s.Length == 0) return DBNull.Value;
                DateTime dt;
                if (!DateTime.TryParse(s, out dt)) throw new FormatException("Invalid date: " + s);
                oValue = dt;
            }
            if (valueType == typeof(string)) return ((DateTime)oValue).ToString(Format, CultureInfo.CurrentCulture);
            return oValue;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public event EventHandler CheckStateChanged;
        internal void RaiseCheckStateChanged(object sender) { if (CheckStateChanged != null) CheckStateChanged(sender, EventArgs.Empty); }

        internal bool IsChecked(object value)
        {
            // This stub has no grayed (indeterminate) state: null and DBNull always read as
            // unchecked, and a value that is not a bool counts as checked only when its invariant
            // text equals ValueChecked's, ignoring case. ValueUnchecked is never consulted.
            // DevExpress check editors also define ValueGrayed for a third state.
            if (value == null || value == DBNull.Value) return false;
            if (value is bool) return (bool)value;
            return string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture),
                Convert.ToString(ValueChecked, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
        }
    }

    public class RepositoryItemSpinEdit : TextItem
    {
        public bool IsFloatValue { get; set; } = true;
        public decimal MaxValue { get; set; }
        public event EventHandler ValueChanged;
        internal void RaiseValueChanged(object sender) { if (ValueChanged != null) ValueChanged(sender, EventArgs.Empty); }
    }
}

namespace DevExpress.StandIn
{
    /// <summary>The button/text-edit level shared by the combo, date and spin items.</summary>
    public class TextItem : RepositoryItem
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public MaskInfo Mask { get; } = new MaskInfo();
        public int MaxLength { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        internal void RaiseButtonClick(object sender, EditorButton button)
        {
            if (ButtonClick != null) ButtonClick(sender, new ButtonPressedEventArgs(button));
        }
    }

    /// <summary>A button of an in-place editor; it never takes the focus.</summary>
    internal class EditorButtonBox : Control
    {
        internal readonly EditorButton Button;
        private bool bPressed;
        public EditorButtonBox(EditorButton button)
        {
            Button = button;
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            Width = 17;
            Dock = DockStyle.Right;
            Cursor = Cursors.Default;
        }
        protected override void OnMouseDown(MouseEventArgs e) { bPressed = true; Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { bPressed = false; Invalidate(); base.OnMouseUp(e); }
        protected override void OnPaint(PaintEventArgs e) { Paint(e.Graphics, ClientRectangle, Button.Kind, bPressed); }

        internal static void Paint(Graphics g, Rectangle r, ButtonPredefines kind, bool pressed)
        {
            ButtonState st = pressed ? ButtonState.Pushed : ButtonState.Normal;
            if (kind == ButtonPredefines.Combo || kind == ButtonPredefines.DropDown)
                ControlPaint.DrawComboButton(g, r, st);
            else
            {
                ControlPaint.DrawButton(g, r, st);
                if (kind == ButtonPredefines.Ellipsis)
                    TextRenderer.DrawText(g, "...", SystemFonts.DefaultFont, r, SystemColors.ControlText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }

    /// <summary>The spin editor's editing control: a NumericUpDown for whole numbers.</summary>
    internal class SpinEditor : DevExpress.XtraEditors.BaseEdit
    {
        private class Nud : NumericUpDown
        {
            internal bool Typed;
            internal decimal Committed { get { if (UserEdit || Typed) ValidateEditText(); return Value; } }
        }
        private readonly Nud nud = new Nud();
        public SpinEditor()
        {
            nud.BorderStyle = BorderStyle.None;
            nud.Dock = DockStyle.Fill;
            nud.ValueChanged += (s, e) =>
            {
                if (bLoading) return;
                ValueChangedByUser();
                RepositoryItemSpinEdit item = Item as RepositoryItemSpinEdit;
                if (item != null) item.RaiseValueChanged(this);
            };
            nud.TextChanged += (s, e) => { if (!bLoading) { nud.Typed = true; ValueChangedByUser(); } };
            Controls.Add(nud);
        }
        internal override void Load(object formattedValue)
        {
            RepositoryItemSpinEdit item = Item as RepositoryItemSpinEdit;
            nud.Typed = false;
            nud.DecimalPlaces = (item != null && item.IsFloatValue) ? 2 : 0;
            nud.Minimum = (item != null && item.MaxValue > 0) ? 0 : decimal.MinValue;
            nud.Maximum = (item != null && item.MaxValue > 0) ? item.MaxValue : decimal.MaxValue;
            decimal d;
            string s = formattedValue == null ? string.Empty : formattedValue.ToString();
            nud.Value = decimal.TryParse(s, out d) ? Math.Max(nud.Minimum, Math.Min(nud.Maximum, d)) : nud.Minimum < 0 ? 0 : nud.Minimum;
        }
        internal override object Current { get { return nud.Committed.ToString(CultureInfo.CurrentCulture); } }
        internal override TextBox Box { get { foreach (Control c in nud.Controls) if (c is TextBox) return (TextBox)c; return null; } }
        internal override bool WantsKey(Keys key) { return key == Keys.Up || key == Keys.Down || base.WantsKey(key); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); nud.Focus(); }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>An in-place editor; EditValue is what it will post.</summary>
    public class BaseEdit : Control, IDataGridViewEditingControl
    {
        internal RepositoryItem Item;
        internal bool bLoading;
        private DataGridView oGrid;
        private int iRow;
        private bool bChanged;

        public BaseEdit() { TabStop = false; }

        /// <summary>
        /// The setter keeps only the value's text and the getter returns Current, so a DateTime or
        /// number comes back as a string (the spin editor gives its decimal formatted in the
        /// current culture). The DevExpress BaseEdit.EditValue holds the object itself.
        /// </summary>
        public object EditValue { get { return Current; } set { Text = value == null ? string.Empty : value.ToString(); } }

        internal virtual object Current { get { return Text; } }
        /// <summary>The text box that takes the keys typed into the editor; null when there is none.</summary>
        internal virtual TextBox Box { get { return null; } }
        internal virtual void Load(object formattedValue) { Text = formattedValue == null ? string.Empty : formattedValue.ToString(); }
        internal virtual bool WantsKey(Keys key)
        {
            return key == Keys.Left || key == Keys.Right || key == Keys.Home || key == Keys.End || key == Keys.Delete;
        }
        internal void Setup(RepositoryItem item, object formattedValue)
        {
            Item = item;
            bLoading = true;
            try { Load(formattedValue); } finally { bLoading = false; }
            bChanged = false;
            if (Box != null) Box.SelectAll();
        }
        internal void ValueChangedByUser()
        {
            bChanged = true;
            if (oGrid != null) oGrid.NotifyCurrentCellDirty(true);
        }
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (Item != null) Item.RaiseLeave(this);
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Item != null) Item.RaiseClick(this);
        }

        DataGridView IDataGridViewEditingControl.EditingControlDataGridView { get { return oGrid; } set { oGrid = value; } }
        object IDataGridViewEditingControl.EditingControlFormattedValue { get { return Current; } set { Setup(Item, value); } }
        int IDataGridViewEditingControl.EditingControlRowIndex { get { return iRow; } set { iRow = value; } }
        bool IDataGridViewEditingControl.EditingControlValueChanged { get { return bChanged; } set { bChanged = value; } }
        Cursor IDataGridViewEditingControl.EditingPanelCursor { get { return Cursors.Default; } }
        bool IDataGridViewEditingControl.RepositionEditingControlOnValueChange { get { return false; } }
        void IDataGridViewEditingControl.ApplyCellStyleToEditingControl(DataGridViewCellStyle style)
        {
            Font = style.Font;
            BackColor = style.BackColor.A == 255 ? style.BackColor : SystemColors.Window;
            ForeColor = style.ForeColor;
        }
        bool IDataGridViewEditingControl.EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            return WantsKey(keyData & Keys.KeyCode) || !dataGridViewWantsInputKey;
        }
        object IDataGridViewEditingControl.GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) { return Current; }
        void IDataGridViewEditingControl.PrepareEditingControlForEdit(bool selectAll) { if (Box != null && Visible) Box.Focus(); }
    }

    /// <summary>The text editor with buttons used by the combo and date items. Setting Text changes
    /// the value the open editor will post.</summary>
    public class ButtonEdit : BaseEdit
    {
        private readonly TextBox txt = new TextBox();
        private readonly List<EditorButtonBox> lButtons = new List<EditorButtonBox>();
        private ToolStripDropDown oDrop;

        public ButtonEdit()
        {
            txt.BorderStyle = BorderStyle.None;
            txt.Dock = DockStyle.Fill;
            txt.TextChanged += (s, e) =>
            {
                if (bLoading) return;
                ValueChangedByUser();
                if (Item != null) Item.RaiseEditValueChanged(this);
            };
            txt.Click += (s, e) =>
            {
                if (Item != null) Item.RaiseClick(this);
                TextItem item = Item as TextItem;
                if (item != null && item.TextEditStyle == TextEditStyles.HideTextEditor && item.Buttons.Count > 0)
                    PressButton(0);
            };
            Controls.Add(txt);
        }

        public override string Text { get { return txt.Text; } set { txt.Text = value ?? string.Empty; } }
        internal override TextBox Box { get { return txt; } }

        internal override void Load(object formattedValue)
        {
            foreach (EditorButtonBox b in lButtons) { Controls.Remove(b); b.Dispose(); }
            lButtons.Clear();
            TextItem item = Item as TextItem;
            if (item != null)
                foreach (EditorButton eb in item.Buttons)
                {
                    EditorButtonBox b = new EditorButtonBox(eb);
                    b.Click += (s, e) => PressButton(((EditorButtonBox)s).Button.Index);
                    lButtons.Add(b);
                    Controls.Add(b);
                }
            txt.ReadOnly = item != null && (item.TextEditStyle != TextEditStyles.Standard || item.ReadOnly);
            txt.BackColor = SystemColors.Window;
            // A MaxLength of zero or less becomes the TextBox limit of 32767 here, whereas
            // DevExpress treats zero as no length limit.
            txt.MaxLength = (item != null && item.MaxLength > 0) ? item.MaxLength : 32767;
            base.Load(formattedValue);
        }

        internal override bool WantsKey(Keys key) { return base.WantsKey(key) || key == Keys.Back; }

        /// <summary>Raises ButtonClick with this editor as the sender; a date editor then drops a calendar.</summary>
        internal void PressButton(int index)
        {
            TextItem item = Item as TextItem;
            if (item == null || index < 0 || index >= item.Buttons.Count) return;
            item.RaiseButtonClick(this, item.Buttons[index]);
            // For a combo item, this stub only raises QueryPopUp and ignores the Cancel flag it
            // returns. No list of Items drops down, unlike the DevExpress ComboBoxEdit, which
            // opens a popup listing its Items.
            RepositoryItemComboBox cb = item as RepositoryItemComboBox;
            if (cb != null && (item.Buttons[index].Kind == ButtonPredefines.Combo || item.Buttons[index].Kind == ButtonPredefines.DropDown))
                cb.RaiseQueryPopUp(this);
            RepositoryItemDateEdit de = item as RepositoryItemDateEdit;
            if (de != null && !de.ReadOnly && IsHandleCreated && Visible) DropCalendar(de);
        }

        private void DropCalendar(RepositoryItemDateEdit de)
        {
            MonthCalendar cal = new MonthCalendar { MaxSelectionCount = 1 };
            DateTime dt;
            if (DateTime.TryParse(Text, out dt)) cal.SetDate(dt);
            if (oDrop != null) oDrop.Dispose();
            oDrop = new ToolStripDropDown { Padding = Padding.Empty };
            oDrop.Items.Add(new ToolStripControlHost(cal) { Padding = Padding.Empty, Margin = Padding.Empty });
            cal.DateSelected += (s, e) =>
            {
                Text = e.Start.ToString(de.Format, CultureInfo.CurrentCulture);
                de.RaiseDateTimeChanged(this);
                oDrop.Close();
                txt.Focus();
            };
            oDrop.Show(this, new Point(0, Height));
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); txt.Focus(); }
    }
}
