/*
 * Reads a reading-plan table, one row per entry, into ReadingPlan objects holding an id and three
 * scripture strings taken from columns 1 to 3.
 */
using System;
using System.Collections.Generic;
using SQLitePCL;

namespace LifeScriptures.Models.BibleTools
{
    public class ReadingPlan
    {
        public int Id { get; set; }
        public string OtScripture { get; set; }
        public string NtScripture { get; set; }
        public string PoeticScripture { get; set; }

        /// <summary>
        /// Only the id is parsed as an integer and can throw; the three scripture columns are kept
        /// as text without any check.
        /// </summary>
        public List<ReadingPlan> loadReadingPlan(string table, string database)
        {
            List<ReadingPlan> rPlan = new List<ReadingPlan>();

            using (SQLiteConnection conn = new SQLiteConnection(database, SQLiteOpen.READONLY))
            {
                // Doubling inner double quotes keeps the table name one quoted identifier.
                string query = "SELECT * FROM \"" + table.Replace("\"", "\"\"") + "\"";
                using (var queryStatement = conn.Prepare(query))
                {
                    while (queryStatement.Step() == SQLiteResult.ROW)
                    {
                        ReadingPlan readingPlan = new ReadingPlan()
                        {
                            Id = int.Parse(queryStatement[0].ToString()),
                            OtScripture = queryStatement[1].ToString(),
                            NtScripture = queryStatement[2].ToString(),
                            PoeticScripture = queryStatement[3].ToString()
                        };
                        rPlan.Add(readingPlan);
                    }
                }
            }

            return rPlan;
        }
    }
}
