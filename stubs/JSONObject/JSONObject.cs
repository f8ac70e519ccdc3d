// Stand-in for the JSONObject helper library: parses a JSON text and reads its fields, numbers and strings.
using System.Text.Json;

public class JSONObject
{
	readonly JsonElement m_value;
	readonly string m_text;

	public JSONObject(string text)
	{
		m_text = text;
		try { using (JsonDocument doc = JsonDocument.Parse(text)) m_value = doc.RootElement.Clone(); }
		catch (JsonException) { }
	}

	JSONObject(JsonElement value) { m_value = value; m_text = value.GetRawText(); }

	public bool HasField(string name)
	{
		return m_value.ValueKind == JsonValueKind.Object && m_value.TryGetProperty(name, out _);
	}

	public JSONObject GetField(string name)
	{
		return m_value.ValueKind == JsonValueKind.Object && m_value.TryGetProperty(name, out JsonElement v) ? new JSONObject(v) : null;
	}

	public float n { get { return m_value.ValueKind == JsonValueKind.Number ? m_value.GetSingle() : 0f; } }

	public string str { get { return m_value.ValueKind == JsonValueKind.String ? m_value.GetString() : null; } }

	public override string ToString() { return m_text; }
}
