using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LifeScriptures.Models;
using LifeScriptures.Models.BibleTools;

namespace LifeScriptures.Tools
{
    /// <summary>
    /// The single set of loaded data that every view model shares, with the verse on display.
    /// </summary>
    public class Common
    {
        private static Common instance;

        private string displayText = "";

        public BibleReader Reader { get; private set; }

        public List<DailyVerse> DailyVerses { get; private set; }

        public List<ReadingPlan> ReadingPlans { get; private set; }

        /// <summary>
        /// The verse and reference that the display window shows.
        /// </summary>
        public string DisplayText
        {
            get { return displayText; }
            set
            {
                displayText = value;
                if (DisplayTextChanged != null)
                {
                    DisplayTextChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler DisplayTextChanged;

        private Common()
        {
            Reader = new BibleReader();

            string appPath = Path.GetDirectoryName(Application.ExecutablePath);
            string databasePath = appPath + @"\Databases\BibleToolBox\BibleTools.db";
            DailyVerses = new DailyVerse().loadDailyVerses("DailyVerse", databasePath);
            ReadingPlans = new ReadingPlan().loadReadingPlan("ReadingPlan", databasePath);
        }

        /// <summary>
        /// Makes the instance on the first call and returns that same one after.
        /// </summary>
        public static Common GetInstance()
        {
            if (instance == null)
            {
                instance = new Common();
            }
            return instance;
        }
    }
}
