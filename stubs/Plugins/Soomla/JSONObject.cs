/*
 * Stand-in for JSONObject, the small JSON tree that Soomla Profile ships and hands out (app
 * requests, profiles). Create parses a text, the indexer reads and sets fields by name, str holds a
 * string value, and ToString prints compact JSON (strings quoted). A text that does not parse gives
 * a NULL object, as the original does.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

public class JSONObject
{
    public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

    public Type type = Type.NULL;

    /// <summary>
    /// The value of a STRING.
    /// </summary>
    public string str;

    // The literal text of a NUMBER or BOOL; the field names and values of an OBJECT; the items of
    // an ARRAY.
    string _literal;
    readonly List<string> _keys = new List<string>();
    readonly List<JSONObject> _list = new List<JSONObject>();

    static readonly JsonSerializerOptions _printOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public static JSONObject Create(string text)
    {
        try
        {
            using (JsonDocument document = JsonDocument.Parse(text ?? string.Empty))
            {
                return FromElement(document.RootElement);
            }
        }
        catch (JsonException)
        {
            return new JSONObject();
        }
    }

    static JSONObject FromElement(JsonElement element)
    {
        JSONObject result = new JSONObject();
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                result.type = Type.OBJECT;
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    result._keys.Add(property.Name);
                    result._list.Add(FromElement(property.Value));
                }
                break;
            case JsonValueKind.Array:
                result.type = Type.ARRAY;
                foreach (JsonElement item in element.EnumerateArray())
                {
                    result._list.Add(FromElement(item));
                }
                break;
            case JsonValueKind.String:
                result.type = Type.STRING;
                result.str = element.GetString();
                break;
            case JsonValueKind.Number:
                result.type = Type.NUMBER;
                result._literal = element.GetRawText();
                break;
            case JsonValueKind.True:
            case JsonValueKind.False:
                result.type = Type.BOOL;
                result._literal = element.GetRawText();
                break;
        }
        return result;
    }

    public bool HasField(string name)
    {
        return type == Type.OBJECT && _keys.Contains(name);
    }

    /// <summary>
    /// Null for a missing field or when this is not an OBJECT; setting a missing field adds it.
    /// </summary>
    public JSONObject this[string name]
    {
        get
        {
            int index = type == Type.OBJECT ? _keys.IndexOf(name) : -1;
            return index < 0 ? null : _list[index];
        }
        set
        {
            if (type != Type.OBJECT)
                return;
            int index = _keys.IndexOf(name);
            if (index < 0)
            {
                _keys.Add(name);
                _list.Add(value);
            }
            else
            {
                _list[index] = value;
            }
        }
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        Print(builder);
        return builder.ToString();
    }

    void Print(StringBuilder builder)
    {
        switch (type)
        {
            case Type.STRING:
                builder.Append(JsonSerializer.Serialize(str, _printOptions));
                break;
            case Type.NUMBER:
            case Type.BOOL:
                builder.Append(_literal);
                break;
            case Type.OBJECT:
            case Type.ARRAY:
                builder.Append(type == Type.OBJECT ? '{' : '[');
                for (int i = 0; i < _list.Count; i++)
                {
                    if (i > 0)
                        builder.Append(',');
                    if (type == Type.OBJECT)
                        builder.Append(JsonSerializer.Serialize(_keys[i], _printOptions)).Append(':');
                    if (_list[i] == null)
                        builder.Append("null");
                    else
                        _list[i].Print(builder);
                }
                builder.Append(type == Type.OBJECT ? '}' : ']');
                break;
            default:
                builder.Append("null");
                break;
        }
    }
}
