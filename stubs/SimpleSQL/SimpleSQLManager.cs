// Stand-in for SimpleSQL, an Asset Store plug-in over SQLite: it hands the SQL to SQLite through
// Mono.Data.Sqlite. Only the members that the game's scripts call; not the plug-in's code.
using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;

namespace SimpleSQL
{
    public class SimpleSQLManager : MonoBehaviour
    {
        // The database file in Application.persistentDataPath, and the game's script (an embedded
        // resource) that creates it when it is missing; none for a database that is downloaded.
        public string databaseFile = "breakpro.db";
        public string schemaResource = string.Empty;

        SqliteConnection sqlConnection;

        // The database is open before any script's Start.
        void Awake()
        {
            Initialize(false);
        }

        public void Initialize(bool bForceReinitialization)
        {
            if (sqlConnection != null && !bForceReinitialization)
            {
                return;
            }
            Close();
            string sPath = Path.Combine(Application.persistentDataPath, databaseFile);
            bool bNew = !File.Exists(sPath);
            sqlConnection = new SqliteConnection("Data Source=" + sPath);
            sqlConnection.Open();
            if (bNew && !string.IsNullOrEmpty(schemaResource))
            {
                using (StreamReader srSchema = new StreamReader(GetType().Assembly.GetManifestResourceStream(schemaResource)))
                {
                    QueryGeneric(srSchema.ReadToEnd());
                }
            }
        }

        // Runs the SQL with its ? placeholders bound in order; an SQL error throws.
        public SimpleDataTable QueryGeneric(string sql, params object[] args)
        {
            SimpleDataTable sdtResult = new SimpleDataTable();
            using (SqliteCommand sqlCommand = sqlConnection.CreateCommand())
            {
                sqlCommand.CommandText = sql;
                foreach (object oArg in args)
                {
                    sqlCommand.Parameters.Add(new SqliteParameter { Value = oArg });
                }
                using (SqliteDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        SimpleDataRow sdrRow = new SimpleDataRow();
                        for (int iColumn = 0; iColumn < sqlReader.FieldCount; iColumn++)
                        {
                            object oValue = sqlReader.GetValue(iColumn);
                            // SQLite's integers come back as int, as the callers cast them.
                            if (oValue is long && (long)oValue >= int.MinValue && (long)oValue <= int.MaxValue)
                            {
                                oValue = (int)(long)oValue;
                            }
                            sdrRow.dicValues[sqlReader.GetName(iColumn)] = oValue;
                        }
                        sdtResult.rows.Add(sdrRow);
                    }
                }
            }
            return sdtResult;
        }

        public void Close()
        {
            if (sqlConnection != null)
            {
                sqlConnection.Close();
                sqlConnection = null;
            }
        }
    }

    public class SimpleDataTable
    {
        public List<SimpleDataRow> rows = new List<SimpleDataRow>();
    }

    public class SimpleDataRow
    {
        internal Dictionary<string, object> dicValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string sColumn]
        {
            get { return dicValues[sColumn]; }
        }
    }
}
