// Stand-in for the outside EncryptedPlayerPrefs helper: whole numbers kept in PlayerPrefs under a
// hashed key, masked and signed, so that no number is stored in plain. A value whose signature does
// not match reads as the default.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs
{
    public static int GetInt(string key) => GetInt(key, 0);

    public static int GetInt(string key, int defaultValue)
    {
        var stored = PlayerPrefs.GetString(Name(key), "").Split(':');
        if (stored.Length != 2 || !int.TryParse(stored[0], out int masked)) return defaultValue;
        int value = masked ^ Hash("mask:" + key);
        return stored[1] == Hash("sign:" + key + ":" + value).ToString("x8") ? value : defaultValue;
    }

    public static void SetInt(string key, int value) =>
        PlayerPrefs.SetString(Name(key), (value ^ Hash("mask:" + key)) + ":" + Hash("sign:" + key + ":" + value).ToString("x8"));

    private static string Name(string key) => "epp" + Hash("name:" + key).ToString("x8");

    private static int Hash(string text) => BitConverter.ToInt32(SHA256.HashData(Encoding.UTF8.GetBytes(text)), 0);
}
