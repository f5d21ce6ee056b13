// Stand-in for the Game Data Editor runtime: reads the items of a JSON TextAsset (item key -> fields, with a
// "schema" field) and fills data objects' public fields from them.
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public static class GDEDataManager
    {
        public static Dictionary<string, JsonElement> DataDictionary = new Dictionary<string, JsonElement>();

        /// <summary>Loads the items of the TextAsset at this Resources path.</summary>
        public static bool Init(string dataFilePath)
        {
            var asset = Resources.Load<TextAsset>(dataFilePath);
            if (asset == null)
                return false;
            DataDictionary = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(asset.text);
            return true;
        }

        public static bool GetAllDataKeysBySchema(string schema, out List<string> dataKeys)
        {
            dataKeys = new List<string>();
            foreach (var item in DataDictionary)
                if (item.Value.TryGetProperty("schema", out var s) && s.GetString() == schema)
                    dataKeys.Add(item.Key);
            return dataKeys.Count > 0;
        }
    }

    public static class DictionaryExtensions
    {
        /// <summary>A new T with its public fields filled from the item; false when the key is missing.</summary>
        public static bool TryGetCustom<T>(this Dictionary<string, JsonElement> data, string key, out T value) where T : new()
        {
            value = default(T);
            if (!data.TryGetValue(key, out var item))
                return false;
            value = new T();
            foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (item.TryGetProperty(field.Name, out var v))
                    field.SetValue(value, v.Deserialize(field.FieldType));
            return true;
        }
    }
}
