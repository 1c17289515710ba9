/*
 * Stores arrays and vectors in PlayerPrefs by packing each one into a single string. Numbers and
 * bools are joined with |, and strings with a newline unless a separator is given; reading splits
 * the string and converts each part back. Each Set method returns false without writing when the
 * array is empty or PlayerPrefs.SetString throws, and true otherwise. Each Get method returns an
 * empty array for a missing key. The overloads with defaultValue and defaultSize instead return
 * defaultSize copies of defaultValue. A key has to be read back with the same element type and
 * separator it was written with.
 */
using System;
using System.Text;
using UnityEngine;
/// <summary>
/// PlayerPrefs拓展
/// 2016.12.26
/// </summary>
public static class PlayerPrefsX
{
    /// <summary>
    /// Separator for bool, int and float arrays; a stored element's text must not contain it.
    /// </summary>
    private const string kSeparator = "|";
    /// <summary>
    /// Default separator for string arrays, so a string that holds a newline reads back as two
    /// elements.
    /// </summary>
    private const string kExtraSeparator = "\n";

    public static bool SetVector3(string key, Vector3 vector)
    {
        // For example, (1, 2.5, 0) is stored as the string 1|2.5|0.
        return SetFloatArray(key, new float[] { vector.x, vector.y, vector.z });
    }

    public static Vector3 GetVector3(string key)
    {
        float[] floatArray = GetFloatArray(key);
        // A missing key and a key with fewer than three values both give Vector3.zero; any values
        // beyond the third are ignored.
        if (floatArray.Length < 3)
        {
            return Vector3.zero;
        }

        return new Vector3(floatArray[0], floatArray[1], floatArray[2]);
    }

    public static bool SetBoolArray(string key, params bool[] boolArray)
    {
        // An empty array writes nothing, so any value already stored under the key stays.
        if (boolArray.Length == 0)
        {
            return false;
        }

        StringBuilder stringBuilder = new StringBuilder();
        // Every element except the last is followed by the separator, so true, false, true gives
        // True|False|True with no trailing |.
        for (int i = 0; i < boolArray.Length - 1; i++)
        {
            stringBuilder.Append(boolArray[i]).Append(kSeparator);
        }

        stringBuilder.Append(boolArray[boolArray.Length - 1]);

        try
        {
            PlayerPrefs.SetString(key, stringBuilder.ToString());
        }
        catch (Exception e)
        {
            Debug.Log(e);
            return false;
        }
        return true;
    }

    public static bool[] GetBoolArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] boolStrings = PlayerPrefs.GetString(key).Split(kSeparator[0]);
            bool[] boolValues = new bool[boolStrings.Length];

            for (int i = 0; i < boolStrings.Length; i++)
            {
                // Convert.ToBoolean accepts the True and False text that StringBuilder wrote; any
                // other text throws, and the Get methods here do not catch it.
                boolValues[i] = Convert.ToBoolean(boolStrings[i]);
            }

            return boolValues;
        }

        return new bool[0];
    }

    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetBoolArray(key);
        }

        // Only reached for a missing key; a stored key returns its own contents, whatever their
        // length.
        bool[] boolArray = new bool[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            boolArray[i] = defaultValue;
        }

        return boolArray;
    }

    public static bool SetIntArray(string key, params int[] intArray)
    {
        if (intArray.Length == 0)
        {
            return false;
        }

        StringBuilder stringBuilder = new StringBuilder();
        for (int i = 0; i < intArray.Length - 1; i++)
        {
            // For example, 3, 1, 4 is stored as 3|1|4.
            stringBuilder.Append(intArray[i]).Append(kSeparator);
        }

        stringBuilder.Append(intArray[intArray.Length - 1]);

        try
        {
            PlayerPrefs.SetString(key, stringBuilder.ToString());
        }
        catch (Exception e)
        {
            Debug.Log(e);
            return false;
        }

        return true;
    }

    public static int[] GetIntArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] intStrings = PlayerPrefs.GetString(key).Split(kSeparator[0]);
            int[] intValues = new int[intStrings.Length];
            for (int i = 0; i < intStrings.Length; i++)
            {
                // A part that is not an integer, or one outside the Int32 range, makes
                // Convert.ToInt32 throw.
                intValues[i] = Convert.ToInt32(intStrings[i]);
            }
            return intValues;
        }

        return new int[0];
    }

    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetIntArray(key);
        }

        int[] intArray = new int[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            intArray[i] = defaultValue;
        }

        return intArray;
    }

    public static bool SetFloatArray(string key, params float[] floatArray)
    {
        if (floatArray.Length == 0)
        {
            return false;
        }

        StringBuilder stringBuilder = new StringBuilder();
        for (int i = 0; i < floatArray.Length - 1; i++)
        {
            // Append formats each float with the current culture, and Convert.ToSingle also parses
            // with the current culture.
            stringBuilder.Append(floatArray[i]).Append(kSeparator);
        }

        stringBuilder.Append(floatArray[floatArray.Length - 1]);

        try
        {
            PlayerPrefs.SetString(key, stringBuilder.ToString());
        }
        catch (Exception e)
        {
            Debug.Log(e);
            return false;
        }

        return true;
    }

    public static float[] GetFloatArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] floatStrings = PlayerPrefs.GetString(key).Split(kSeparator[0]);
            float[] floatValues = new float[floatStrings.Length];
            for (int i = 0; i < floatStrings.Length; i++)
            {
                floatValues[i] = Convert.ToSingle(floatStrings[i]);
            }

            return floatValues;
        }

        return new float[0];
    }

    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetFloatArray(key);
        }

        float[] floatArray = new float[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            floatArray[i] = defaultValue;
        }

        return floatArray;
    }

    public static bool SetStringArray(string key, char separator, params string[] stringArray)
    {
        if (stringArray.Length == 0)
        {
            return false;
        }

        try
        {
            // string.Join puts the separator between elements; an element that contains the
            // separator is split into more elements when read back.
            PlayerPrefs.SetString(key, string.Join(separator.ToString(), stringArray));
        }
        catch (Exception e)
        {
            Debug.Log(e);
            return false;
        }

        return true;
    }

    public static bool SetStringArray(string key, params string[] stringArray)
    {
        if (!SetStringArray(key, kExtraSeparator[0], stringArray))
        {
            return false;
        }
        return true;
    }

    public static string[] GetStringArray(string key, char separator)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // The caller has to pass the same separator that was used when writing.
            return PlayerPrefs.GetString(key).Split(separator);
        }

        return new string[0];
    }

    public static string[] GetStringArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split(kExtraSeparator[0]);
        }

        return new string[0];
    }

    public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split(separator);
        }

        string[] stringArray = new string[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            stringArray[i] = defaultValue;
        }

        return stringArray;
    }

    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        // Uses the newline separator, matching the two-argument SetStringArray.
        return GetStringArray(key, kExtraSeparator[0], defaultValue, defaultSize);
    }
}
