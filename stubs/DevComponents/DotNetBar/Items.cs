// Stand-in for the DevComponents DotNetBar items (buttons, labels, check boxes, text and combo boxes,
// containers, progress) and their collections. Items are Components; a bar shows an item through a plain
// Windows Forms control that the item creates when it is first shown and keeps in step with its values.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SubItemsCollection : CollectionBase
    {
        private readonly Action m_Changed;

        internal SubItemsCollection(Action changed) { m_Changed = changed; }

        public BaseItem this[int index] => (BaseItem)List[index];

        public int Add(BaseItem item) => List.Add(item);

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
                List.Add(item);
        }

        protected override void OnInsertComplete(int index, object value) => m_Changed?.Invoke();
        protected override void OnRemoveComplete(int index, object value) => m_Changed?.Invoke();
        protected override void OnClearComplete() => m_Changed?.Invoke();
    }

    public class ShortcutsCollection : CollectionBase
    {
        public int Add(eShortcut shortcut) => List.Add(shortcut);

        internal bool Contains(eShortcut shortcut) => List.Contains(shortcut);
    }

    public interface ICommandSource
    {
        object CommandParameter { get; set; }
    }

    public class BaseItem : Component
    {
        private static ToolTip s_Tips;

        private Control m_Host;
        private string m_Text;
        private bool m_Enabled = true;
        private string m_Tooltip;

        public BaseItem() { SubItems = new SubItemsCollection(SubItemsChanged); }

        public string Name { get; set; }
        public object Tag { get; set; }
        public SubItemsCollection SubItems { get; }

        public string Text
        {
            get => m_Text;
            set
            {
                if (m_Text == value) return;
                m_Text = value;
                UpdateHost();
                OnTextChanged(EventArgs.Empty);
            }
        }

        public bool Enabled
        {
            get => m_Enabled;
            set { m_Enabled = value; UpdateHost(); }
        }

        public string Tooltip
        {
            get => m_Tooltip;
            set { m_Tooltip = value; UpdateHost(); }
        }

        public event EventHandler Click;

        internal virtual void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);

        protected virtual void OnTextChanged(EventArgs e) { }

        /// <summary>The control that shows this item, made on first use.</summary>
        internal Control Host
        {
            get
            {
                if (m_Host == null)
                {
                    m_Host = CreateHost();
                    UpdateHost();
                }
                return m_Host;
            }
        }

        internal bool HasHost => m_Host != null;

        protected virtual Control CreateHost() => new Label { AutoSize = true };

        /// <summary>Copies the item's values onto its control, if it has one yet.</summary>
        protected void UpdateHost()
        {
            if (m_Host == null) return;
            SyncHost(m_Host);
            m_Host.Enabled = m_Enabled;
            if (m_Tooltip != null || s_Tips != null)
                (s_Tips ??= new ToolTip()).SetToolTip(m_Host, m_Tooltip);
        }

        protected virtual void SyncHost(Control host) { host.Text = m_Text; }

        protected virtual void SubItemsChanged() { }

        /// <summary>The first enabled button among the items and their sub-items with the shortcut.</summary>
        internal static ButtonItem FindShortcut(IList items, eShortcut key)
        {
            foreach (BaseItem item in items)
            {
                if (item.Enabled && item is ButtonItem button && button.Shortcuts.Contains(key))
                    return button;
                ButtonItem found = FindShortcut(item.SubItems, key);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Puts the controls of the items into a parent, in order.</summary>
        internal static void ShowItems(Control parent, IList items)
        {
            parent.SuspendLayout();
            parent.Controls.Clear();
            foreach (BaseItem item in items)
                parent.Controls.Add(item.Host);
            parent.ResumeLayout();
        }
    }

    public class ButtonItem : BaseItem, ICommandSource
    {
        private Image m_Image;
        private eImagePosition m_ImagePosition;

        public bool AutoExpandOnClick { get; set; }
        public bool BeginGroup { get; set; }
        /// <summary>
        /// In this stub, ButtonStyle, RibbonWordWrap and SplitButton are stored but never read,
        /// unlike DotNetBar, where they choose whether image or text is shown, how the text wraps,
        /// and whether the button has a separate drop-down part.
        /// </summary>
        public eButtonStyle ButtonStyle { get; set; }
        public bool RibbonWordWrap { get; set; } = true;
        public bool SplitButton { get; set; }
        public ShortcutsCollection Shortcuts { get; } = new ShortcutsCollection();
        public object CommandParameter { get; set; }
        public Command Command { get; set; }
        public string OptionGroup { get; set; }

        /// <summary>Told when the button becomes checked (a navigation pane selects the button's panel).</summary>
        internal Action<ButtonItem> CheckedHook;
        private bool m_Checked;

        public bool Checked
        {
            get => m_Checked;
            set
            {
                m_Checked = value;
                if (value)
                    CheckedHook?.Invoke(this);
            }
        }

        /// <summary>A click also executes the button's command, with the button as sender.</summary>
        internal override void RaiseClick()
        {
            base.RaiseClick();
            Command?.Execute(this);
        }

        public Image Image
        {
            get => m_Image;
            set { m_Image = value; UpdateHost(); }
        }

        public eImagePosition ImagePosition
        {
            get => m_ImagePosition;
            set { m_ImagePosition = value; UpdateHost(); }
        }

        protected override Control CreateHost()
        {
            var button = new Button { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            button.Click += (s, e) => DoClick(button);
            return button;
        }

        protected override void SyncHost(Control host)
        {
            base.SyncHost(host);
            var button = (Button)host;
            button.Image = m_Image;
            button.TextImageRelation = m_ImagePosition == eImagePosition.Top ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
        }

        /// <summary>A button that expands on click drops its sub-items down as a menu; any other reports a click.</summary>
        private void DoClick(Control button)
        {
            if (!AutoExpandOnClick || SubItems.Count == 0)
            {
                RaiseClick();
                return;
            }
            var menu = new ContextMenuStrip();
            AddMenuEntries(menu.Items, SubItems);
            menu.Show(button, new Point(0, button.Height));
        }

        /// <summary>
        /// Menu entries for items: containers give their items in place, labels a caption, buttons with
        /// sub-items a sub-menu; BeginGroup puts a separator first.
        /// </summary>
        private static void AddMenuEntries(ToolStripItemCollection entries, IList items)
        {
            foreach (BaseItem sub in items)
            {
                if (sub is ItemContainer)
                {
                    AddMenuEntries(entries, sub.SubItems);
                    continue;
                }
                if (sub is LabelItem)
                {
                    entries.Add(new ToolStripLabel(sub.Text));
                    continue;
                }
                var button = sub as ButtonItem;
                if (button != null && button.BeginGroup && entries.Count > 0)
                    entries.Add(new ToolStripSeparator());
                var entry = new ToolStripMenuItem(sub.Text, button?.Image) { Enabled = sub.Enabled, ToolTipText = sub.Tooltip };
                AddMenuEntries(entry.DropDownItems, sub.SubItems);
                entry.Click += (s, e) => sub.RaiseClick();
                entries.Add(entry);
            }
        }
    }

    public class Office2007StartButton : ButtonItem
    {
        public bool BackstageTabEnabled { get; set; }
    }

    public class LabelItem : BaseItem
    {
        /// <summary>Fixed width in pixels; 0 sizes the label to its text.</summary>
        public int Width { get; set; }
        public bool WordWrap { get; set; }

        protected override void SyncHost(Control host)
        {
            base.SyncHost(host);
            host.AutoSize = Width <= 0;
            if (Width > 0)
                host.Width = Width;
        }
    }

    public class CheckBoxChangeEventArgs : EventArgs
    {
    }

    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);

    public class CheckBoxItem : BaseItem
    {
        private CheckState m_CheckState;

        public bool ThreeState { get; set; }

        public CheckState CheckState
        {
            get => m_CheckState;
            set
            {
                if (m_CheckState == value) return;
                m_CheckState = value;
                UpdateHost();
                CheckedChanged?.Invoke(this, new CheckBoxChangeEventArgs());
            }
        }

        public event CheckBoxChangeEventHandler CheckedChanged;

        protected override Control CreateHost()
        {
            var box = new CheckBox { AutoSize = true };
            EventHandler changed = (s, e) => CheckState = box.CheckState;
            box.CheckedChanged += changed;      // Mono raises only this one when Checked is set
            box.CheckStateChanged += changed;
            return box;
        }

        protected override void SyncHost(Control host)
        {
            base.SyncHost(host);
            var box = (CheckBox)host;
            box.ThreeState = ThreeState;
            box.CheckState = m_CheckState;
        }
    }

    /// <summary>Shared by the text and combo box items: a caption label followed by the edit control.</summary>
    public abstract class CaptionedItem : BaseItem
    {
        public bool AlwaysShowCaption { get; set; }

        public string Caption { get; set; }

        protected abstract Control CreateEditor();

        protected override Control CreateHost()
        {
            var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = Padding.Empty };
            row.Controls.Add(new Label { AutoSize = true, Anchor = AnchorStyles.Left });
            row.Controls.Add(CreateEditor());
            return row;
        }

        protected override void SyncHost(Control host)
        {
            host.Controls[0].Text = Caption;
            host.Controls[0].Visible = AlwaysShowCaption;
        }
    }

    public class TextBoxItem : CaptionedItem
    {
        public int TextBoxWidth { get; set; } = 64;

        public event EventHandler TextChanged;

        protected override void OnTextChanged(EventArgs e) => TextChanged?.Invoke(this, e);

        protected override Control CreateEditor()
        {
            var box = new TextBox();
            box.TextChanged += (s, e) => Text = box.Text;
            return box;
        }

        protected override void SyncHost(Control host)
        {
            base.SyncHost(host);
            host.Controls[1].Width = TextBoxWidth;
            host.Controls[1].Text = Text;
        }
    }

    public class ComboBoxItem : CaptionedItem
    {
        public int ComboWidth { get; set; } = 64;

        public event EventHandler SelectedIndexChanged;

        protected override Control CreateEditor()
        {
            var box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            box.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
            return box;
        }

        protected override void SyncHost(Control host)
        {
            base.SyncHost(host);
            host.Controls[1].Width = ComboWidth;
        }
    }

    public class ItemContainer : BaseItem
    {
        private eOrientation m_LayoutOrientation;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public eOrientation LayoutOrientation
        {
            get => m_LayoutOrientation;
            set { m_LayoutOrientation = value; UpdateHost(); }
        }

        protected override Control CreateHost()
        {
            var panel = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false };
            ShowItems(panel, SubItems);
            return panel;
        }

        protected override void SyncHost(Control host)
        {
            ((FlowLayoutPanel)host).FlowDirection = m_LayoutOrientation == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
        }

        protected override void SubItemsChanged()
        {
            if (HasHost)
                ShowItems(Host, SubItems);
        }
    }

    public class GalleryContainer : ItemContainer
    {
    }

    public class CircularProgressItem : BaseItem
    {
        private int m_Value;
        private int m_Maximum = 100;
        private int m_Diameter = 24;

        public eItemAlignment ItemAlignment { get; set; }
        /// <summary>
        /// In this stub, ProgressBarType and ItemAlignment are ignored and the dial is always drawn
        /// as a filled pie, unlike DotNetBar, where ProgressBarType chooses among several drawing
        /// styles.
        /// </summary>
        public eCircularProgressType ProgressBarType { get; set; }

        public int Diameter
        {
            get => m_Diameter;
            set { m_Diameter = value; UpdateHost(); }
        }

        public int Maximum
        {
            get => m_Maximum;
            set { m_Maximum = value; Value = m_Value; }
        }

        /// <summary>Kept within 0..Maximum.</summary>
        public int Value
        {
            get => m_Value;
            set { m_Value = Math.Max(0, Math.Min(value, m_Maximum)); UpdateHost(); }
        }

        protected override Control CreateHost()
        {
            var dial = new Panel();
            dial.Paint += (s, e) =>
            {
                if (m_Maximum <= 0) return;
                e.Graphics.FillPie(SystemBrushes.Highlight, 0, 0, m_Diameter - 1, m_Diameter - 1, -90, 360f * m_Value / m_Maximum);
                e.Graphics.DrawEllipse(SystemPens.ControlDark, 0, 0, m_Diameter - 1, m_Diameter - 1);
            };
            return dial;
        }

        protected override void SyncHost(Control host)
        {
            host.Size = new Size(m_Diameter, m_Diameter);
            host.Invalidate();
        }
    }

    /// <summary>A ribbon tab: its header selects it, and the ribbon then shows its Panel alone.</summary>
    public class RibbonTabItem : BaseItem
    {
        private bool m_Checked;
        private RibbonPanel m_Panel;

        internal RibbonControl Owner;

        public RibbonTabItemGroup Group { get; set; }

        public RibbonPanel Panel
        {
            get => m_Panel;
            set { m_Panel = value; Owner?.ShowSelectedPanel(); }
        }

        public bool Checked
        {
            get => m_Checked;
            set
            {
                m_Checked = value;
                if (value && Owner != null)
                    Owner.SelectedRibbonTabItem = this;
            }
        }

        /// <summary>Set by the ribbon when the selected tab changes.</summary>
        internal void SetSelected(bool selected)
        {
            m_Checked = selected;
            UpdateHost();
        }

        protected override Control CreateHost()
        {
            var header = new Button { AutoSize = true, FlatStyle = FlatStyle.Flat };
            header.Click += (s, e) => Checked = true;
            return header;
        }

        protected override void SyncHost(Control host)
        {
            base.SyncHost(host);
            host.BackColor = m_Checked ? SystemColors.Window : SystemColors.Control;
        }
    }

    public class QatCustomizeItem : BaseItem
    {
    }

    public class RibbonTabItemGroup : Component
    {
        public string GroupTitle { get; set; }
    }

    public class Command : Component
    {
        public event EventHandler Executed;

        internal void Execute(object sender) => Executed?.Invoke(sender, EventArgs.Empty);
    }
}
