// Small working replacement, written from its callers, of a save-game asset's static API:
// SaveGame writes the current level and each object's name, active state and position into
// PlayerPrefs under the given name, then saves.
using System.Linq;
using UnityEngine;

public static class LevelSerializer
{
    public static void SaveGame(string name)
    {
        var lines = Engine.objects.Select(g => g.name + "|" + g.activeSelf + "|" + g.transform.position);
        PlayerPrefs.SetString(name, string.Join("\n", new[] { Application.loadedLevelName }.Concat(lines)));
        PlayerPrefs.Save();
    }
}
