using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public static class RYUtilities
{
    /// <summary>
    /// Whether the device is a low-end one, which gets no HUD animations.
    /// </summary>
    public static bool IS_LOW_END { get; set; }

    /// <summary>
    /// The class of the device's screen: a screen narrower than 720 pixels is small.
    /// </summary>
    public static DeviceResolution DEVICE_RESOLUTION
    {
        get { return Screen.width < 720 ? DeviceResolution.eSmallResolution : DeviceResolution.eNormalResolution; }
    }

    public static void LogText(string text)
    {
        Debug.Log(text);
    }

    /// <summary>
    /// Puts the parts under the panel, as a screen's prefab nests them (see the screens' Templates
    /// files: the blank prefab puts every part directly under the screen).
    /// </summary>
    public static void PlaceIn(Transform panel, params Component[] parts)
    {
        foreach (Component part in parts)
        {
            part.transform.SetParent(panel);
        }
    }

    /// <summary>
    /// Pairs up an analytics event's parameters given as name, value, name, value...
    /// </summary>
    public static Dictionary<string, object> ToParameters(object[] namesAndValues)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
        {
            parameters[(string)namesAndValues[i]] = namesAndValues[i + 1];
        }
        return parameters;
    }

    /// <summary>
    /// Whether the screen is a tall one (2:1 or taller), as on an iPhone X.
    /// </summary>
    public static bool IsDeviceIPhoneX()
    {
        return Screen.height >= 2 * Screen.width;
    }

    public static bool IsHighDisplayAndroidDevice()
    {
        return Screen.height >= 2 * Screen.width;
    }

    /// <summary>
    /// A countdown as hours:minutes:seconds, e.g. "47:05:09".
    /// </summary>
    public static string timeDisplay(TimeSpan time)
    {
        return string.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
    }

    /// <summary>
    /// A countdown as days, hours, minutes and, with showSeconds, seconds, e.g. "2d 23h 59m 58s".
    /// </summary>
    public static string timeDisplayWithDHMS(TimeSpan time, bool showSeconds)
    {
        string text = string.Format("{0}d {1}h {2}m", time.Days, time.Hours, time.Minutes);
        return showSeconds ? text + " " + time.Seconds + "s" : text;
    }

    /// <summary>
    /// Reads a data table from Resources.
    /// </summary>
    public static Dictionary<string, object> LoadTable(string name)
    {
        return (Dictionary<string, object>)DeserializeJson(Resources.Load<TextAsset>(name).text);
    }

    /// <summary>
    /// Reads JSON text into dictionaries (in their key order), lists, strings, bools, longs and doubles.
    /// </summary>
    public static object DeserializeJson(string json)
    {
        using (JsonDocument document = JsonDocument.Parse(json))
        {
            return FromJson(document.RootElement);
        }
    }

    static object FromJson(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    dictionary[property.Name] = FromJson(property.Value);
                }
                return dictionary;
            case JsonValueKind.Array:
                return element.EnumerateArray().Select(FromJson).ToList();
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.Number:
                long integer;
                return element.TryGetInt64(out integer) ? integer : (object)element.GetDouble();
            case JsonValueKind.True:
            case JsonValueKind.False:
                return element.GetBoolean();
        }
        return null;
    }
}
