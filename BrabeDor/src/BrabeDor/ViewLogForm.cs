/*
 * Shows a fixed dialog whose title and read-only text box hold the given strings, with one
 * localized OK button that only closes it.
 */
using System;
using System.Windows.Forms;

namespace BrabeDor
{
	public partial class ViewLogForm : DevComponents.DotNetBar.Office2007Form
    {
        public ViewLogForm(string title, string description, bool centreScreen)
        {
            try
            {
                // Registered first so Get returns this form; disposing clears it.
                m_pInstance = this;
                InitializeComponent();

                DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);

                if (centreScreen)
                    StartPosition = FormStartPosition.CenterScreen;

                m_OKButton.Text = Module1.GetLocalizedText("IAB-7");

                this.Text = title;
                m_ToolTip.SetToolTip(m_OKButton, Module1.GetLocalizedText("IAB-10"));

                m_Properties.Text = description;
            }
            catch (Exception ex)
            {
                // Any failure is reported, then the form is disposed, which also resets the
                // instance Get returns.
                Module1.FatalError("ViewLigForm", ex);
                Dispose();
            }
        }

        private void m_OKButton_Click(object sender, EventArgs e)
        {
            Close();
        }


    }
}
