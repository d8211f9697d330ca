/*
 * Keeps a local SQLite translation table in Sprachen.db and exposes one language of it as a
 * dictionary. Start checks for the file, then a coroutine downloads text whose INSERT statements,
 * when present, replace the local table through CreateDB and AddValues. Update watches the
 * language code on the "Spracheinstellungen" object and, once a database exists, restarts
 * ReadLocalDB_Language, which refills DBAktuell from Codierung to the text in that language's
 * column. The flags dbFileFound and dbVorhanden carry the download outcome to Update, and
 * AddLocalTranslation writes single entries into the same table.
 */
using Mono.Data.Sqlite;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.IO;

public class SimpleDB : MonoBehaviour
{
    /// <summary>
    /// Connection string for every SqliteConnection here; the File.Exists and File.Delete calls use
    /// the literal "Sprachen.db", so changing this alone leaves them on the old file.
    /// </summary>
    public string dbName = "URI=file:Sprachen.db";
    /// <summary>
    /// Endpoint whose response text is expected to hold SQL statements starting with "INSERT INTO
    /// Sprachen VALUES".
    /// </summary>
    public string URL_DownloadDB = "https://language-download.example/LNG/DownloadToLocal.php";

    public string InsertIntoTableString;

    /// <summary>
    /// Codierung to translated text for the language last loaded; it is cleared and rebuilt on
    /// every load, not merged.
    /// </summary>
    public Dictionary<string, string> DBAktuell = new Dictionary<string, string>();

    public string tempZwischenTeilOhneAnführungsstriche;

    /// <summary>
    /// Set only in Start from the file check; it decides whether the download deletes the file and
    /// whether Update may read without a download.
    /// </summary>
    public bool dbFileFound;
    /// <summary>
    /// Set true once CreateDB builds the table, set false when the download fails and no file
    /// exists.
    /// </summary>
    public bool dbVorhanden;

    public string SpracheEingestellt;
    /// <summary>
    /// Language a load was last started for; Update compares it with SpracheEingestellt so each
    /// change starts exactly one reload.
    /// </summary>
    public string Sprache_Buffer;

    public GameObject SprachObj;

    public string TestString;

    public bool dbReady;

    /// <summary>
    /// Each INSERT statement run during the download, in order; AddValuesLoop replays this list.
    /// </summary>
    public List<string> SQL_Querys;

    void Start()
    {
        // Checked before the download starts, so the coroutine knows whether a file exists to
        // delete or to fall back on.
        if (System.IO.File.Exists("Sprachen.db"))
        {
            Debug.Log("File Sprachen.db wurde gefunden");
            dbFileFound = true;
            // Reads the whole table for logging only; if the file holds no Sprachen table the
            // query throws and Start ends before the download below.
            DebugLocalSprachen();
        }
        else
        {
            Debug.Log("File Sprachen.db wurde NICHT gefunden");
            dbFileFound = false;
        }

        // The download runs whether or not a local file exists.
        StartCoroutine(DownloadDBToLocal());
    }
   
    public IEnumerator DownloadDBToLocal()
    {
        WWWForm form = new WWWForm();
        
        WWW www = new WWW(URL_DownloadDB);

        // Suspends the coroutine until the request has finished.
        yield return www;

        Debug.Log("SimpleDB DownloadDBToLocal: " + www.text);

        string Response = www.text;

        // Any response without this text, including an empty one, is handled as no connection to
        // the server.
        if (Response.Contains("INSERT INTO Sprachen VALUES"))
        {
            if (dbFileFound == true)
            {
                // Removing the file before CreateDB makes the server rows replace the local ones
                // instead of being added to them.
                System.IO.File.Delete("Sprachen.db");
                Debug.Log("Verbunden zum Server. Lösche lokale DB.");
            }
            else
            {
                Debug.Log("Verbunden zum Server. Kann lokale DB nicht löschen, da diese nicht existiert.");
            }

            CreateDB();

            yield return new WaitForEndOfFrame();

            if(Response.Contains("INSERT INTO Sprachen VALUES"))
            {
                string Buffer = www.text;

                Debug.Log("Insert Command: " + Buffer);

                InsertIntoTableString = Buffer;

                // Server double quotes become single quotes so values are SQL string literals,
                // e.g. "Hello" becomes 'Hello'.
                tempZwischenTeilOhneAnführungsstriche = Buffer.Replace('"', '\'');

                Debug.Log("Insert Command AnführungsStricheAßenDazu: " + tempZwischenTeilOhneAnführungsstriche);

                // Splits into single statements; for "x INSERT INTO Sprachen VALUES (...);INSERT
                // INTO Sprachen VALUES (...);" this gives three pieces, the last empty and skipped
                // below.
                string[] CodierungBuffer = tempZwischenTeilOhneAnführungsstriche.Split(';');

                for (int i = 0; i < CodierungBuffer.Length; i++)
                {
                    int InsertStart = CodierungBuffer[i].IndexOf("INSERT INTO Sprachen VALUES", System.StringComparison.Ordinal);
                    if (InsertStart >= 0)
                    {
                        // Drops any text before the marker in a piece and restores the semicolon
                        // the split removed, e.g. "abc INSERT INTO Sprachen VALUES ('1','A','b')"
                        // becomes "INSERT INTO Sprachen VALUES ('1','A','b');".
                        string Query = CodierungBuffer[i].Substring(InsertStart) + ";";
                        SQL_Querys.Add(Query);
                        AddValues(Query);
                    }
                }
            }
        }
        else if(dbFileFound == true)
        {
            // dbVorhanden is left as is; Update still reads the old file because dbFileFound is
            // true.
            Debug.Log("Keine Verbindung zum Server möglich. Behalte lokale DB.");
        }
        else
        {
            Debug.Log("Keine Verbindung zum Server möglich. Keine lokale DB vorhanden. Spiel startet ohne Sprachenoptionen!");
            // With both flags false Update never starts a language load.
            dbVorhanden = false;
        }
    }

    /// <summary>
    /// Builds the table if missing; the server statements insert without a column list, so their
    /// values must follow this order: Count, Codierung, then the 24 language columns.
    /// </summary>
    public void CreateDB()
    {
        using (var connection = new SqliteConnection(dbName))
        {
            connection.Open();
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "CREATE TABLE IF NOT EXISTS Sprachen (  `Count` varchar(11) NOT NULL,  `Codierung` varchar(6) DEFAULT NULL,  `DE` text DEFAULT NULL,  `EN` text DEFAULT NULL,  `RU` text DEFAULT NULL,  `ES` text DEFAULT NULL,  `PT` text DEFAULT NULL,  `FR` text DEFAULT NULL,  `IT` text DEFAULT NULL,  `PL` text DEFAULT NULL,  `ZH` text DEFAULT NULL,  `BG` text DEFAULT NULL,  `CS` text DEFAULT NULL,  `DA` text DEFAULT NULL,  `EL` text DEFAULT NULL,  `ET` text DEFAULT NULL,  `FI` text DEFAULT NULL,  `HU` text DEFAULT NULL,  `JA` text DEFAULT NULL,  `LT` text DEFAULT NULL,  `LV` text DEFAULT NULL,  `NL` text DEFAULT NULL,  `RO` text DEFAULT NULL,  `SK` text DEFAULT NULL,  `SL` text DEFAULT NULL,  `SV` text DEFAULT NULL) ; ";
                
                command.ExecuteNonQuery();
                // Opens the way for Update to load a language.
                dbVorhanden = true;
                Debug.Log("Lokale DB erstellt.");
            }
            connection.Close();
        }
    }

    /// <summary>
    /// Runs one statement on its own connection, opened and closed per call.
    /// </summary>
    public void AddValues(string StringQuery)
    {
        using (var connection = new SqliteConnection(dbName))
        {
            connection.Open();
            using (var command = connection.CreateCommand())
            {
                command.CommandText = StringQuery;
                Debug.Log("Befülle lokale DB mit Server-Einträgen...");
                command.ExecuteNonQueryAsync();

                Debug.Log("Lokale DB erfolgreich mit Server-Einträgen befüllt!");
            }
            connection.Close();
        }
    }

    /// <summary>
    /// Replays SQL_Querys with one connection per statement, spreading them over several frames
    /// instead of running all in one.
    /// </summary>
    public IEnumerator AddValuesLoop()
    {
        foreach (string Query in SQL_Querys)
        {
            using (var connection = new SqliteConnection(dbName))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = Query;
                    Debug.Log("Befülle lokale DB mit Server-Einträgen...");
                    command.ExecuteNonQueryAsync();

                    yield return null;
                    yield return new WaitForEndOfFrame();

                    Debug.Log("Lokale DB erfolgreich mit Server-Einträgen befüllt!");
                }
                yield return new WaitForEndOfFrame();
                connection.Close();
            }
        }

        yield return null;
    }

    /// <summary>
    /// Quotes a language code as an SQL identifier so it can be spliced in as a column name: EN
    /// becomes "EN", a"b becomes "a""b".
    /// </summary>
    private static string SpaltenName(string Sprache)
    {
        return "\"" + Sprache.Replace("\"", "\"\"") + "\"";
    }

    public void AddLocalTranslation(string CodierungX, string TranslationX, string ZielSpracheX)
    {
        using (var connection = new SqliteConnection(dbName))
        {
            connection.Open();
            using (var command = connection.CreateCommand())
            {
                string Spalte = SpaltenName(ZielSpracheX);
                // Codierung has no key in the table, so an existing row is updated first; only when
                // none matched is a new row added, numbered in `Count` (which may not be NULL).
                command.CommandText = "UPDATE Sprachen SET " + Spalte + " = @Translation WHERE Codierung = @Codierung;";
                command.Parameters.AddWithValue("@Codierung", CodierungX);
                command.Parameters.AddWithValue("@Translation", TranslationX);
                // ExecuteNonQuery returns the number of rows changed; 0 means no row has this
                // Codierung, while several matching rows are all updated.
                if (command.ExecuteNonQuery() == 0)
                {
                    // The same two parameters stay bound for the insert; Count is the row total
                    // plus one, so with 10 rows the new row gets 11.
                    command.CommandText = "INSERT INTO Sprachen (`Count`, Codierung, " + Spalte + ") VALUES ((SELECT COUNT(*) + 1 FROM Sprachen), @Codierung, @Translation);";
                    command.ExecuteNonQuery();
                }
            }
            connection.Close();
        }
    }

    void Update()
    {
        // Searched for by name each frame until found, since the settings object may appear later.
        if(SprachObj == null)
        {
            if(GameObject.Find("Spracheinstellungen")!= null)
            {
                SprachObj = GameObject.Find("Spracheinstellungen").gameObject;
            }
        }
        else
        {
            // Copies the code from the spracheinstellungen component only when it differs.
            if(SpracheEingestellt != SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel)
            {
                SpracheEingestellt = SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel;
            }

            // Only once a database exists: on the first start it comes with the download.
            if(Sprache_Buffer != SpracheEingestellt && (dbFileFound || dbVorhanden))
            {
                Sprache_Buffer = SpracheEingestellt;
                // String form is needed because StopCoroutine by name only stops coroutines
                // started by name; it ends a load still running so two loads don't fill DBAktuell
                // together.
                StopCoroutine("ReadLocalDB_Language");
                StartCoroutine("ReadLocalDB_Language", SpracheEingestellt);
            }
        }
    }

 
    public void ReadLocalDB_Test(string Codierung)
    {
        // An unknown Codierung leaves TestString unchanged.
        if(DBAktuell.ContainsKey(Codierung))
        {
            TestString = DBAktuell[Codierung];
            Debug.Log("ReadLocalDB_Test: " + DBAktuell[Codierung]);
        }
    }

    /// <summary>
    /// Clears DBAktuell, then adds one row per frame, so with 300 rows the dictionary is complete
    /// only after 300 frames and lookups before that see part of it.
    /// </summary>
    public IEnumerator ReadLocalDB_Language(string Sprache)
    {
        Debug.Log("ReadLocalDB_Language: Change Language: " + Sprache);

        if (DBAktuell.Count > 0)
        {
            DBAktuell.Clear();
        }

        using (IDbConnection dbConnection = new SqliteConnection(dbName))
        {
            dbConnection.Open();

            Debug.Log("ReadLocalDB_Language: Change Language DB Länge in db Datei: " + dbConnection.Database.Length);

            using (IDbCommand dbCmd = dbConnection.CreateCommand())
            {
                // Only rows with a value in the chosen language column are read.
                string sqlQuery = "SELECT * FROM Sprachen WHERE " + SpaltenName(Sprache) + " IS NOT NULL ;";

                dbCmd.CommandText = sqlQuery;

                using (IDataReader reader = dbCmd.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        Debug.Log("ReadLocalDBnew while");
                        Debug.Log("ReadLocalDBnew: " + reader.GetString(1));
                        // Empty strings are skipped as well, so only non-empty texts reach the
                        // dictionary.
                        if (reader.GetString(reader.GetOrdinal(Sprache)) != "")
                        {
                            // Column 1 is Codierung; two rows with the same Codierung make Add
                            // throw and end the load.
                            DBAktuell.Add(reader.GetString(1), reader.GetString(reader.GetOrdinal(Sprache)));
                            Debug.Log("ReadLocalDB_Language: Eintrag in Dictionary: Ordinal von Sprache " + Sprache + ": " + reader.GetOrdinal(Sprache).ToString());
                            Debug.Log("ReadLocalDB_Language: Eintrag in Dictionary: Key: " + reader.GetString(1) + " Value: " + reader.GetString(reader.GetOrdinal(Sprache)));

                        }
                        else
                        {
                            Debug.Log("ReadLocalDB_Language: Eintrag in Dictionary nicht vorgenommen, da Value leer: Sprache: " + Sprache + ": " + reader.GetOrdinal(Sprache).ToString());
                        }
                       
                        yield return null;
                    }

                    dbConnection.Close();
                    reader.Close();
                }
            }
        }

       
        Debug.Log("ReadLocalDB_Language: Change Language DB Länge: " + DBAktuell.Count.ToString());
        yield return null;
    }

    /// <summary>
    /// Same selection as ReadLocalDB_Language but in one pass without yielding frames, checking
    /// NULL in code instead of SQL, and setting dbReady when done.
    /// </summary>
    public async void AsyncReadLocalDB_Language(string Sprache)
    {
        Debug.Log("ReadLocalDB_Language: Change Language: " + Sprache);

        if (DBAktuell.Count > 0)
        {
            DBAktuell.Clear();
        }

        using (SqliteConnection conn = new SqliteConnection(dbName))
        {

            using (SqliteCommand cmd = new SqliteCommand())
            {
                string sqlQuery = "SELECT * FROM Sprachen;";
                cmd.Connection = conn;
                cmd.CommandText = sqlQuery;
                conn.Open();
                var reader = await cmd.ExecuteReaderAsync();

                while (reader.Read())
                {
                    Debug.Log("ReadLocalDBnew: " + reader.GetString(1));
                    // IsDBNull is tested first because this query reads all rows, including those
                    // with NULL in the language column.
                    if (!reader.IsDBNull(reader.GetOrdinal(Sprache)) && reader.GetString(reader.GetOrdinal(Sprache)) != "")
                    {
                        DBAktuell.Add(reader.GetString(1), reader.GetString(reader.GetOrdinal(Sprache)));
                        Debug.Log("ReadLocalDB_Language: Eintrag in Dictionary: Ordinal von Sprache " + Sprache + ": " + reader.GetOrdinal(Sprache).ToString());
                        Debug.Log("ReadLocalDB_Language: Eintrag in Dictionary: Key: " + reader.GetString(1) + " Value: " + reader.GetString(reader.GetOrdinal(Sprache)));

                    }
                    else
                    {
                        Debug.Log("ReadLocalDB_Language: Eintrag in Dictionary nicht vorgenommen, da Value leer: Sprache: " + Sprache + ": " + reader.GetOrdinal(Sprache).ToString());
                    }
                }
                conn.Close();
            }
        }
        dbReady = true;
        Debug.Log("ReadLocalDB_Language: Change Language DB Länge: " + DBAktuell.Count.ToString());
    }

    /// <summary>
    /// Lists the Codierung of every row in the log; it changes no state.
    /// </summary>
    public void DebugLocalSprachen()
    {
        using (var connection = new SqliteConnection(dbName))
        {
            connection.Open();
            using (var command = connection.CreateCommand())
            {
               
                command.CommandText = "SELECT * FROM Sprachen;";

                using (IDataReader reader = command.ExecuteReader())
                {

                    while (reader.Read())
                    {
                        Debug.Log("SimpleDB: DebugLocalSprachen: Counter");
                        Debug.Log("SimpleDB: DebugLocalSprachen: Test Codierung: " + reader["Codierung"]);
                    }

                    reader.Close();
                }
            }
            connection.Close();
        }
    }
}
