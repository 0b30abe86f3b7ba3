using System;
using System.IO;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace LifeScriptures.Tests
{
    /// <summary>
    /// Lays the shipped databases beside the test host's executable, where the program looks for
    /// them, and removes them after the run.
    /// </summary>
    public class DatabasesFixture : IDisposable
    {
        public static readonly string Folder = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Databases");

        private bool laid;

        public DatabasesFixture()
        {
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Databases");
            if (!Directory.Exists(Folder))
            {
                foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                {
                    string target = Folder + file.Substring(source.Length);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target);
                }
                laid = true;
            }
        }

        /// <summary>
        /// Runs SQL on a database file, making the file where it is missing.
        /// </summary>
        public static void Execute(string database, string sql)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + database))
            {
                conn.Open();
                using (SqliteCommand command = new SqliteCommand(sql, conn))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        public void Dispose()
        {
            if (laid)
            {
                Directory.Delete(Folder, true);
            }
        }
    }

    [CollectionDefinition("Databases")]
    public class DatabasesCollection : ICollectionFixture<DatabasesFixture>
    {
    }
}
