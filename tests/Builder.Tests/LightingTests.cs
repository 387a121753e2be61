/*
 * Exercises the lighting dialogs and the builder's ribbon through private handlers reached by
 * reflection. RunCommand arms a WinForms timer that ticks inside the modal loop of the dialog a
 * ribbon button opens and hands the visible dialog to a callback. It then runs the command by
 * giving RibbonButtonClick a ButtonItem whose Tag holds the command id. StartBuilder clears the
 * preference flag and shows a fresh main window, which each test closes when it is done. Values
 * set in the dialogs are checked back through Module1's gallery, entity, display and preference
 * records, some of them read at raw byte offsets.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using BrabeDor;
using DevComponents.DotNetBar;
using Xunit;

/// <summary>
/// Flood lighting, light colour, the preview window, the upgrade buttons and the preferences kept
/// across a restart, through the forms' own handlers.
/// </summary>
public unsafe class LightingTests
{
    /// <summary>
    /// Finds a private instance method on the target's runtime type by name; overloads sharing that
    /// name would make GetMethod throw AmbiguousMatchException.
    /// </summary>
    private static object Call(object target, string method, params object[] arguments) =>
        target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);

    private static T Field<T>(object form, string name) =>
        (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    /// <summary>Runs a ribbon command; the dialog it opens is handled by onDialog once it shows.</summary>
    private static void RunCommand<TDialog>(ApplicationForm form, uint id, Action<TDialog> onDialog) where TDialog : Form
    {
        // The timer is armed before the command runs, because the command blocks in the dialog's
        // modal loop until the callback closes it; the timer is disposed once the command returns.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            TDialog dialog = Application.OpenForms.OfType<TDialog>().FirstOrDefault();
            // Visible is checked as well, since a dialog can appear in OpenForms before it is
            // shown.
            if (dialog == null || !dialog.Visible) return;
            timer.Stop();
            onDialog(dialog);
        };
        timer.Start();
        Call(form, "RibbonButtonClick", new ButtonItem { Tag = id }, EventArgs.Empty);
        timer.Dispose();
    }

    private static ApplicationForm StartBuilder()
    {
        Module1.SetPreferenceFlag(Module1.TheGalleryPreferences(), false);
        ApplicationForm form = Program.Start();
        form.Show();
        Application.DoEvents();
        return form;
    }

    /// <summary>Picks the colour at (x, y) of the dialog's hue pad and gives it with OK.</summary>
    private static float[] PickColour(LightColourForm dialog, int x, int y)
    {
        // A left click at (x, y) on the hue picture sets the dialog's colour, which is read before
        // OK closes the dialog.
        Call(dialog, "PictureHue_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        float[] colour = dialog.Colour();
        Field<Button>(dialog, "m_OKButton").PerformClick();
        return colour;
    }

    [Fact]
    public void FloodLightsSetInTheDialogAreShownWhenItReopens()
    {
        float[] picked = null;
        using (var form = new FloodLightForm())
        {
            FloodLight[] lights = { Field<FloodLight>(form, "m_FloodLight1"), Field<FloodLight>(form, "m_FloodLight2") };
            // The first light is enabled, directional and a sun source, at inclination 45 and
            // azimuth 90; the second light is only enabled.
            lights[0].LightEnable().Checked = true;
            lights[0].LightDirectional().Checked = true;
            lights[0].LightSunSource().Checked = true;
            lights[0].LightInclination().Value = 45;
            lights[0].LightAzimuth().Value = 90;
            lights[1].LightEnable().Checked = true;
            // Enabled without Directional: the sun, penetrating and angle controls stay off
            Assert.False(lights[1].LightSunSource().Enabled || lights[1].LightPenetrating().Enabled || lights[1].LightInclination().Enabled || lights[1].LightAzimuth().Enabled);
            // DoColourClicked opens the colour dialog modally, so the pick is made from a timer
            // armed beforehand; the picked colour is kept so it can be compared after the reload.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                LightColourForm dialog = Application.OpenForms.OfType<LightColourForm>().FirstOrDefault();
                if (dialog == null || !dialog.Visible) return;
                timer.Stop();
                picked = PickColour(dialog, 70, 41);
            };
            timer.Start();
            Call(lights[0], "DoColourClicked", null, EventArgs.Empty);
            // OK writes the lights into the gallery as an undoable change, which the dirty undo
            // stack below confirms.
            Call(form, "m_OKButton_Click", null, EventArgs.Empty);
        }
        Assert.True(Module1.IsUndoStackDirty(Module1.GetUndoRedo()));
        // They travel in the gallery file: saved, cleared by New, back with Open
        ApplicationForm builder = StartBuilder();
        // The temp file takes the gallery extension so that SaveGallery and LoadGallery treat it
        // as a gallery.
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "." + Module1.GalleryFileExtension);
        Assert.True(Module1.SaveGallery(file));
        Module1.NewGallery();
        // After NewGallery the int at FloodLightsOffset in the gallery properties reads 0, so
        // whatever the reopened dialog shows must come back from the saved file.
        Assert.Equal(0, *(int*)((byte*)Module1.GetGalleryProperties(Module1.TheGalleria()) + Module1.FloodLightsOffset));
        Assert.True(Module1.LoadGallery(file));
        File.Delete(file);
        builder.Close();
        using (var form = new FloodLightForm())
        {
            // All four flood light controls are read this time, so the two lights left alone can
            // be checked as still off.
            FloodLight[] lights = Enumerable.Range(1, 4).Select(i => Field<FloodLight>(form, "m_FloodLight" + i)).ToArray();
            Assert.True(lights[0].LightDirectional().Checked && lights[0].LightSunSource().Checked && !lights[0].LightPenetrating().Checked);
            Assert.Equal(new[] { 45, 90 }, new[] { lights[0].LightInclination().Value, lights[0].LightAzimuth().Value });
            // The inclination text is the localized IAB-453 format filled with the value 45.
            Assert.Equal(string.Format(Module1.GetLocalizedText("IAB-453"), 45), lights[0].LightInclination().Text);
            Assert.Equal(picked, new[] { lights[0].LightColourRed(), lights[0].LightColourGreen(), lights[0].LightColourBlue() });
            // The pick must not be black, so the colour comparison cannot pass on all-zero
            // defaults.
            Assert.NotEqual(0, picked.Max());
            Assert.True(lights[1].LightEnable().Checked && !lights[1].LightDirectional().Checked);
            Assert.False(lights[2].LightEnable().Checked || lights[3].LightEnable().Checked);
            Assert.Equal(Module1.GetLocalizedText("IAB-448"), form.Text);
        }
        Assert.Equal(1, *(int*)((byte*)Module1.GetGalleryProperties(Module1.TheGalleria()) + Module1.FloodLightsOffset + 64));
    }

    [Fact]
    public void LightColourOpensWithTheSelectedLightsColourAndGivesItThePick()
    {
        ApplicationForm form = StartBuilder();
        // Places a Lamp light; its colour floats sit 68 bytes into the entity properties and are
        // set to (0.2, 0.4, 0.6), so the colour the dialog opens with can be checked.
        GeApplicationEntity* lamp = Module1.PlaceObject("Light", "Lamp");
        float* colour = (float*)((byte*)Module1.GetEntityProperties(lamp) + 68);
        colour[0] = 0.2f; colour[1] = 0.4f; colour[2] = 0.6f;

        float[] opened = null, picked = null;
        // Command 3034 opens the colour dialog; the callback records the opening colour and then
        // picks a new one.
        RunCommand<LightColourForm>(form, 3034, dialog => { opened = dialog.Colour(); picked = PickColour(dialog, 200, 100); });
        // The dialog may round the colour it opens with, so each channel only has to match within
        // 0.01.
        Assert.All(opened.Zip(new[] { 0.2f, 0.4f, 0.6f }, (a, b) => a - b), d => Assert.InRange(d, -0.01f, 0.01f));
        // After OK, the picked colour is written straight into the lamp's properties.
        Assert.Equal(picked, new[] { colour[0], colour[1], colour[2] });

        // NewGallery drops the placed lamp before the window closes.
        Module1.NewGallery();
        form.Close();
    }

    [Fact]
    public void PreviewOpensFullScreenAndEscapeClosesIt()
    {
        ApplicationForm form = StartBuilder();
        bool fullScreen = false, drawnInto = false;
        // Command 3031 opens the viewer; the checks run inside the callback while the viewer is
        // up.
        RunCommand<ViewerForm>(form, 3031, viewer =>
        {
            // Full screen here means the primary screen's bounds, no border, and the display's
            // full-screen flag set.
            fullScreen = viewer.Bounds == Screen.PrimaryScreen.Bounds && viewer.FormBorderStyle == FormBorderStyle.None &&
                         Module1.GetUseFullScreen(Module1.TheDisplayCharacteristics());
            drawnInto = form.ViewWindow() == viewer;
            // Escape closes the viewer, and the assert below shows that it also clears the
            // full-screen flag.
            Call(viewer, "OnKeyDown", new KeyEventArgs(Keys.Escape));
        });
        Assert.True(fullScreen && drawnInto);
        Assert.False(Module1.GetUseFullScreen(Module1.TheDisplayCharacteristics()));
        form.Close();
    }

    [Fact]
    public void UpgradeButtonsOpenTheLicenceDialogWhichRefusesAMadeUpCode()
    {
        ApplicationForm form = StartBuilder();
        foreach (uint id in new uint[] { 3001, 3002, 3104 })
        {
            // The value starts as OK, so the assert fails if the callback never runs.
            DialogResult afterOK = DialogResult.OK;
            RunCommand<LicenseCodeForm>(form, id, dialog =>
            {
                Field<TextBox>(dialog, "m_LicenseCode").Text = "MADE-UP-CODE";
                Field<Button>(dialog, "m_OKButton").PerformClick();
                // DialogResult is read before Close, because closing a modal form with Close sets
                // it to Cancel.
                afterOK = dialog.DialogResult;
                dialog.Close();
            });
            Assert.Equal(DialogResult.None, afterOK);
        }
        // Refused codes leave the edition level at 0.
        Assert.Equal(0, Module1.GetEditionLevel());
        form.Close();
    }

    [Fact]
    public void PreferencesSurviveARestart()
    {
        // Deletes the preferences file beside the Module1 assembly, so only the changes below are
        // present after the restart.
        File.Delete(Path.Combine(Path.GetDirectoryName(typeof(Module1).Assembly.Location), "Data Root", "System", "Preferences.dat"));
        ApplicationForm form = StartBuilder();
        // The test changes the theme, checks ribbon item 3036 and switches the lights to small
        // icons; command 3077 then closes the window, which IsDisposed confirms.
        Call(form, "ChangeTheme_Executed", Field<ButtonItem>(form, "buttonOffice2010Blue"), EventArgs.Empty);
        ((CheckBoxItem)Call(form, "FindRibbonItem", 3036u)).CheckState = CheckState.Checked;
        Call(form, "DoLightsSmallIcons", null, EventArgs.Empty);
        Call(form, "RibbonButtonClick", new ButtonItem { Tag = 3077 }, EventArgs.Empty);
        Assert.True(form.IsDisposed);

        // A restart: the preferences block is built afresh from the file
        var forget = new DynamicMethod("", null, Type.EmptyTypes, typeof(Module1), true);
        // Ldc_I4_0 followed by Conv_U makes a zero native unsigned value for the pointer-typed
        // static field galleryPreferences; the DynamicMethod is owned by Module1 with visibility
        // checks skipped, so it may write that private field.
        ILGenerator il = forget.GetILGenerator();
        il.Emit(OpCodes.Ldc_I4_0);
        il.Emit(OpCodes.Conv_U);
        il.Emit(OpCodes.Stsfld, typeof(Module1).GetField("galleryPreferences", BindingFlags.NonPublic | BindingFlags.Static));
        il.Emit(OpCodes.Ret);
        ((Action)forget.CreateDelegate(typeof(Action)))();
        // The flag reads false once the block is rebuilt; Program.Start then loads the saved
        // preferences.
        Assert.False(Module1.GetPreferenceFlag(Module1.TheGalleryPreferences()));
        form = Program.Start();
        form.Show();
        Application.DoEvents();
        // The theme chosen earlier is read back from 31012 bytes into the preferences block as an
        // eStyle value.
        Assert.Equal((int)eStyle.Office2010Blue, *(int*)((byte*)Module1.TheGalleryPreferences() + 31012));
        Assert.Equal(CheckState.Checked, ((CheckBoxItem)Call(form, "FindRibbonItem", 3036u)).CheckState);
        // The small-icon choice survives as well: the lights list draws its large images from the
        // small image list.
        Assert.Same(Field<ImageList>(form, "m_LightsImageListSmall"), Field<ListView>(form, "m_LightsListView").LargeImageList);
        form.Close();
    }
}
