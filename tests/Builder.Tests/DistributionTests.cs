using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using BrabeDor;
using Xunit;

/// <summary>
/// The distributions' work: the WebGL distribution writes the gallery scene as JSON beside the
/// open location, and at the demo edition no distribution uploads, whatever upload tick the
/// preferences hold. Runs in the Builder's folder, which holds "Data Root".
/// </summary>
public unsafe class DistributionTests
{
    public DistributionTests()
    {
        Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(Module1).Assembly.Location));
    }

    /// <summary>A gallery file item: total size at 0 (48-byte header), class at 4, properties (name at 4) from 52.</summary>
    private static sGalleryFileItem* FileItem(string objectClass, string name)
    {
        byte* item = (byte*)Module1.ArenaAllocate(48 + 52 + 4);
        *(int*)item = 48 + 52;
        for (int i = 0; i < objectClass.Length; i++) item[4 + i] = (byte)objectClass[i];
        for (int i = 0; i < name.Length; i++) item[52 + 4 + i] = (byte)name[i];
        return (sGalleryFileItem*)item;
    }

    /// <summary>Runs a distribution form's work into the folder with the upload tick its box shows, as its OK hands them on.</summary>
    private static bool Distribute(Form form, object p, string folder)
    {
        using (form)
        {
            var box = (DevComponents.DotNetBar.Controls.CheckBoxX)form.GetType().GetField("m_UploadCheck", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.True(box.Checked);
            p.GetType().GetField("m_FileName").SetValue(p, folder);
            p.GetType().GetField("m_UploadCheck").SetValue(p, box.Checked);
            var work = new DoWorkEventArgs(p);
            form.GetType().GetMethod("m_BackgroundTask_DoWork", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, work });
            return (bool)work.Result;
        }
    }

    [Fact]
    public void WebGLDistributionWritesTheSceneObjectsAsJsonAndNoDistributionUploadsAtTheDemoEdition()
    {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), internet = folder + " internet";
        Directory.CreateDirectory(Path.Combine(Module1.LocationsFolder, "Hall"));
        try
        {
            Module1.currentLocationName = "Hall";
            Module1.CreateEntityFromFile(Module1.TheGalleria(), FileItem("Furniture", "Table"), true);
            Module1.CreateEntityFromFile(Module1.TheGalleria(), FileItem("Light", "Lamp"), true);
            byte* action = (byte*)Module1.ArenaAllocate(60);
            for (int i = 0; i < 4; i++) action[36 + i] = (byte)"Lamp"[i];
            float* matrix = (float*)Module1.ArenaAllocate(64);
            for (int i = 0; i < 16; i++) matrix[i] = i % 5 == 0 ? 1 : 0;
            matrix[12] = 2.5f;
            Module1.SetLightTransformMatrix((GeActionLightTransform*)action, (libmaths.GeMatrix44*)matrix);

            // The stored upload ticks reach the boxes, yet no Uploader runs (it would log beside the folder)
            Module1.TheGalleryPreferences()->WebGLUploadCheck = 1;
            *(int*)((byte*)Module1.TheGalleryPreferences() + 15360) = 1;
            Assert.True(Distribute(new WebGLDistributionForm(), Activator.CreateInstance(typeof(WebGLDistributionForm).GetNestedType("WebGLDistributionParams", BindingFlags.NonPublic)), folder));
            Assert.True(Distribute(new InternetDistributionForm(), new InternetDistributionParams(), internet));
            Assert.True(File.Exists(Path.Combine(internet, "Hall." + Module1.GalleryFileExtension)));
            Assert.False(File.Exists(folder + ".upload.log") || File.Exists(internet + ".upload.log"));
            byte[] json = File.ReadAllBytes(Path.Combine(folder, Module1.WebGLSceneFile));
            XElement[] objects = XElement.Load(JsonReaderWriterFactory.CreateJsonReader(json, XmlDictionaryReaderQuotas.Max)).Element("objects").Elements().ToArray();
            Assert.Equal(new[] { "Table Furniture 1 0 0 0 0 1 0 0 0 0 1 0 0 0 0 1", "Lamp Light 1 0 0 0 0 1 0 0 0 0 1 0 2.5 0 0 1" },
                objects.Select(o => o.Element("name").Value + " " + o.Element("class").Value + " " + string.Join(" ", o.Element("transform").Elements().Select(v => v.Value))));

            // The folder also holds the gallery file, which reads back as the same gallery
            Module1.SetPreferenceFlag(Module1.TheGalleryPreferences(), false);
            using (ApplicationForm app = Program.Start())
            {
                Module1.sceneObjects.Clear();
                Assert.True(Module1.LoadGallery(Path.Combine(folder, "Hall." + Module1.GalleryFileExtension)));
                Assert.Equal(new[] { "Table", "Lamp" }, Module1.sceneObjects.Select(o => o.Name));
                Assert.Equal("1 0 0 0 0 1 0 0 0 0 1 0 2.5 0 0 1", Module1.FindSceneObject("Lamp").Values["transform"]);
            }
        }
        finally
        {
            Module1.TheGalleryPreferences()->WebGLUploadCheck = 0;
            *(int*)((byte*)Module1.TheGalleryPreferences() + 15360) = 0;
            Module1.currentLocationName = null;
            Module1.sceneObjects.Clear();
            Directory.Delete(Module1.LocationsFolder, true);
            Directory.Delete(folder, true);
            Directory.Delete(internet, true);
        }
    }
}
