using System;
using System.Collections.Generic;
using System.Linq;
using LifeScriptures.Models.Bible;
using LifeScriptures.Models.BibleTools;
using LifeScriptures.Tools;

namespace LifeScriptures.ViewModels
{
    public class MainViewModel
    {
        private string licenceStat;

        public Common CommonData { get; private set; }

        /// <summary>
        /// Uses the same Common instance as DisplayViewModel.
        /// </summary>
        public MainViewModel()
        {
            CommonData = Common.GetInstance();
        }

        public string LicenceStat
        {
            get { return licenceStat; }
            set
            {
                licenceStat = value;
                if (LicenceStatChanged != null)
                {
                    LicenceStatChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler LicenceStatChanged;

        /// <summary>
        /// Version and abbreviation from the translation's Metadata row.
        /// </summary>
        public string TranslationName(int translation)
        {
            BibleInfo info = CommonData.Reader.BibleInfos[translation][0];
            return info.Version + " (" + info.Abbreviation + ")";
        }

        /// <summary>
        /// The highest chapter of the book in the translation.
        /// </summary>
        public int ChapterCount(int translation, int book)
        {
            int chapters = 0;
            foreach (Translation verse in CommonData.Reader.Bibles[translation])
            {
                if (verse.Book == book && verse.Chapter > chapters)
                {
                    chapters = verse.Chapter;
                }
            }
            return chapters;
        }

        /// <summary>
        /// The chapter's verses of the translation, in row order.
        /// </summary>
        public List<Translation> ChapterVerses(int translation, int book, int chapter)
        {
            return CommonData.Reader.Bibles[translation].FindAll(v => v.Book == book && v.Chapter == chapter);
        }

        /// <summary>
        /// Book name, chapter and verse, as "John 1:1".
        /// </summary>
        public string Reference(int translation, Translation verse)
        {
            Books book = CommonData.Reader.BibleBooks[translation].Find(b => b.BookID == verse.Book);
            return book.BookName + " " + verse.Chapter + ":" + verse.Verse;
        }

        /// <summary>
        /// Each cross reference of the verse, most relevant first, as the verses from its start
        /// to its end id with their references.
        /// </summary>
        public List<string> CrossReferences(int translation, int verseId)
        {
            List<string> lines = new List<string>();
            foreach (CrossReference xref in CommonData.Reader.CrossReference.Where(x => x.VerseId == verseId).OrderByDescending(x => x.Relevance))
            {
                List<string> verses = new List<string>();
                foreach (Translation verse in CommonData.Reader.Bibles[translation].FindAll(v => v.ID >= xref.StartVerse && v.ID <= xref.EndVerse))
                {
                    verses.Add(Reference(translation, verse) + " " + verse.Text);
                }
                lines.Add(string.Join(" ", verses));
            }
            return lines;
        }

        /// <summary>
        /// The verse of the day's DailyVerse entry with its reference; empty where there is none.
        /// </summary>
        public string DailyVerseText(int translation, DateTime day)
        {
            DailyVerse daily = CommonData.DailyVerses.Find(d => d.Id == day.DayOfYear);
            Translation verse = daily == null ? null : CommonData.Reader.Bibles[translation].Find(v => v.ID == daily.VerseId);
            return verse == null ? "" : Reference(translation, verse) + " " + verse.Text;
        }

        /// <summary>
        /// The ReadingPlan entry of the day of the year, or null.
        /// </summary>
        public ReadingPlan DayReading(DateTime day)
        {
            return CommonData.ReadingPlans.Find(r => r.Id == day.DayOfYear);
        }

        /// <summary>
        /// Puts the verse and its reference on the display window; no verse changes nothing.
        /// </summary>
        public void Display(int translation, Translation verse)
        {
            if (verse != null)
            {
                CommonData.DisplayText = Reference(translation, verse) + Environment.NewLine + verse.Text;
            }
        }
    }
}
