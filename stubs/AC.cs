// A small working replacement for the parts of AC's save system that src/AC calls; not AC itself.
using System;
using System.Text.Json;
using UnityEngine;

namespace AC
{
    public abstract class Remember : MonoBehaviour
    {
        public int constantID;
        public bool savePrevented;
        public bool SavePrevented { get => savePrevented; set => savePrevented = value; }

        public abstract string SaveData();
        public abstract void LoadData(string stringData);
    }

    [Serializable]
    public class RememberData
    {
        public int objectID;
        public bool savePrevented;
    }

    public static class Serializer
    {
        static readonly JsonSerializerOptions options = new() { IncludeFields = true };

        public static string SaveScriptData<T>(T data) where T : RememberData => JsonSerializer.Serialize(data, options);

        // Data that can't be read gives null.
        public static T LoadScriptData<T>(string stringData) where T : RememberData
        {
            try { return JsonSerializer.Deserialize<T>(stringData, options); }
            catch (JsonException) { return null; }
        }
    }

    public class ArrangingPuzzlePiece : MonoBehaviour
    {
        public int currentSlot;
        public Vector3 originalPosition;

        public ArrangingPuzzlePieceData SaveData(ArrangingPuzzlePieceData data)
        {
            data.currentSlot = currentSlot;
            data.originalPositionX = originalPosition.x;
            data.originalPositionY = originalPosition.y;
            data.originalPositionZ = originalPosition.z;
            return data;
        }

        public void LoadData(ArrangingPuzzlePieceData data)
        {
            currentSlot = data.currentSlot;
            originalPosition = new Vector3(data.originalPositionX, data.originalPositionY, data.originalPositionZ);
        }
    }
}
