// Stand-in for the DevComponents DotNetBar controls (buttons, panels, bars, the ribbon and the navigation
// pane) as plain Windows Forms controls. Bars show their items through the items' own controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        private eImagePosition m_ImagePosition;

        public bool FocusCuesEnabled { get; set; } = true;

        protected override bool ShowFocusCues => FocusCuesEnabled && base.ShowFocusCues;

        public eImagePosition ImagePosition
        {
            get => m_ImagePosition;
            set
            {
                m_ImagePosition = value;
                TextImageRelation = value == eImagePosition.Top ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            }
        }
    }

    /// <summary>A button that lets the user pick a colour and shows it in a swatch.</summary>
    public class ColorPickerButton : ButtonX
    {
        private Color m_SelectedColor;

        public eButtonColor ColorTable { get; set; }
        public bool DisplayThemeColors { get; set; }
        public Rectangle SelectedColorImageRectangle { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public Color SelectedColor
        {
            get => m_SelectedColor;
            set
            {
                if (m_SelectedColor == value) return;
                m_SelectedColor = value;
                Invalidate();
                SelectedColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler SelectedColorChanged;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (var dialog = new ColorDialog { Color = m_SelectedColor })
            {
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    SelectedColor = dialog.Color;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!m_SelectedColor.IsEmpty && !SelectedColorImageRectangle.IsEmpty)
            {
                using (var brush = new SolidBrush(m_SelectedColor))
                    e.Graphics.FillRectangle(brush, SelectedColorImageRectangle);
            }
        }
    }

    /// <summary>A panel that draws its border and its text as its style says.</summary>
    public class PanelEx : Panel
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public PanelStyle Style { get; } = new PanelStyle();

        public PanelEx() { ResizeRedraw = true; }

        [Browsable(true)]
        public override string Text
        {
            get => base.Text;
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Style.Border == eBorderType.SingleLine)
                e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            if (!string.IsNullOrEmpty(Text))
            {
                using (var format = new StringFormat { Alignment = Style.Alignment, LineAlignment = StringAlignment.Center })
                using (var brush = new SolidBrush(ForeColor))
                    e.Graphics.DrawString(Text, Font, brush, ClientRectangle, format);
            }
        }
    }

    /// <summary>A tool or status bar: its items' controls in a row.</summary>
    public class Bar : FlowLayoutPanel, ISupportInitialize
    {
        private bool m_Initialising;

        public Bar()
        {
            WrapContents = false;
            Items = new SubItemsCollection(ShowItems);
        }

        public bool AntiAlias { get; set; }
        public eBarType BarType { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public SubItemsCollection Items { get; }

        public void BeginInit() { m_Initialising = true; }

        public void EndInit()
        {
            m_Initialising = false;
            ShowItems();
        }

        private void ShowItems()
        {
            if (!m_Initialising)
                BaseItem.ShowItems(this, Items);
        }
    }

    /// <summary>A group of items on a ribbon panel, with its title drawn underneath.</summary>
    public class RibbonBar : FlowLayoutPanel
    {
        private const int TitleHeight = 16;
        private eOrientation m_LayoutOrientation;

        public RibbonBar()
        {
            AutoSize = true;
            WrapContents = false;
            Padding = new Padding(2, 2, 2, TitleHeight);
            Items = new SubItemsCollection(RecalcLayout);
        }

        public SubItemsCollection Items { get; }
        public bool AutoOverflowEnabled { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DialogLauncherVisible { get; set; }
        public string LicenseKey { get; set; }

        /// <summary>Raised by a click on the dialog launcher, the corner of the title when DialogLauncherVisible.</summary>
        public event EventHandler LaunchDialog;
        public eDotNetBarStyle Style { get; set; }
        public eVerticalItemsAlignment VerticalItemAlignment { get; set; }

        public eOrientation LayoutOrientation
        {
            get => m_LayoutOrientation;
            set
            {
                m_LayoutOrientation = value;
                FlowDirection = value == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            }
        }

        [Browsable(true)]
        public override string Text
        {
            get => base.Text;
            set { base.Text = value; Invalidate(); }
        }

        /// <summary>Shows the current items again and lays them out.</summary>
        public void RecalcLayout()
        {
            BaseItem.ShowItems(this, Items);
            PerformLayout();
        }

        private Rectangle Launcher => new Rectangle(Width - TitleHeight, Height - TitleHeight, TitleHeight, TitleHeight);

        /// <summary>Wide enough for the title and the launcher, even with few or no items.</summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            int title = TextRenderer.MeasureText(Text ?? "", Font).Width + (DialogLauncherVisible ? 2 * TitleHeight : 8);
            return new Size(Math.Max(size.Width, title), size.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var title = new Rectangle(0, Height - TitleHeight, Width, TitleHeight);
            TextRenderer.DrawText(e.Graphics, Text, Font, title, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            if (DialogLauncherVisible)
                ControlPaint.DrawBorder3D(e.Graphics, Rectangle.Inflate(Launcher, -3, -3));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (DialogLauncherVisible && Launcher.Contains(e.Location))
                LaunchDialog?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RibbonPanel : Panel
    {
    }

    /// <summary>
    /// The ribbon: its panels are child controls, one shown at a time for the selected tab; the quick access
    /// items and the tab headers sit in a strip at the top.
    /// </summary>
    public class RibbonControl : Control
    {
        private readonly FlowLayoutPanel m_Strip = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = false };
        private RibbonTabItem m_Selected;

        public RibbonControl()
        {
            QuickToolbarItems = new SubItemsCollection(ShowStrip);
            Items = new SubItemsCollection(ItemsChanged);
            Controls.Add(m_Strip);
        }

        public SubItemsCollection QuickToolbarItems { get; }
        /// <summary>The tabs.</summary>
        public SubItemsCollection Items { get; }
        public List<RibbonTabItemGroup> TabGroups { get; } = new List<RibbonTabItemGroup>();

        public RibbonTabItem SelectedRibbonTabItem
        {
            get => m_Selected;
            set { m_Selected = value; ShowSelectedPanel(); }
        }

        public void RecalcLayout() { PerformLayout(); }

        internal void ShowSelectedPanel()
        {
            foreach (BaseItem item in Items)
            {
                if (item is RibbonTabItem tab)
                {
                    tab.SetSelected(tab == m_Selected);
                    if (tab.Panel != null)
                        tab.Panel.Visible = tab == m_Selected;
                }
            }
        }

        private void ItemsChanged()
        {
            foreach (BaseItem item in Items)
            {
                if (item is RibbonTabItem tab)
                {
                    tab.Owner = this;
                    if (tab.Checked && m_Selected == null)
                        m_Selected = tab;
                }
            }
            ShowSelectedPanel();
            ShowStrip();
        }

        private void ShowStrip()
        {
            var items = new ArrayList(QuickToolbarItems);
            items.AddRange(Items);
            BaseItem.ShowItems(m_Strip, items);
        }

        /// <summary>The button for a shortcut, looked for in the quick access items, the tabs' items (with the
        /// application menu) and the panels' bars.</summary>
        internal ButtonItem FindShortcut(eShortcut key)
        {
            ButtonItem found = BaseItem.FindShortcut(QuickToolbarItems, key) ?? BaseItem.FindShortcut(Items, key);
            foreach (Control panel in Controls)
                foreach (Control bar in panel.Controls)
                    if (found == null && bar is RibbonBar ribbonBar)
                        found = BaseItem.FindShortcut(ribbonBar.Items, key);
            return found;
        }

        /// <summary>Keeps the strip docked before the panels, so a filling panel sits below it.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != m_Strip)
                m_Strip.SendToBack();
        }
    }

    public class ExpandedChangeEventArgs : EventArgs
    {
    }

    public delegate void ExpandedChangeEventHandler(object sender, ExpandedChangeEventArgs e);

    /// <summary>
    /// The side pane: a title panel, the pane panels and a column of buttons. Checking a button shows the
    /// panel whose ParentItem it is and puts the button's text in the title. The pane does not collapse.
    /// </summary>
    public class NavigationPane : Control
    {
        private readonly FlowLayoutPanel m_Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };

        public NavigationPane()
        {
            TitlePanel = new PanelEx { Dock = DockStyle.Top, Height = 24 };
            TitlePanel.Style.Border = eBorderType.SingleLine;
            Items = new SubItemsCollection(ItemsChanged);
            Controls.Add(TitlePanel);
            Controls.Add(m_Buttons);
        }

        public PanelEx TitlePanel { get; }
        public SubItemsCollection Items { get; }

        /// <summary>The pane never collapses, so this is never raised.</summary>
        public event ExpandedChangeEventHandler ExpandedChanged { add { } remove { } }

        private void ItemsChanged()
        {
            foreach (BaseItem item in Items)
            {
                if (item is ButtonItem button)
                {
                    button.CheckedHook = Select;
                    button.Click -= DoButtonClick;
                    button.Click += DoButtonClick;
                }
            }
            BaseItem.ShowItems(m_Buttons, Items);
        }

        private void DoButtonClick(object sender, EventArgs e) { ((ButtonItem)sender).Checked = true; }

        private void Select(ButtonItem selected)
        {
            foreach (BaseItem item in Items)
            {
                if (item is ButtonItem button && button != selected)
                    button.Checked = false;
            }
            foreach (Control control in Controls)
            {
                if (control is NavigationPanePanel panel)
                    panel.Visible = panel.ParentItem == selected;
            }
            TitlePanel.Text = selected.Text;
        }

        /// <summary>Keeps the title and the buttons docked before the panels, so a filling panel sits between them.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != TitlePanel && e.Control != m_Buttons)
            {
                TitlePanel.SendToBack();
                m_Buttons.SendToBack();
            }
        }
    }

    public class NavigationPanePanel : PanelEx
    {
        public BaseItem ParentItem { get; set; }
    }

    public class SuperTooltip : Component
    {
    }
}
