// Stand-in for Easy Save 2: values kept by key in one JSON file under the persistent data folder, so
// they outlive a scene load and a restart.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class ES2
{
    static string FilePath => Path.Combine(Application.persistentDataPath, "es2.json");

    static Dictionary<string, JsonElement> Read() => File.Exists(FilePath)
        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
        : new Dictionary<string, JsonElement>();

    public static bool Exists(string key) => Read().ContainsKey(key);

    public static T Load<T>(string key) => Read()[key].Deserialize<T>();

    public static void Save<T>(T value, string key)
    {
        var all = Read();
        all[key] = JsonSerializer.SerializeToElement(value);
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FilePath, JsonSerializer.Serialize(all));
    }
}
