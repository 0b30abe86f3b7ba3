/*
 * Builds the reading window and chains its selectors. Picking a translation fills the books, which
 * selects the first book and fills its chapters, which selects chapter 1 and fills the verse list.
 * Picking a verse fills its cross references. Each step reads the shared data through the view
 * model by the translation's list index. Changing translation also refreshes the day's verse and
 * reading for the stored day. The Display button sends the chosen verse to one display window,
 * which is kept and reused.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LifeScriptures.Models.Bible;
using LifeScriptures.Models.BibleTools;
using LifeScriptures.ViewModels;

namespace LifeScriptures.Views
{
    /// <summary>
    /// Reads a chapter of a chosen translation, with a verse's cross references, the day's verse
    /// and reading, and puts a verse on the display window.
    /// </summary>
    public class MainForm : Form
    {
        private MainViewModel viewModel = new MainViewModel();
        private ComboBox translationBox = new ComboBox();
        private ComboBox bookBox = new ComboBox();
        private ComboBox chapterBox = new ComboBox();
        private ListBox verseList = new ListBox();
        private ListBox crossReferenceList = new ListBox();
        private Label dailyVerseLabel = new Label();
        private Label readingLabel = new Label();
        private Label statusLabel = new Label();
        private DisplayForm displayForm;
        /// <summary>
        /// Holds the verses in the same order as verseList's items, so a list index maps straight
        /// to a verse.
        /// </summary>
        private List<Translation> verses = new List<Translation>();
        /// <summary>
        /// Kept so that a change of translation can show the same day again in the new translation.
        /// </summary>
        private DateTime day;

        public MainForm()
        {
            Text = "LifeScriptures";
            Size = new Size(900, 600);

            FlowLayoutPanel choices = new FlowLayoutPanel();
            choices.Dock = DockStyle.Top;
            choices.Height = 32;
            translationBox.Name = "translationBox";
            translationBox.Width = 260;
            bookBox.Name = "bookBox";
            bookBox.Width = 160;
            chapterBox.Name = "chapterBox";
            chapterBox.Width = 60;
            Button displayButton = new Button();
            displayButton.Name = "displayButton";
            displayButton.Text = "Display";
            displayButton.Click += (sender, e) => DisplayVerse();
            foreach (ComboBox box in new ComboBox[] { translationBox, bookBox, chapterBox })
            {
                box.DropDownStyle = ComboBoxStyle.DropDownList;
                choices.Controls.Add(box);
            }
            choices.Controls.Add(displayButton);

            verseList.Name = "verseList";
            verseList.Dock = DockStyle.Fill;
            verseList.HorizontalScrollbar = true;
            crossReferenceList.Name = "crossReferenceList";
            crossReferenceList.Dock = DockStyle.Bottom;
            crossReferenceList.Height = 140;
            crossReferenceList.HorizontalScrollbar = true;
            dailyVerseLabel.Name = "dailyVerseLabel";
            readingLabel.Name = "readingLabel";
            statusLabel.Name = "statusLabel";
            statusLabel.BorderStyle = BorderStyle.Fixed3D;
            // The status line follows the view model's LicenceStat property.
            statusLabel.DataBindings.Add("Text", viewModel, "LicenceStat");
            foreach (Label label in new Label[] { dailyVerseLabel, readingLabel, statusLabel })
            {
                label.Dock = DockStyle.Bottom;
                label.AutoEllipsis = true;
            }

            // verseList comes first so that its Fill dock takes whatever space the top and bottom
            // docked controls leave.
            Controls.AddRange(new Control[] { verseList, crossReferenceList, dailyVerseLabel, readingLabel, statusLabel, choices });

            // These handlers form the chain: each fill sets the next box's selection, which fires
            // the next fill.
            translationBox.SelectedIndexChanged += (sender, e) => FillBooks();
            bookBox.SelectedIndexChanged += (sender, e) => FillChapters();
            chapterBox.SelectedIndexChanged += (sender, e) => FillVerses();
            verseList.SelectedIndexChanged += (sender, e) => FillCrossReferences();
            // Translations are listed by index, so an item's position matches its index into
            // BibleBooks and the view model's lookups.
            for (int i = 0; i < viewModel.CommonData.Reader.BibleInfos.Count; i++)
            {
                translationBox.Items.Add(viewModel.TranslationName(i));
            }
            // Must be set before the next line, because that line's chain ends in FillBooks
            // calling ShowDay(day).
            day = DateTime.Today;
            // Setting index 0 runs the whole chain and needs at least one loaded translation.
            translationBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows the daily verse and reading of the day in the chosen translation.
        /// </summary>
        public void ShowDay(DateTime day)
        {
            this.day = day;
            dailyVerseLabel.Text = "Daily verse: " + viewModel.DailyVerseText(translationBox.SelectedIndex, day);
            ReadingPlan reading = viewModel.DayReading(day);
            // A day with no plan entry clears the label. Otherwise the three parts are joined, for
            // example "Reading: Genesis 10; Matthew 10; Psalms 10".
            readingLabel.Text = reading == null ? "" : "Reading: " + reading.OtScripture + "; " + reading.NtScripture + "; " + reading.PoeticScripture;
        }

        private Translation SelectedVerse()
        {
            // Returns null when no verse is selected, including after the list is cleared.
            return verseList.SelectedIndex < 0 ? null : verses[verseList.SelectedIndex];
        }

        private void FillBooks()
        {
            bookBox.Items.Clear();
            // The chosen translation's book list gives both the names shown and, by the same
            // position, the BookID used later.
            foreach (Books book in viewModel.CommonData.Reader.BibleBooks[translationBox.SelectedIndex])
            {
                bookBox.Items.Add(book.BookName);
            }
            // Selecting the first book fires FillChapters; an empty book list leaves no selection.
            bookBox.SelectedIndex = bookBox.Items.Count > 0 ? 0 : -1;
            ShowDay(day);
        }

        private void FillChapters()
        {
            chapterBox.Items.Clear();
            if (bookBox.SelectedIndex < 0)
            {
                return;
            }
            // The lookup uses the book's BookID, not its position in the box.
            int book = viewModel.CommonData.Reader.BibleBooks[translationBox.SelectedIndex][bookBox.SelectedIndex].BookID;
            int chapters = viewModel.ChapterCount(translationBox.SelectedIndex, book);
            // Items are plain ints starting at 1, so a box index plus 1 is the chapter number.
            for (int chapter = 1; chapter <= chapters; chapter++)
            {
                chapterBox.Items.Add(chapter);
            }
            chapterBox.SelectedIndex = chapterBox.Items.Count > 0 ? 0 : -1;
        }

        private void FillVerses()
        {
            // Reset before the early return so that SelectedVerse never indexes a list left over
            // from another chapter.
            verses = new List<Translation>();
            verseList.Items.Clear();
            if (chapterBox.SelectedIndex < 0)
            {
                return;
            }
            int book = viewModel.CommonData.Reader.BibleBooks[translationBox.SelectedIndex][bookBox.SelectedIndex].BookID;
            // Chapter index 1 in the box is chapter 2.
            verses = viewModel.ChapterVerses(translationBox.SelectedIndex, book, chapterBox.SelectedIndex + 1);
            foreach (Translation verse in verses)
            {
                verseList.Items.Add(verse.Verse + "  " + verse.Text);
            }
        }

        private void FillCrossReferences()
        {
            crossReferenceList.Items.Clear();
            if (SelectedVerse() != null)
            {
                // Cross references are looked up by the verse's ID in the chosen translation.
                crossReferenceList.Items.AddRange(viewModel.CrossReferences(translationBox.SelectedIndex, SelectedVerse().ID).ToArray());
            }
        }

        /// <summary>
        /// Puts the chosen verse on the display window, opened on first use and reused after.
        /// </summary>
        private void DisplayVerse()
        {
            // With no verse chosen, neither the display text nor any window changes.
            if (SelectedVerse() == null)
            {
                return;
            }
            // Sets the shared display text that DisplayForm's label is bound to, as the reference,
            // a newline, then the verse text.
            viewModel.Display(translationBox.SelectedIndex, SelectedVerse());
            // A closed form is disposed, so a new one is made. Otherwise the open one is reused.
            if (displayForm == null || displayForm.IsDisposed)
            {
                displayForm = new DisplayForm();
            }
            displayForm.Show();
        }
    }
}
