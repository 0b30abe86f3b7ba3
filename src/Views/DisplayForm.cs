/*
 * Builds a window holding one label that fills it and is bound to the shared display text, so
 * every new value set on Common shows up here. The form's name is the key that
 * Application.OpenForms lookups use to find it.
 */
using System.Drawing;
using System.Windows.Forms;
using LifeScriptures.ViewModels;

namespace LifeScriptures.Views
{
    /// <summary>
    /// Shows the verse on display in the shared Common in large text.
    /// </summary>
    public class DisplayForm : Form
    {
        private DisplayViewModel viewModel = new DisplayViewModel();

        public DisplayForm()
        {
            Name = "DisplayForm";
            Text = "Display";
            Size = new Size(800, 450);

            Label verseLabel = new Label();
            verseLabel.Name = "verseLabel";
            verseLabel.Dock = DockStyle.Fill;
            verseLabel.Font = new Font(FontFamily.GenericSansSerif, 28);
            verseLabel.TextAlign = ContentAlignment.MiddleCenter;
            // The binding follows the DisplayTextChanged event, which Common raises on every set.
            verseLabel.DataBindings.Add("Text", viewModel.CommonData, "DisplayText");
            Controls.Add(verseLabel);
        }
    }
}
