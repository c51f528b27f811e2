using System.IO;
using UnityEngine;

/// <summary>
/// Reads a file's bytes: a path inside the game's resources, else a path on disk.
/// </summary>
public static class FileUtility
{
    public static byte[] GetBytes(string path)
    {
        TextAsset asset = Resources.Load(path) as TextAsset;
        return asset != null ? asset.bytes : File.ReadAllBytes(path);
    }
}
