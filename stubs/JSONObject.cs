// Stand-in for the JSONObject library (outside JSON library, replacement): parsing is handed to System.Text.Json.
// An array or object gives its items (values) by index and Count; a string (or number, or bool) gives its text as str.
// Text that is not JSON gives an empty object (Count 0).
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
    readonly List<JSONObject> list = new List<JSONObject>();
    public string str;

    public JSONObject(string text)
    {
        try { using JsonDocument d = JsonDocument.Parse(text ?? ""); Fill(d.RootElement); }
        catch (JsonException) { }
    }

    JSONObject(JsonElement e) => Fill(e);

    void Fill(JsonElement e)
    {
        if (e.ValueKind == JsonValueKind.Array)
            foreach (JsonElement x in e.EnumerateArray()) list.Add(new JSONObject(x));
        else if (e.ValueKind == JsonValueKind.Object)
            foreach (JsonProperty p in e.EnumerateObject()) list.Add(new JSONObject(p.Value));
        else if (e.ValueKind != JsonValueKind.Null)
            str = e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
    }

    public int Count => list.Count;
    public JSONObject this[int index] => list[index];
}
