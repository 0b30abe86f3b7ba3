/*
 * Reads a table of daily entries, each pairing an id with a verse id, into DailyVerse objects by
 * column position.
 */
using System;
using System.Collections.Generic;
using SQLitePCL;

namespace LifeScriptures.Models.BibleTools
{
    public class DailyVerse
    {
        public int Id { get; set; }
        public int VerseId { get; set; }

        /// <summary>
        /// Both columns go through int.Parse, so a non-integer value throws; rows come back in the
        /// order SQLite returns them, and an empty table gives an empty list.
        /// </summary>
        public List<DailyVerse> loadDailyVerses(string table, string database)
        {
            List<DailyVerse> dVerses = new List<DailyVerse>();

            using (SQLiteConnection conn = new SQLiteConnection(database, SQLiteOpen.READONLY))
            {
                string query = "SELECT * FROM \"" + table.Replace("\"", "\"\"") + "\"";
                using (var queryStatement = conn.Prepare(query))
                {
                    while (queryStatement.Step() == SQLiteResult.ROW)
                    {
                        DailyVerse dvs = new DailyVerse()
                        {
                            Id = int.Parse(queryStatement[0].ToString()),
                            VerseId = int.Parse(queryStatement[1].ToString())
                        };
                        dVerses.Add(dvs);
                    }
                }
            }

            return dVerses;
        }
    }
}
