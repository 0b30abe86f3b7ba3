/*
 * Reads cross-reference rows from a SQLite table; each row links a verse id to a range of verses,
 * from a start id to an end id, with a relevance weight.
 */
using System;
using System.Collections.Generic;
using SQLitePCL;

namespace LifeScriptures.Models.BibleTools
{
    public class CrossReference
    {
        public int VerseId { get; set; }
        public int Relevance { get; set; }
        public int StartVerse { get; set; }
        public int EndVerse { get; set; }


        /// <summary>
        /// The four columns are read by position and parsed as integers; a non-integer value throws
        /// and discards the rows already read, while an empty table gives an empty list.
        /// </summary>
        public List<CrossReference> loadCrossReferences(string table, string database)
        {
            List<CrossReference> xrefs = new List<CrossReference>();

            using (SQLiteConnection conn = new SQLiteConnection(database, SQLiteOpen.READONLY))
            {
                // Inner double quotes are doubled so the name stays one quoted identifier.
                string query = "SELECT * FROM \"" + table.Replace("\"", "\"\"") + "\"";
                using (var queryStatement = conn.Prepare(query))
                {
                    while (queryStatement.Step() == SQLiteResult.ROW)
                    {
                        CrossReference xref = new CrossReference()
                        {
                            VerseId = int.Parse(queryStatement[0].ToString()),
                            Relevance = int.Parse(queryStatement[1].ToString()),
                            StartVerse = int.Parse(queryStatement[2].ToString()),
                            EndVerse = int.Parse(queryStatement[3].ToString())
                        };
                        xrefs.Add(xref);
                    }
                }
            }

            return xrefs;
        }
    }
}
