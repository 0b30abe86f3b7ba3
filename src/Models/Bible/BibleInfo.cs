/*
 * Reads a database's metadata table into BibleInfo objects, one per row, taking id, language,
 * version and abbreviation from the first four columns by position.
 */
using System;
using System.Collections.Generic;
using SQLitePCL;

namespace LifeScriptures.Models.Bible
{
    public class BibleInfo
    {
        public int BibleId { get; set; }

        public string Language { get; set; }

        public string Version { get; set; }

        public string Abbreviation { get; set; }

        /// <summary>
        /// An empty table gives an empty list; an id column whose text is not an integer makes
        /// int.Parse throw, and nothing is returned.
        /// </summary>
        public List<BibleInfo> loadBibleInfo(string table, string database)
        {
            List<BibleInfo> info = new List<BibleInfo>();

            using (SQLiteConnection conn = new SQLiteConnection(database, SQLiteOpen.READONLY))
            {
                // Doubling any inner double quotes keeps the table name a single quoted
                // identifier, so it cannot end early.
                string query = "SELECT * FROM \"" + table.Replace("\"", "\"\"") + "\"";
                using (var queryStatement = conn.Prepare(query))
                {
                    while (queryStatement.Step() == SQLiteResult.ROW)
                    {
                        BibleInfo bibleInfo = new BibleInfo()
                        {
                            BibleId = int.Parse(queryStatement[0].ToString()),
                            Language = queryStatement[1].ToString(),
                            Version = queryStatement[2].ToString(),
                            Abbreviation = queryStatement[3].ToString()
                        };
                        info.Add(bibleInfo);
                    }
                }
            }

            return info;
        }

    }
}
