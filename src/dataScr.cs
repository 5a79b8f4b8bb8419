/*
 * Loads the game's static data and the player's save data, and keeps the play-time and ad-prompt
 * timers. Awake opens the SQLite database and applies its key. dataInit then reopens it and calls
 * loadUserData, which merges each user-table row with its encrypted PlayerPrefs copy into
 * tempData. It next calls initGameData to cache every static table in dataTable, and only then
 * starts the once-per-second playTime coroutine. Lookups index DATA_TABLE_STRING and
 * USER_TABLE_STRING by enum value, so those arrays and their enums must stay in the same order.
 * Every user write goes through setUserData, which updates tempData and re-encrypts the whole
 * record into PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

public class dataScr : MonoSingleton<dataScr>
{
    private const string dbFilePath = "readonly.db";
    public RelicOption relicOption;
    private const string dbDirPath = "db";
    /// <summary>
    /// PlayerPrefs key that Awake creates with an empty value when it is absent; an existing value
    /// is left alone.
    /// </summary>
    private const string _AUTHFB = "authFB";
    private SqliteDatabase database;
    /// <summary>
    /// False from Awake until dataInit finishes loading; setPlayTime writes nothing while it is
    /// false unless forced.
    /// </summary>
    public static bool onDataLoded;
    DataTable systemTable;

    /// <summary>
    /// Position matters: getData and setUserData pick a table by casting USER_TABLE to an index
    /// here. Each table must have at least six columns, because loadUserData reads columns 1 to 5.
    /// </summary>
    public string[] USER_TABLE_STRING = { "DB_USER"
        , "DB_USER_achieve"
        , "DB_USER_equip_data"
        , "DB_USER_hero_data"
        , "DB_USER_relics",
    };

    /// <summary>
    /// userTable holds the raw query results. userkey holds each table's trimmed key column in row
    /// order, so a key's list position is its row position.
    /// </summary>
    public Dictionary<string, DataTable> userTable = new Dictionary<string, DataTable>();
    public Dictionary<string, List<string>> userkey = new Dictionary<string, List<string>>();

    /// <summary>
    /// Position matters: every accessor casts DATA_TABLE to an index here. getLanguageGameDataTable
    /// reads the entry just before the requested one when the IS_KOREA flag is 0, so the paired
    /// tables must stay adjacent.
    /// </summary>
    public string[] DATA_TABLE_STRING = {"DATA_player"
        , "DATA_player_skill"
        , "DATA_Heroes"
        , "DATA_Heroes_hero_skill"
        , "DATA_Heroes_hero_skill_info"
            , "DATA_Heroes_hero_weight"
            , "DATA_Heroes_levelup"
        , "DATA_Relics"
        , "DATA_Relics_option"
        , "DATA_Relics_option_set"
        , "DATA_Equipment"
        , "DATA_Equipment_option"
        , "DATA_enemy"
        , "DATA_Stage_enemy_random"
        , "DATA_Stage_map"
        , "DATA_Stage_wave"
            , "DATA_Achieve"
            , "DATA_Shop_Item"
            , "DATA_Shop_Topaz"
            , "SYSTEM"
            , "DATA_Formula"
            , "DATA_BossEvent"
            , "DATA_AD"
            , "DATA_Item"
            , "DATA_Shop_Set"
            , "DATA_StatusListText"
            , "DATA_NetworkEventSetting"
            , "DATA_EventReward",
            "DATA_Quest"
        };

    public Dictionary<string, DataTable> dataTable = new Dictionary<string, DataTable>();
    public Dictionary<string, List<string>> datakey = new Dictionary<string, List<string>>();
    /// <summary>
    /// Cache of user values keyed by slot, then by record key. Slot 0 holds value, 1 value2, 2
    /// value3 and 3 active, as loadUserData fills them. getUserData and setUserData find the slot
    /// as (int)column - 2, so USER_COLUMN must map onto these slots.
    /// </summary>
    public Dictionary<int, Dictionary<string, string>> tempData = new Dictionary<int, Dictionary<string, string>>();

    /// <summary>
    /// Seconds counted toward the ad prompt; it only grows while tempAdsHideTime is -1.
    /// </summary>
    public double tempAdsStartTime = 0;
    /// <summary>
    /// -1 means no prompt is showing. Any other value counts the seconds since the prompt phase
    /// began, until CloseAds resets it.
    /// </summary>
    public double tempAdsHideTime = -1;

    public double startTime;
    public double startTimeRebirth;
    public double sqsTime;

    public string[] _skillCoolTime = { "skill_1", "skill_2", "skill_3", "skill_4", "skill_5" };
    public string[] _saveRelicID = { "relic_1", "relic_2", "relic_3", "relic_4", "relic_5", "relic_6" };
    public string[] _saveTime = { "year", "month", "day", "hour", "minute", "second" };
    public string _saveRelicRefeshTime = "saveRelicRefeshTime";

    public List<AchieveOption> _achieveOption;
    public List<Achieve> achieveList = new List<Achieve>();

    private double powVal;

    /// <summary>
    /// Taken from externalScr in Awake. It keys the SQLite database, and its static copy
    /// dataPassword is hashed into the TripleDES key for PlayerPrefs records.
    /// </summary>
    private string dbPassword = string.Empty;

    public static string dataPassword = string.Empty;

    void Awake()
    {
        Debug.Log("data create");
        onDataLoded = false;
        if (PlayerPrefs.HasKey(_AUTHFB) == false)
            PlayerPrefs.SetString(_AUTHFB, string.Empty);

        // Requires an externalScr component on the same GameObject; without one this line throws
        // before the database is touched.
        dbPassword = base.gameObject.GetComponent<externalScr>().db;
        dataPassword = dbPassword;

        try
        {
            // First run: no stored version exists, so the current dbVersion is recorded after the
            // database object is built.
            if (PlayerPrefs.HasKey("db_version") == false)
            {
                Debug.Log("new");
                database = new SqliteDatabase(dbFilePath, dbDirPath, MonoSingleton<mainManager>.Instance.test == TEST.RELEASE ? true : true);
                PlayerPrefs.SetInt("db_version", MonoSingleton<mainManager>.Instance.dbVersion);
            }
            else if (PlayerPrefs.GetInt("db_version") < MonoSingleton<mainManager>.Instance.dbVersion || MonoSingleton<mainManager>.Instance.encrypted == false)
            {
                Debug.Log("high=" + PlayerPrefs.GetInt("db_version") + ":" + MonoSingleton<mainManager>.Instance.dbVersion);
                database = new SqliteDatabase(dbFilePath, dbDirPath, MonoSingleton<mainManager>.Instance.test == TEST.RELEASE ? true : true);
                PlayerPrefs.SetInt("db_version", MonoSingleton<mainManager>.Instance.dbVersion);
            }
            else
            {
                Debug.Log("old or same=" + PlayerPrefs.GetInt("db_version"));
                // Here the third constructor argument is true only outside RELEASE test mode; both
                // earlier branches pass true.
                database = new SqliteDatabase(dbFilePath, dbDirPath, (MonoSingleton<mainManager>.Instance.test != TEST.RELEASE ? true : false));
            }

            // Open must come before Key, because the key is applied to the open connection.
            database.Open();
            if (MonoSingleton<mainManager>.Instance.encrypted == true) database.Key(dbPassword);
        }
        catch (System.Exception e)
        {
            DBGetError("db open, key error=" + e.ToString());
            database = null;
        }

        gameObject.AddComponent<awsScr>();
    }

    /// <summary>
    /// Expects database to be set; Awake and dataInit leave it null when opening fails.
    /// </summary>
    public void closeSql()
    {
        if (database.isOpen)
            database.Close();
    }

    public void deleteSql()
    {
        if (database.isOpen)
            database.DeleteDB();
    }

    /// <summary>
    /// 플레이타임 갱신
    /// </summary>
    /// <returns></returns>
    IEnumerator playTime()
    {
        yield return new WaitForSecondsRealtime(1);
        startTime += 1;
        startTimeRebirth += 1;
        if (tempAdsStartTime > getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.AD_POP_TERM))
        {
            if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
            {
                MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().ShowPPI_Box2(true);
            }
            tempAdsStartTime = 0;
            tempAdsHideTime = 0;
        }
        else if (tempAdsHideTime == -1)
        {
            tempAdsStartTime += 1;
        }
        else if (tempAdsHideTime > getGameDataDouble(DATA_TABLE.FORMULA, (int)FORMULA_COLUMN.VALUE, (int)FORMULA_ROW.AD_POP_RETENTION_TIME))
        {
            CloseAds();
        }
        else
        {
            tempAdsHideTime += 1;
        }

        // Instead of looping, each run schedules a fresh copy of itself, so every
        // StartCoroutine(playTime()) adds one more chain.
        StartCoroutine(playTime());
    }

    public void CloseAds()
    {
        MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().ShowPPI_Box2(false);
        tempAdsHideTime = -1;
        tempAdsStartTime = 0;
    }
    /// <summary>
    /// Writes a counter only when the stored value is not larger, so a save never lowers recorded
    /// play time. dataInit passes force because onDataLoded is still false at that point.
    /// </summary>
    public void setPlayTime(bool force = false)
    {
        if (onDataLoded || force)
        {
            if (getUserDataDouble(USER_ROW.PLAY_TIME, USER_COLUMN.VALUE) <= startTime)
                setUserData(USER_ROW.PLAY_TIME, USER_COLUMN.VALUE, startTime.ToString());
            if (getUserDataDouble(USER_ROW.PLAY_TIME_REBIRTH, USER_COLUMN.VALUE) <= startTimeRebirth)
                setUserData(USER_ROW.PLAY_TIME_REBIRTH, USER_COLUMN.VALUE, startTimeRebirth.ToString());
        }
    }

    void OnApplicationQuit()
    {
        setPlayTime();
        if (database != null && database.isOpen)
        {
            database.Close();
        }
    }

    /// <summary>
    /// Saves only when pausing, not when resuming.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
            setPlayTime();
    }

    /// <summary>
    /// Milliseconds since the Unix epoch, rounded to a whole number by the "#0" format and parsed
    /// back to double.
    /// </summary>
    public double getCurrentTimeStampUTC()
    {
        System.DateTime dt = System.DateTime.UtcNow;
        return double.Parse((dt - new System.DateTime(1970, 1, 1)).TotalMilliseconds.ToString("#0"));
    }

    //ms
    public double getDiffTimeStamp(double before, double current)
    {
        return (new System.DateTime().AddMilliseconds(current) - new System.DateTime().AddMilliseconds(before)).TotalMilliseconds;
    }

    /// <summary>
    /// 데이터 초기화
    /// </summary>
    public void dataInit()
    {
        Debug.Log("data init");

        // Runs only if Awake produced a database object; the connection is closed and reopened
        // with the constructor flag false.
        if (database != null && userTable != null)
        {
            if (database.isOpen)
            {
                database.Close();
            }

            try
            {
                database = new SqliteDatabase(dbFilePath, dbDirPath, false);
                database.Open();

                if (MonoSingleton<mainManager>.Instance.encrypted == true) database.Key(dbPassword);
            }
            catch (System.Exception e)
            {
                DBGetError("db open, key error=" + e.ToString());
                database = null;
            }

            // User data must load before the play-time reads below. Game data must load before
            // playTime starts, because the coroutine reads FORMULA rows.
            loadUserData();
            initGameData();

            // A stored play time of the string "0" makes setPlayTime(true) write the current
            // counters.
            if (getUserData(USER_ROW.PLAY_TIME, USER_COLUMN.VALUE) == "0")
                setPlayTime(true);

            startTime = double.Parse(getUserData(USER_ROW.PLAY_TIME, USER_COLUMN.VALUE));
            startTimeRebirth = double.Parse(getUserData(USER_ROW.PLAY_TIME_REBIRTH, USER_COLUMN.VALUE));
            StartCoroutine(playTime());

            // Only now does setPlayTime start persisting on pause or quit.
            onDataLoded = true;
        }
        else
        {
            DBGetError("db init error");
        }

        // Added whether or not the database loaded.
        gameObject.AddComponent<BasicCalculator>();
    }
    /// <summary>
    /// Creates the keys chap2 to chap10 with the value of chap, which is 1, when they are missing;
    /// existing keys keep their values.
    /// </summary>
    public void initTuto()
    {
        int chap = 1;
        if (MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.STAGE, USER_COLUMN.VALUE) > 1 ||
            MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.PRESTIGE, USER_COLUMN.VALUE) > 0)
            chap = 1;

        if (PlayerPrefs.HasKey("chap2") == false)
            PlayerPrefs.SetInt("chap2", chap);

        if (PlayerPrefs.HasKey("chap3") == false)
            PlayerPrefs.SetInt("chap3", chap);

        if (PlayerPrefs.HasKey("chap4") == false)
            PlayerPrefs.SetInt("chap4", chap);

        if (PlayerPrefs.HasKey("chap5") == false)
            PlayerPrefs.SetInt("chap5", chap);

        if (PlayerPrefs.HasKey("chap6") == false)
            PlayerPrefs.SetInt("chap6", chap);

        if (PlayerPrefs.HasKey("chap7") == false)
            PlayerPrefs.SetInt("chap7", chap);

        if (PlayerPrefs.HasKey("chap8") == false)
            PlayerPrefs.SetInt("chap8", chap);

        if (PlayerPrefs.HasKey("chap9") == false)
            PlayerPrefs.SetInt("chap9", chap);

        if (PlayerPrefs.HasKey("chap10") == false)
            PlayerPrefs.SetInt("chap10", chap);
    }

    /// <summary>
    /// 게임 데이터 로드 / 키 값 저장
    /// </summary>
    private void initGameData()
    {
        for (int i = 0; i < DATA_TABLE_STRING.Length; i++)
        {
            dataTable[DATA_TABLE_STRING[i]] = execute("select * from " + DATA_TABLE_STRING[i]);
            datakey[DATA_TABLE_STRING[i]] = new List<string>();
            for (int j = 0; j < dataTable[DATA_TABLE_STRING[i]].Columns.Count; j++)
            {
                datakey[DATA_TABLE_STRING[i]].Add(dataTable[DATA_TABLE_STRING[i]].Columns[j]);
            }
        }
    }


    /// <summary>
    /// DB 버젼 체크
    /// </summary>
    /// <returns></returns>
    public int checkDbVersion()
    {
        systemTable = execute("select * from system");
        object e = null;

        systemTable.Rows[0].TryGetValue(systemTable.Columns[2], out e);

        return int.Parse(e.ToString());
    }

    /// <summary>
    /// 데이터 불러오기
    /// </summary>
    /// <param name="TABLE"></param>
    /// <param name="column"></param>
    /// <param name="row"></param>
    /// <returns></returns>
    public string getGameData(DATA_TABLE TABLE, int column, int row = 1)
    {
        object e = null;

        if (dataTable[DATA_TABLE_STRING[(int)TABLE]].Rows[row - 1].TryGetValue(dataTable[DATA_TABLE_STRING[(int)TABLE]].Columns[column], out e) == false)
        {
            DBGetError(DATA_TABLE_STRING[(int)TABLE]);
            return string.Empty;
        }

        if (e == null) return string.Empty;
        return e.ToString().Trim();
    }


    /// <summary>
    /// 언어셋에 맞는 데이터 리턴
    /// </summary>
    /// <param name="TABLE"></param>
    /// <param name="column"></param>
    /// <param name="row"></param>
    /// <returns></returns>
    public string getLanguageGameData(DATA_TABLE TABLE, int column, int row = 1)
    {
        object e = null;

        if (PlayerPrefs.GetInt(Constant.Constant.IS_KOREA) == 0)
        {
            if (dataTable[DATA_TABLE_STRING[(int)TABLE]].Rows[row - 1].TryGetValue(dataTable[DATA_TABLE_STRING[(int)TABLE]].Columns[column - 1], out e) == false)
            {
                DBGetError(DATA_TABLE_STRING[(int)TABLE]);
                return string.Empty;
            }
        }
        else
        {
            if (dataTable[DATA_TABLE_STRING[(int)TABLE]].Rows[row - 1].TryGetValue(dataTable[DATA_TABLE_STRING[(int)TABLE]].Columns[column], out e) == false)
            {
                DBGetError(DATA_TABLE_STRING[(int)TABLE]);
                return string.Empty;
            }
        }

        if (e == null) return string.Empty;
        return e.ToString();
    }

    /// <summary>
    /// 게임데이터 더블형으로 리턴
    /// </summary>
    /// <param name="TABLE"></param>
    /// <param name="column"></param>
    /// <param name="row"></param>
    /// <returns></returns>
    public double getGameDataDouble(DATA_TABLE TABLE, int column, int row = 1)
    {
        if (getGameData(TABLE, column, row) == string.Empty) return 0;
        return double.Parse(getGameData(TABLE, column, row));
    }

    /// <summary>
    /// A failed parse logs an error and returns 0, which TryParse stores on failure.
    /// </summary>
    public float getGameDataFloat(DATA_TABLE TABLE, int column, int row = 1)
    {
        float result = 0;
        if (!float.TryParse(getGameData(TABLE, column, row).ToString(), out result))
        {
            Debug.LogError(DATA_TABLE_STRING[(int)TABLE] + " float get error");
            return result;
        }
        return result;
    }

    /// <summary>
    /// Works on rows from a query, with a 1-based idx; an idx past the end returns empty. The
    /// column name comes from the cached full table, so the rows must carry that table's column
    /// names, as "select *" results do.
    /// </summary>
    public string getRowData(List<DataRow> rows, DATA_TABLE table, int column, int idx = 1)
    {
        if (idx > rows.Count) return string.Empty;

        object e = null;

        if (rows[idx - 1].TryGetValue(getGameDataTable(table).Columns[column], out e) == false)
        {
            Debug.LogError("table=" + table + " column=" + getGameDataTable(table).Columns[column] + " object not found");
            return string.Empty;
        }

        if (e == null) return string.Empty;
        return e.ToString().Trim();
    }


    /// <summary>
    /// 언어셋에 맞는 row 로우 데이터 출력
    /// </summary>
    /// <param name="rows"></param>
    /// <param name="table"></param>
    /// <param name="column"></param>
    /// <param name="idx"></param>
    /// <returns></returns>
    public string getLanguageRowData(List<DataRow> rows, DATA_TABLE table, int column, int idx = 1)
    {
        if (idx > rows.Count) return string.Empty;

        object e = null;
        if (PlayerPrefs.GetInt(Constant.Constant.IS_KOREA) == 0)
        {
            if (rows[idx - 1].TryGetValue(getGameDataTable(table).Columns[column - 1], out e) == false)
            {
                Debug.LogError("table=" + table + " column=" + getGameDataTable(table).Columns[column - 1] + " object not found");
                return string.Empty;
            }
        }
        else
        {
            if (rows[idx - 1].TryGetValue(getGameDataTable(table).Columns[column], out e) == false)
            {
                Debug.LogError("table=" + table + " column=" + getGameDataTable(table).Columns[column] + " object not found");
                return string.Empty;
            }
        }

        if (e == null) return string.Empty;
        return e.ToString().Trim();
    }


    /// <summary>
    /// Empty text gives 0; non-numeric text makes double.Parse throw.
    /// </summary>
    public double getRowDataDouble(List<DataRow> rows, DATA_TABLE table, int column, int idx = 1)
    {
        if (getRowData(rows, table, column, idx) == string.Empty) return 0;
        return double.Parse(getRowData(rows, table, column, idx));
    }

    /// <summary>
    /// A failed parse logs the table and column and returns 0.
    /// </summary>
    public float getRowDataFloat(List<DataRow> rows, DATA_TABLE table, int column, int idx = 1)
    {
        float result = 0;
        if (!float.TryParse(getRowData(rows, table, column, idx).ToString(), out result))
        {
            Debug.LogError("table=" + table + " column=" + getGameDataTable(table).Columns[column] + " float not found");
            return result;
        }
        return result;
    }

    public DataTable getGameDataTable(DATA_TABLE table)
    {
        return dataTable[DATA_TABLE_STRING[(int)table]];
    }
    /// <summary>
    /// 언어셋에 맞는 게임 데이터
    /// </summary>
    /// <param name="table"></param>
    /// <returns></returns>
    public DataTable getLanguageGameDataTable(DATA_TABLE table)
    {
        if (PlayerPrefs.GetInt(Constant.Constant.IS_KOREA) == 0)
            return dataTable[DATA_TABLE_STRING[(int)table - 1]];
        else
            return dataTable[DATA_TABLE_STRING[(int)table]];
    }

    /// <summary>
    /// Runs the query text exactly as given, without escapeSql. A failed query makes execute return
    /// null, and reading Rows then throws.
    /// </summary>
    public List<DataRow> getGameDataQuery(string query)
    {
        return execute(query).Rows;
    }

    /// <summary>
    /// Builds "select * from T where C='v'" with the value escaped, so the value a'b becomes
    /// 'a''b'.
    /// </summary>
    public List<DataRow> getGameDataQuery(DATA_TABLE table, int column, string value)
    {
        string query = "select * from " + DATA_TABLE_STRING[(int)table] + " where " + getGameDataTable(table).Columns[column] + "='" + escapeSql(value) + "'";

        return execute(query).Rows;
    }


    /// <summary>
    /// Joins the conditions with "or", pairing column[i] with value[i]; value needs at least as
    /// many entries as column. Columns [2,3] with values ["1","5"] give "where C2='1' or C3='5'".
    /// An empty column array leaves "where" with no condition, so the query fails.
    /// </summary>
    public List<DataRow> getGameDataQuery(DATA_TABLE table, int[] column, string[] value)
    {
        string query = "select * from " + DATA_TABLE_STRING[(int)table] + " where";
        for (int i = 0; i < column.Length; i++)
        {
            if (i != 0)
                query += " or";
            query += " " + getGameDataTable(table).Columns[column[i]] + "='" + escapeSql(value[i]) + "'";
        }

        return execute(query).Rows;
    }

    /// <summary>
    /// Doubles each single quote for a SQL string literal; null becomes the empty string, which
    /// then matches empty text.
    /// </summary>
    private string escapeSql(string value)
    {
        if (value == null) return string.Empty;
        return value.Replace("'", "''");
    }

    public string getGameDataColumn(DATA_TABLE table, int column)
    {
        return getGameDataTable(table).Columns[column];
    }

    /// <summary>
    /// 유저 데이터 로드
    /// </summary>
    /// <param name="init">복구 명령인지</param>
    public void loadUserData(bool init = false)
    {
        //0:active,1:value,2:value2,3:value3
        tempData[0] = new Dictionary<string, string>();
        tempData[1] = new Dictionary<string, string>();
        tempData[2] = new Dictionary<string, string>();
        tempData[3] = new Dictionary<string, string>();

        for (int i = 0; i < USER_TABLE_STRING.Length; i++)
        {
            userTable[USER_TABLE_STRING[i]] = execute("select * from " + USER_TABLE_STRING[i]);
            userkey[USER_TABLE_STRING[i]] = new List<string>();

            int loadedRows = 0;
            int len = userTable[USER_TABLE_STRING[i]].Rows.Count;

            for (int j = 0; j < len; j++)
            {
                object k = null;
                object value = null;
                object value2 = null;
                object value3 = null;
                object active = null;

                if (userTable[USER_TABLE_STRING[i]].Rows[j].TryGetValue(userTable[USER_TABLE_STRING[i]].Columns[1], out k) == false)
                {
                    DBGetError(USER_TABLE_STRING[i]);
                    return;
                }
                if (userTable[USER_TABLE_STRING[i]].Rows[j].TryGetValue(userTable[USER_TABLE_STRING[i]].Columns[2], out value) == false)
                {
                    DBGetError(USER_TABLE_STRING[i]);
                    return;
                }
                if (userTable[USER_TABLE_STRING[i]].Rows[j].TryGetValue(userTable[USER_TABLE_STRING[i]].Columns[3], out value2) == false)
                {
                    DBGetError(USER_TABLE_STRING[i]);
                    return;
                }
                if (userTable[USER_TABLE_STRING[i]].Rows[j].TryGetValue(userTable[USER_TABLE_STRING[i]].Columns[4], out value3) == false)
                {
                    DBGetError(USER_TABLE_STRING[i]);
                    return;
                }
                if (userTable[USER_TABLE_STRING[i]].Rows[j].TryGetValue(userTable[USER_TABLE_STRING[i]].Columns[5], out active) == false)
                {
                    DBGetError(USER_TABLE_STRING[i]);
                    return;
                }


                //Value1 은 본 값
                k = k.ToString().Trim();
                // Appended in row order, which is what getData's option - 1 indexing depends on.
                // Keys must be unique across all user tables, because tempData and PlayerPrefs are
                // keyed by the key text alone.
                userkey[USER_TABLE_STRING[i]].Add(k.ToString());

                //키 값 존재 하지 않거나 초기화 시
                if (init || GetString(k.ToString()) == "no data key")
                {
                    loadedRows += 1;
                    // Stored form is value_value2_value3_active, for example "10_0_0_1". Because
                    // it is split on '_' when read back, field values must not contain '_'.
                    StringBuilder sb = new StringBuilder(value.ToString()).Append("_").Append(value2.ToString()).Append("_").Append(value3.ToString()).Append("_").Append(active.ToString());
                    SetString(k.ToString(), sb.ToString());

                    //0:active,1:value,2:value2,3:value3
                    tempData[0][k.ToString()] = value.ToString();
                    tempData[1][k.ToString()] = value2.ToString();
                    tempData[2][k.ToString()] = value3.ToString();
                    tempData[3][k.ToString()] = active.ToString();

                }
                else
                {
                    loadedRows += 1;
                    // Restores the four fields from the decrypted record, in the same order
                    // setUserData writes them.
                    StringSplitter ss = new StringSplitter(5);
                    ss.Split(GetString(k.ToString()), '_');

                    //0:active,1:value,2:value2,3:value3
                    tempData[0][k.ToString()] = ss.Results[0];
                    tempData[1][k.ToString()] = ss.Results[1];
                    tempData[2][k.ToString()] = ss.Results[2];
                    tempData[3][k.ToString()] = ss.Results[3];
                }
            }
            if (len != loadedRows) Debug.LogWarning("diff=" + (len - loadedRows));
        }
    }

    /// <summary>
    /// Turns a row id into its key text. For ACHIEVE, HERO_EQUIP, HERO and RELICS, option is a
    /// 1-based row number in that table, so option 3 for HERO gives the third key from
    /// DB_USER_hero_data. Every other USER_ROW indexes DB_USER rows directly by its 0-based enum
    /// value, so that enum must follow DB_USER's row order.
    /// </summary>
    string getData(USER_ROW key, int option = 1)
    {
        string k;

        switch (key)
        {
            case USER_ROW.ACHIEVE:
                k = userkey[USER_TABLE_STRING[(int)USER_TABLE.ACHIEVE]][option - 1];
                break;
            case USER_ROW.HERO_EQUIP:
                k = userkey[USER_TABLE_STRING[(int)USER_TABLE.HERO_EQUIP]][option - 1];
                break;
            case USER_ROW.HERO:
                k = userkey[USER_TABLE_STRING[(int)USER_TABLE.HERO]][option - 1];
                break;
            case USER_ROW.RELICS:
                k = userkey[USER_TABLE_STRING[(int)USER_TABLE.RELIC]][option - 1];
                break;
            default:
                k = userkey[USER_TABLE_STRING[(int)USER_TABLE.USER]][(int)key];
                break;
        }

        return k;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="key">유저 db keyvalue</param>
    /// <param name="column">*설정 불가</param>
    /// <param name="option">해당 key의 no값</param>
    /// <returns></returns>
    public string getUserData(USER_ROW key, USER_COLUMN column, int option = 1)
    {
        // An unknown column slot returns empty; an unknown key throws KeyNotFoundException.
        if (tempData == null || tempData.ContainsKey((int)column - 2) == false) return string.Empty;

        return tempData[(int)column - 2][getData(key, option)];
    }

    public double getUserDataDouble(USER_ROW key, USER_COLUMN column, int option = 1)
    {
        if (tempData == null || tempData.ContainsKey((int)column - 2) == false) return 0;

        // Text that is not numeric makes double.Parse throw.
        return double.Parse(tempData[(int)column - 2][getData(key, option)]);
    }

    /// <summary>
    /// Rounds to a whole number with no grouping, so 1234.6 becomes "1235".
    /// </summary>
    public string doubleToString(double num)
    {
        return num.ToString("#0");
    }

    // 사용 자제 3
    public void setUserDataDouble(USER_ROW key, USER_COLUMN column, double value, int option = 1)
    {
        // "G7" keeps only seven significant digits, so 123456789 is stored as "1.234568E+08".
        setUserData(key, column, value.ToString("G7"), option);
    }

    /// <summary>
    /// 유저 데이터 셋
    /// </summary>
    /// <param name="key">유저 db keyvalue</param>
    /// <param name="column">user_column*(active,value,value2,value3) 적용, _datakey*적용불가</param>
    /// <param name="value">해당 column의 변경 값</param>
    /// <param name="option">해당 key의 no값</param>
    public void setUserData(USER_ROW key, USER_COLUMN column, string value, int option = 1)
    {
        string passKey = getData(key, option);

        //value column 만 변경
        if (column == USER_COLUMN.ACTIVE || column == USER_COLUMN.VALUE ||
            column == USER_COLUMN.VALUE2 || column == USER_COLUMN.VALUE3)
        {
            tempData[(int)column - 2][passKey] = value;
        }
        else
        {
            Debug.LogWarning("data column read only");
            return;
        }

        //저장
        StringBuilder sb = new StringBuilder(tempData[0][passKey]).Append("_").Append(tempData[1][passKey]).Append("_").Append(tempData[2][passKey]).Append("_").Append(tempData[3][passKey]);

        // Resolves the same key as passKey and encrypts the record under it, so the next
        // loadUserData reads back this value.
        switch (key)
        {
            case USER_ROW.ACHIEVE: SetString(userkey[USER_TABLE_STRING[(int)USER_TABLE.ACHIEVE]][option - 1], sb.ToString()); break;
            case USER_ROW.HERO_EQUIP: SetString(userkey[USER_TABLE_STRING[(int)USER_TABLE.HERO_EQUIP]][option - 1], sb.ToString()); break;
            case USER_ROW.HERO: SetString(userkey[USER_TABLE_STRING[(int)USER_TABLE.HERO]][option - 1], sb.ToString()); break;
            case USER_ROW.RELICS: SetString(userkey[USER_TABLE_STRING[(int)USER_TABLE.RELIC]][option - 1], sb.ToString()); break;
            default: SetString(userkey[USER_TABLE_STRING[(int)USER_TABLE.USER]][(int)key], sb.ToString()); break;
        }
    }

    /// <summary>
    /// The PlayerPrefs name is the key's second character followed by its MD5 digest read as UTF-8
    /// text, so keys need at least two characters. The stored Base64 text is decrypted with
    /// TripleDES in ECB mode, using the 16-byte MD5 of dataPassword as the key. A missing entry
    /// returns "no data key", which loadUserData tests for.
    /// </summary>
    string GetString(string key)
    {
        string KEY = dataPassword;
        var md5 = System.Security.Cryptography.MD5.Create();

        byte[] param_bytes = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key));
        string key2 = System.Text.Encoding.UTF8.GetString(param_bytes);

        byte[] passkey_bytes = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(KEY));
        key2 = key.Substring(1, 1) + key2;

        if (PlayerPrefs.HasKey(key2) == false)
            return "no data key";

        string restoreData = PlayerPrefs.GetString(key2);

        byte[] toDecryptedArray = System.Convert.FromBase64String(restoreData);

        System.Security.Cryptography.TripleDES des = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
        des.Key = passkey_bytes;
        des.Mode = System.Security.Cryptography.CipherMode.ECB;
        System.Security.Cryptography.ICryptoTransform cTransform = des.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toDecryptedArray, 0, toDecryptedArray.Length);
        string getData = System.Text.Encoding.UTF8.GetString(resultArray);

        return getData;
    }

    /// <summary>
    /// Mirror of GetString: same name derivation and key, encrypting instead of decrypting, and
    /// storing the ciphertext as Base64.
    /// </summary>
    void SetString(string key, string value)
    {
        string KEY = dataPassword;
        var md5 = System.Security.Cryptography.MD5.Create();

        byte[] param_bytes = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key));
        string key2 = System.Text.Encoding.UTF8.GetString(param_bytes);

        byte[] passkey_bytes = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(KEY));
        key2 = key.Substring(1, 1) + key2;

        // An empty value is saved as "None", so reading it back gives "None" rather than an empty
        // string.
        if (value == string.Empty) value = "None";

        byte[] toEncryptArray = System.Text.Encoding.UTF8.GetBytes(value);

        System.Security.Cryptography.TripleDES des = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
        des.Key = passkey_bytes;
        des.Mode = System.Security.Cryptography.CipherMode.ECB;
        System.Security.Cryptography.ICryptoTransform cTransform = des.CreateEncryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        string restoreData = System.Convert.ToBase64String(resultArray);
        PlayerPrefs.SetString(key2, restoreData);
    }

    /// <summary>
    /// sqlite query 실행
    /// </summary>
    /// <param name="query"></param>
    /// <returns></returns>
    private DataTable execute(string query)
    {
        debugFunc(query);
        try
        {
            if (database != null) return database.ExecuteQuery(query);
        }
        catch (System.Exception e)
        {
            Debug.LogError("db error=" + e);
        }
        return null;
    }

    /// <summary>
    /// Only logs; each caller decides whether to return empty or stop.
    /// </summary>
    private void DBGetError(string error)
    {
        Debug.LogError("DB get error =" + error);
    }

    void debugFunc(string args)
    {
    }

    /// <summary>
    /// Walks ACHIEVE rows from 1 and groups consecutive rows that share a group id into one
    /// Achieve. Rows 1 to 3 in group 10 followed by row 4 in group 11 give a 3-option Achieve, and
    /// the next group starts at row 4. A group is cut at 15 rows, and the rest starts a new Achieve
    /// with the same id. Results are appended to achieveList without clearing it.
    /// </summary>
    public void initAchieve()
    {
        int groupId = 0;
        int ii = 1;

        // i moves forward by one for each row consumed; ii marks where the next group starts.
        for (int i = 1; i < 115; i = ii)
        {
            groupId = int.Parse(getGameData(DATA_TABLE.ACHIEVE, (int)ACHIEVE_COLUMN.GROUP_ID, ii));
            _achieveOption = new List<AchieveOption>();

            for (int j = 0; j < 15; j++)
            {
                // Stops a group mid-way once i reaches 116, so no row past 115 is read.
                if (i == 116)
                    break;

                if (groupId == int.Parse(getGameData(DATA_TABLE.ACHIEVE, (int)ACHIEVE_COLUMN.GROUP_ID, ii + j)))
                {
                    AchieveOption tempAchieveOption = new AchieveOption();

                    tempAchieveOption._seq = int.Parse(getGameData(DATA_TABLE.ACHIEVE, (int)ACHIEVE_COLUMN.SEQ, ii + j));
                    tempAchieveOption._id = int.Parse(getGameData(DATA_TABLE.ACHIEVE, (int)ACHIEVE_COLUMN.ID, ii + j));
                    tempAchieveOption._groupId = int.Parse(getGameData(DATA_TABLE.ACHIEVE, (int)ACHIEVE_COLUMN.GROUP_ID, ii + j));
                    tempAchieveOption._icon = getGameData(DATA_TABLE.ACHIEVE, (int)ACHIEVE_COLUMN.ICON, ii + j);
                    tempAchieveOption._name_K = getLanguageGameData(DATA_TABLE.ACHIEVE, (int)ACHIEVE_COLUMN.NAME_K, ii + j);
                    tempAchieveOption._name_E = getLanguageGameData(DATA_TABLE.ACHIEVE, (int)ACHIEVE_COLUMN.NAME_E, ii + j);
                    tempAchieveOption._desc_K = getLanguageGameData(DATA_TABLE.ACHIEVE, (int)ACHIEVE_COLUMN.DESC_K, ii + j);
                    tempAchieveOption._desc_E = getLanguageGameData(DATA_TABLE.ACHIEVE, (int)ACHIEVE_COLUMN.DESC_E, ii + j);
                    tempAchieveOption._dataName = getGameData(DATA_TABLE.ACHIEVE, (int)ACHIEVE_COLUMN.NAME, ii + j);
                    tempAchieveOption._countValue = getGameDataDouble(DATA_TABLE.ACHIEVE, (int)ACHIEVE_COLUMN.COUNT_VALUE, ii + j);
                    tempAchieveOption._rwdId = int.Parse(getGameData(DATA_TABLE.ACHIEVE, (int)ACHIEVE_COLUMN.RWD_ID, ii + j));
                    tempAchieveOption._rwdValue = int.Parse(getGameData(DATA_TABLE.ACHIEVE, (int)ACHIEVE_COLUMN.RWD_VALUE, ii + j));
                    _achieveOption.Add(tempAchieveOption);
                    i++;
                }
                else
                    j = 100;
            }

            Achieve tempAchieve = new Achieve();
            tempAchieve.options = _achieveOption;
            achieveList.Add(tempAchieve);

            ii = i;
        }
    }

    public double powDouble(double b1, double exp)
    {
        return System.Math.Pow(b1, exp);
    }


}

/// <summary>
/// Fields of one ACHIEVE table row, filled by initAchieve.
/// </summary>
public class AchieveOption
{
    public int _seq;
    public int _id;
    public int _groupId;
    public string _icon;
    public string _name_K;
    public string _name_E;
    public string _desc_K;
    public string _desc_E;
    public string _dataName;
    public double _countValue;
    public int _rwdId;
    public int _rwdValue;
}

/// <summary>
/// One achievement group, with its options in table row order.
/// </summary>
public class Achieve
{
    public List<AchieveOption> options;
}
