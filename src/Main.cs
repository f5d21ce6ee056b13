using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// The game's data, loaded from gde_data on first use; changes live in memory for the run.
/// </summary>
public class Main
{
    static Main sington;

    GDEUserDataData userData;
    Dictionary<int, GDELevelDataData> levels = new Dictionary<int, GDELevelDataData>();

    public static Main Sington()
    {
        if (sington == null)
        {
            sington = new Main();
            GDEDataManager.Init("gde_data");
        }
        return sington;
    }

    public GDEUserDataData GetUserData()
    {
        if (userData == null)
        {
            GDEDataManager.DataDictionary.TryGetCustom("UserData", out userData);
        }
        return userData;
    }

    /// <summary>
    /// Item "Level" + n, the same object on every call; null past the last level.
    /// </summary>
    public GDELevelDataData GetNowLevelData(int n)
    {
        GDELevelDataData data;
        if (!levels.TryGetValue(n, out data) && GDEDataManager.DataDictionary.TryGetCustom("Level" + n, out data))
        {
            levels[n] = data;
        }
        return data;
    }

    public List<string> GetKeysBySchema(string schema)
    {
        List<string> keys;
        GDEDataManager.GetAllDataKeysBySchema(schema, out keys);
        return keys;
    }
}
