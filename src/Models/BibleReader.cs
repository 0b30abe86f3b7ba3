/*
 * Loads every file in the Bibles folder beside the executable as one translation, then loads the
 * cross references from a separate tool database; both happen on construction. The three public
 * lists of lists are parallel: index i of Bibles, BibleBooks and BibleInfos comes from the same
 * file, so a translation number picks the matching entry in each. Any load failure leaves the
 * constructor by exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SQLitePCL;
using LifeScriptures.Models.Bible;
using LifeScriptures.Models.BibleTools;
using LifeScriptures.Tools;

namespace LifeScriptures.Models
{
    public class BibleReader
    {
        private List<List<Translation>> bibles;
        private List<List<BibleInfo>> bibleInfos;
        private List<List<Books>> bibleBooks;

        private List<CrossReference> crossReference;

        public List<List<Translation>> Bibles
        {
            get { return bibles; }
            set { bibles = value; }
        }

        public List<List<BibleInfo>> BibleInfos
        {
            get { return bibleInfos; }
            set { bibleInfos = value; }
        }

        public List<List<Books>> BibleBooks
        {
            get { return bibleBooks; }
            set { bibleBooks = value; }
        }

        public List<CrossReference> CrossReference
        {
            get { return crossReference; }
            set { crossReference = value; }
        }

        public BibleReader()
        {
            // LoadDatabases runs first and loadXref second; each throws out of the constructor on
            // failure, so a bad Bible file stops the cross references from being loaded.
            LoadDatabases();
            loadXref();
        }

        public void LoadDatabases()
        {
            // Fresh lists replace any earlier ones, so calling this again reloads rather than
            // appends.
            Bibles = new List<List<Translation>>();
            BibleBooks = new List<List<Books>>();
            BibleInfos = new List<List<BibleInfo>>();

            string appPath = Path.GetDirectoryName(Application.ExecutablePath);
            string databasePath = appPath + @"\Databases\Bibles";
            // Every file in the folder is opened as a database, with no filter on extension;
            // translation numbers follow the order GetFiles returns them in.
            string[] files = Directory.GetFiles(databasePath);

            foreach (string database in files)
            {
                try
                {
                    //Load Bible
                    List<Translation> translation = new Translation().loadBibleTranslation("Bible", database);
                    List<Books> booksNames = new Books().loadBooks("Books", database);
                    List<BibleInfo> bibleInfo = new BibleInfo().loadBibleInfo("Metadata", database);

                    Bibles.Add(translation);
                    BibleBooks.Add(booksNames);
                    BibleInfos.Add(bibleInfo);
                }
                catch(Exception)
                {
                    // Rethrows with the original stack trace; all three tables are read before any
                    // is added, so a failing file leaves the lists in step.
                    throw;
                }
            }
        }


        
        private void loadXref()
        {
            string appPath = Path.GetDirectoryName(Application.ExecutablePath);
            string databasePath = appPath + @"\Databases\BibleToolBox\BibleTools.db";

            // The empty list is replaced by the loaded one; if loading throws, the exception
            // leaves the method anyway.
            CrossReference = new List<CrossReference>();

            try
            {
                //Load CrossReference
                CrossReference = new CrossReference().loadCrossReferences("CrossReference", databasePath);
            }
            catch(Exception)
            {
                throw;
            }
        }
    }
}
