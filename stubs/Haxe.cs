// Stand-in for the Haxe runtime (haxe.lang.DynamicObject, Reflect, Std, haxe.Json), which cannot
// be had here: anonymous objects with fields by name, and the calls the scripts make on them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace haxe.lang
{
    public class DynamicObject
    {
        internal readonly Dictionary<string, object> fields = new Dictionary<string, object>();
    }
}

namespace haxe
{
    public static class Json
    {
        /// <summary>Objects become DynamicObject, arrays object[], whole numbers int, other numbers double.</summary>
        public static object parse(string text)
        {
            using JsonDocument document = JsonDocument.Parse(text);
            return Read(document.RootElement);
        }

        private static object Read(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    lang.DynamicObject obj = new lang.DynamicObject();
                    foreach (JsonProperty property in element.EnumerateObject()) obj.fields[property.Name] = Read(property.Value);
                    return obj;
                case JsonValueKind.Array: return element.EnumerateArray().Select(Read).ToArray();
                case JsonValueKind.String: return element.GetString();
                case JsonValueKind.Number: return element.TryGetInt32(out int whole) ? whole : element.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}

public static class Reflect
{
    /// <summary>The field of a DynamicObject; null for null or a missing field.</summary>
    public static object field(object o, string field) =>
        o is haxe.lang.DynamicObject obj && obj.fields.TryGetValue(field, out object value) ? value : null;

    public static void setField(object o, string field, object value) => ((haxe.lang.DynamicObject)o).fields[field] = value;
}

public static class Std
{
    public static string @string(object value)
    {
        switch (value)
        {
            case null: return "null";
            case bool flag: return flag ? "true" : "false";
            case double number when number == Math.Floor(number) && !double.IsInfinity(number): return ((long)number).ToString(CultureInfo.InvariantCulture);
            case float number when number == Math.Floor(number) && !float.IsInfinity(number): return ((long)number).ToString(CultureInfo.InvariantCulture);
            case IFormattable formattable: return formattable.ToString(null, CultureInfo.InvariantCulture);
            default: return value.ToString();
        }
    }
}
