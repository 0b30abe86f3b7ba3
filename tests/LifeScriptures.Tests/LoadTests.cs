/*
 * Checks the loading done by the shared Common and the model loaders against the databases that
 * the fixture lays out. It also checks that a failed reload leaves the reader's lists the same
 * length.
 */
using System;
using System.IO;
using System.Linq;
using LifeScriptures.Models;
using LifeScriptures.Models.Bible;
using LifeScriptures.Tools;
using LifeScriptures.ViewModels;
using Xunit;

namespace LifeScriptures.Tests
{
    /// <summary>
    /// Joins the collection that shares one DatabasesFixture, so the databases are in place before
    /// any test runs.
    /// </summary>
    [Collection("Databases")]
    public class LoadTests
    {
        [Fact]
        public void CommonLoadsEveryDatabaseForBothViewModels()
        {
            MainViewModel main = new MainViewModel();
            DisplayViewModel display = new DisplayViewModel();
            // Both view models reach the same Common instance.
            Assert.Same(main.CommonData, display.CommonData);

            BibleReader reader = main.CommonData.Reader;
            Assert.Equal(new[] { "ASV", "KJV" }, reader.BibleInfos.Select(i => i[0].Abbreviation).OrderBy(a => a));
            Assert.Equal(2, reader.Bibles.Count);
            Assert.Equal(2, reader.BibleBooks.Count);
            for (int i = 0; i < 2; i++)
            {
                // Only the ASV says "heavens" in Genesis 1:1.
                Assert.Equal(reader.BibleInfos[i][0].Abbreviation == "ASV", reader.Bibles[i][0].Text.Contains("heavens"));
                Assert.Equal("Genesis", reader.BibleBooks[i][0].BookName);
            }
            Assert.Equal(5, reader.CrossReference.Count);
            Assert.Equal(366, main.CommonData.DailyVerses.Count);
            Assert.Equal(366, main.CommonData.ReadingPlans.Count);
        }

        [Fact]
        public void LoadersReadByPositionQuoteTheTableAndRejectTextIds()
        {
            string database = Path.Combine(Path.GetTempPath(), "LifeScripturesRules.db");
            File.Delete(database);
            DatabasesFixture.Execute(database,
                "CREATE TABLE \"odd\"\"name\" (text, verse, chapter, book, id);" +
                "INSERT INTO \"odd\"\"name\" VALUES (43001001, 43, 1, 2, 'In the beginning');" +
                "CREATE TABLE Books (id, name, abbreviation);" +
                "INSERT INTO Books VALUES ('one', 'Genesis', 'Gen');");

            // The loader reads columns by position, not name: the first column becomes ID,
            // whatever it is called. Here "text" holds 43001001 and becomes ID, and the last
            // column gives Text. The table name with an embedded quote has to be quoted correctly
            // to be found.
            Translation verse = new Translation().loadBibleTranslation("odd\"name", database).Single();
            Assert.Equal(43001001, verse.ID);
            Assert.Equal(43, verse.Book);
            Assert.Equal(1, verse.Chapter);
            Assert.Equal(2, verse.Verse);
            Assert.Equal("In the beginning", verse.Text);

            // A book id stored as text, 'one', cannot be turned into a number, so loading throws
            // FormatException.
            Assert.Throws<FormatException>(() => new Books().loadBooks("Books", database));
            File.Delete(database);
        }

        [Fact]
        public void ReloadWithAFileLackingMetadataKeepsTheListsInStep()
        {
            BibleReader reader = Common.GetInstance().Reader;
            string broken = Path.Combine(DatabasesFixture.Folder, "Bibles", "Broken.db");
            File.Copy(Path.Combine(DatabasesFixture.Folder, "Bibles", "KJV.db"), broken);
            try
            {
                DatabasesFixture.Execute(broken, "DROP TABLE Metadata");
                // LoadDatabases fails on the copy lacking Metadata, yet the three lists must keep
                // equal counts.
                Assert.ThrowsAny<Exception>(() => reader.LoadDatabases());
                Assert.Equal(reader.Bibles.Count, reader.BibleBooks.Count);
                Assert.Equal(reader.Bibles.Count, reader.BibleInfos.Count);
            }
            finally
            {
                File.Delete(broken);
                // Reloads after the copy is removed so that later tests in the collection see the
                // full data again.
                reader.LoadDatabases();
            }
        }
    }
}
