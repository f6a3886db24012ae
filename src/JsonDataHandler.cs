using UnityEngine;
using LitJson;

/// <summary>
/// The orders of the fast-food kitchen, from Resources/OrdersFF.json: an "Orders List" sorted by the level that opens each
/// order, each with its Items and Coins.
/// </summary>
public static class JsonDataHandler {

	public static JsonData orderDataFF = JsonMapper.ToObject (Resources.Load<TextAsset> ("OrdersFF").text);
}
