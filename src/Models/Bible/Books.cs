/*
 * Reads a database's book table into Books objects, mapping its first three columns by position to
 * id, name and abbreviation.
 */
using System;
using System.Collections.Generic;
using SQLitePCL;

namespace LifeScriptures.Models.Bible
{
    public class Books
    {
        public int BookID { get; set; }

        public string BookName { get; set; }

        public string Abbreviation { get; set; }

        public List<Books> loadBooks(string table, string database)
        {
            List<Books> book = new List<Books>();

            using (SQLiteConnection conn = new SQLiteConnection(database, SQLiteOpen.READONLY))
            {
                // The name is wrapped in double quotes with inner quotes doubled, so it is read as
                // one identifier; because of SELECT *, the table's column order decides the
                // mapping.
                string query = "SELECT * FROM \"" + table.Replace("\"", "\"\"") + "\"";
                using (var queryStatement = conn.Prepare(query))
                {
                    while (queryStatement.Step() == SQLiteResult.ROW)
                    {
                        // An id that is not integer text makes int.Parse throw, and every row read
                        // so far is lost.
                        Books bookName = new Books()
                        {
                            BookID = int.Parse(queryStatement[0].ToString()),
                            BookName = queryStatement[1].ToString(),
                            Abbreviation = queryStatement[2].ToString()
                        };
                        book.Add(bookName);
                    }
                }
            }

            return book;
        }

    }
}
