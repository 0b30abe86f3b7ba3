/*
 * Drives MainForm through its named controls, using the shared databases. It checks the chapter,
 * verse and cross-reference chain, the display window's reuse and text, and the day's verse and
 * reading. Each selection is set in code, which fires the same handlers a user's click would.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LifeScriptures.Tools;
using LifeScriptures.Views;
using Xunit;

namespace LifeScriptures.Tests
{
    [Collection("Databases")]
    public class MainFormTests
    {
        /// <summary>
        /// Searches nested controls as well, and Single makes the test fail unless exactly one
        /// control has that name.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void Choose(ComboBox box, string item)
        {
            // An item that is not listed gives IndexOf -1, which clears the selection and fails
            // the later checks.
            box.SelectedIndex = box.Items.IndexOf(item);
        }

        [Fact]
        public void ReadsAChapterAndAVersesCrossReferences()
        {
            using (MainForm form = new MainForm())
            {
                ComboBox translations = Find<ComboBox>(form, "translationBox");
                ComboBox books = Find<ComboBox>(form, "bookBox");
                ComboBox chapters = Find<ComboBox>(form, "chapterBox");
                ListBox verses = Find<ListBox>(form, "verseList");
                ListBox crossReferences = Find<ListBox>(form, "crossReferenceList");
                // The constructor already selected the first translation.
                Assert.Equal(0, translations.SelectedIndex);

                // Choosing a translation refills the books and selects Genesis chapter 1. Choosing
                // Genesis again still refills the chapters.
                Choose(translations, "King James Version (KJV)");
                Choose(books, "Genesis");
                // Chapter items are boxed ints, so the expected values are compared as objects.
                Assert.Equal(new object[] { 1, 2 }, chapters.Items.Cast<object>());
                // Index 1 is chapter 2. Its first verse shows as number, two spaces, text.
                chapters.SelectedIndex = 1;
                Assert.Equal(3, verses.Items.Count);
                Assert.Equal("1  Thus the heavens and the earth were finished, and all the host of them.", verses.Items[0]);

                Choose(translations, "American Standard Version (ASV)");
                Choose(books, "John");
                // Changing translation and book resets the chapter to 1, so index 2 is John 1:3.
                verses.SelectedIndex = 2;
                Assert.Equal(2, crossReferences.Items.Count);
                // One cross-reference item can span several verses, from Genesis 2:1 through
                // Genesis 2:3.
                Assert.StartsWith("Genesis 2:1 And the heavens", (string)crossReferences.Items[0]);
                Assert.Contains(" Genesis 2:3 And God blessed", (string)crossReferences.Items[0]);
                Assert.Equal("Genesis 1:1 In the beginning God created the heavens and the earth.", crossReferences.Items[1]);
            }
        }

        [Fact]
        public void DisplayPutsTheChosenVerseOnOneDisplayWindow()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                Button display = Find<Button>(form, "displayButton");
                ListBox verses = Find<ListBox>(form, "verseList");
                Choose(Find<ComboBox>(form, "translationBox"), "King James Version (KJV)");
                string before = Common.GetInstance().DisplayText;
                // No verse is selected yet, so the click changes nothing and opens no window.
                display.PerformClick();
                Assert.Equal(before, Common.GetInstance().DisplayText);
                Assert.Null(Application.OpenForms["DisplayForm"]);

                verses.SelectedIndex = 0;
                display.PerformClick();
                Form shown = Application.OpenForms["DisplayForm"];
                // The label shows the reference, a newline, then the verse text in the KJV
                // wording.
                Assert.Equal("Genesis 1:1" + Environment.NewLine + "In the beginning God created the heaven and the earth.", Find<Label>(shown, "verseLabel").Text);

                verses.SelectedIndex = 2;
                display.PerformClick();
                // A second click reuses the same open window and updates its label through the
                // binding.
                Assert.Same(shown, Application.OpenForms["DisplayForm"]);
                Assert.StartsWith("Genesis 1:3" + Environment.NewLine, Find<Label>(shown, "verseLabel").Text);
                // Closed here so that no display window stays open after this test.
                shown.Close();
            }
        }

        [Fact]
        public void ShowsTheDaysVerseInTheChosenTranslationAndTheDaysReading()
        {
            using (MainForm form = new MainForm())
            {
                ComboBox translations = Find<ComboBox>(form, "translationBox");
                Choose(translations, "King James Version (KJV)");
                // A fixed date keeps the daily verse and reading independent of the day the tests
                // run.
                form.ShowDay(new DateTime(2026, 1, 10));
                Assert.Equal("Daily verse: John 1:1 In the beginning was the Word, and the Word was with God, and the Word was God.", Find<Label>(form, "dailyVerseLabel").Text);
                Assert.Equal("Reading: Genesis 10; Matthew 10; Psalms 10", Find<Label>(form, "readingLabel").Text);

                // The stored day carries over: changing translation afterwards shows that day's
                // verse in the new translation.
                form.ShowDay(new DateTime(2026, 1, 1));
                Choose(translations, "American Standard Version (ASV)");
                Assert.Equal("Daily verse: Genesis 1:1 In the beginning God created the heavens and the earth.", Find<Label>(form, "dailyVerseLabel").Text);
            }
        }
    }
}
