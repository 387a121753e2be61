/*
 * Starts the application as a user would and checks the main window's ribbon and the start-up
 * dialog. The first test starts with the start-up preference off, gathers the ribbon and
 * quick-toolbar items, and checks their command ids and non-empty labels. It then fires Exit
 * through the private click handler and expects the form to be disposed. The second test turns the
 * preference on and answers the intro dialog from a timer, so Program.Start returns null and the
 * cleared checkbox is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrabeDor;
using DevComponents.DotNetBar;
using Xunit;

// Mono's WinForms/libgdiplus/pango are not thread-safe: run test classes one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public unsafe class StartTests
{
    /// <summary>Every item on the ribbon's panels.</summary>
    private static List<BaseItem> RibbonItems(ApplicationForm form)
    {
        // Single requires exactly one ribbon. Items are gathered by panel, then bar, then
        // container, taking each container's subitems one level deep.
        RibbonControl ribbon = form.Controls.OfType<RibbonControl>().Single();
        var items = new List<BaseItem>();
        foreach (RibbonPanel panel in ribbon.Controls.OfType<RibbonPanel>())
            foreach (RibbonBar bar in panel.Controls)
                foreach (BaseItem container in bar.Items)
                    items.AddRange(container.SubItems.Cast<BaseItem>());
        return items;
    }

    [Fact]
    public void MainPathShowsTheRibbonCommandsAndExitCloses()
    {
        Module1.SetPreferenceFlag(Module1.TheGalleryPreferences(), false);
        ApplicationForm form = Program.Start();
        form.Show();
        Application.DoEvents();

        List<BaseItem> items = RibbonItems(form);
        var ids = items.Where(i => i.Tag != null).Select(i => Convert.ToUInt32(i.Tag)).ToList();
        // Every listed id must appear on the ribbon; further ids are allowed.
        Assert.Superset(new HashSet<uint> { 3001, 3002, 3104, 3107, 3026, 3027, 3028, 3071, 3008, 3009, 3110, 3003, 3007, 3006,
                                            3101, 3013, 3014, 3015, 3034, 3031, 3036, 3040, 3038, 3042, 3043, 3044 },
                        new HashSet<uint>(ids));
        // A tagged item's label is its Caption when it is a CaptionedItem, and its Text otherwise.
        Assert.All(items.Where(i => i.Tag != null), i => Assert.False(string.IsNullOrEmpty((i as CaptionedItem)?.Caption ?? i.Text)));
        List<BaseItem> quick = form.Controls.OfType<RibbonControl>().Single().QuickToolbarItems.Cast<BaseItem>().Where(i => i.Tag != null).ToList();
        Assert.Superset(new HashSet<uint> { 3074, 3057, 3058 }, new HashSet<uint>(quick.Select(i => Convert.ToUInt32(i.Tag))));
        Assert.All(quick, i => Assert.False(string.IsNullOrEmpty(i.Text)));

        // Exit is reached by position: the start button's first subitem, then that item's second
        // subitem, then the single item tagged 3077 within it.
        BaseItem exit = form.Controls.OfType<RibbonControl>().Single().Items.OfType<Office2007StartButton>().Single()
            .SubItems[0].SubItems[1].SubItems.Cast<BaseItem>().Single(i => Convert.ToInt32(i.Tag) == 3077);
        typeof(ApplicationForm).GetMethod("RibbonButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(form, new object[] { exit, EventArgs.Empty });
        // Exit must dispose the window, not merely hide it.
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void StartUpDialogExitLeavesAndStoresItsFlag()
    {
        Module1.SetPreferenceFlag(Module1.TheGalleryPreferences(), true);
        // The timer fires inside Program.Start's modal loop and answers the intro dialog once it
        // is open.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            Form intro = Application.OpenForms.OfType<IntroDialog>().FirstOrDefault();
            if (intro == null) return;
            timer.Stop();
            ((CheckBox)intro.Controls["m_ShowDialogOnStartup"]).Checked = false;
            ((Button)intro.Controls["m_ExitButton"]).PerformClick();
        };
        timer.Start();

        // Leaving through the dialog's exit button makes Start return null instead of a window,
        // and the unchecked box is stored as false.
        Assert.Null(Program.Start());
        Assert.False(Module1.GetPreferenceFlag(Module1.TheGalleryPreferences()));
    }
}
