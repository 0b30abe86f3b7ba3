/*
 * Loads a database's verse table into Translation objects, one per row, in the order SQLite steps
 * through them.
 */
using System;
using System.Collections.Generic;
using SQLitePCL;

namespace LifeScriptures.Models.Bible
{
    public class Translation
    {
        public int ID { get; set; }

        public int Book { get; set; }

        public int Chapter { get; set; }

        public int Verse { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Columns 0 to 4 are read by position as id, book, chapter, verse and text; the four
        /// numeric ones go through int.Parse, so any non-integer value throws and the list is lost.
        /// </summary>
        public List<Translation> loadBibleTranslation(string table, string database)
        {
            List<Translation> translations = new List<Translation>();

            // Opening read-only means the file must already exist; the using blocks dispose the
            // statement before the connection.
            using (SQLiteConnection conn = new SQLiteConnection(database, SQLiteOpen.READONLY))
            {
                string query = "SELECT * FROM \"" + table.Replace("\"", "\"\"") + "\"";
                using (var queryStatement = conn.Prepare(query))
                {
                    while (queryStatement.Step() == SQLiteResult.ROW)
                    {
                        Translation translation = new Translation()
                        {
                            ID = int.Parse(queryStatement[0].ToString()),
                            Book = int.Parse(queryStatement[1].ToString()),
                            Chapter = int.Parse(queryStatement[2].ToString()),
                            Verse = int.Parse(queryStatement[3].ToString()),
                            Text = queryStatement[4].ToString()
                        };
                        translations.Add(translation);
                    }
                }
            }

            return translations;
        }

    }
}
