// Stand-in for the analytics service's client: its send queue. Items are kept in order in memory
// and each is written to the log; nothing is sent anywhere.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Queued analytics items, oldest first.
/// </summary>
public static class GA_Queue {

	/// <summary>
	/// One queued item: its category and a copy of its fields.
	/// </summary>
	public sealed class Item {
		public readonly GA_Submit.CategoryType Category;
		public readonly Dictionary<string, object> Fields = new Dictionary<string, object>();

		internal Item(GA_Submit.CategoryType category) {
			Category = category;
		}

		/// <summary>
		/// E.g. "GA_User: birth_year=1990, gender=M", keys in ordinal order.
		/// </summary>
		public override string ToString() {
			return Category + ": " + string.Join(", ", Fields.Keys.OrderBy(k => k, System.StringComparer.Ordinal).Select(k => k + "=" + Fields[k]));
		}
	}

	private static readonly List<Item> items = new List<Item>();

	public static IReadOnlyList<Item> Items {
		get { return items.ToArray(); }
	}

	/// <summary>
	/// Appends the item with a copy of its fields and logs "GA queued " + the item.
	/// </summary>
	public static void AddItem(Hashtable parameters, GA_Submit.CategoryType type, bool option) {
		Item item = new Item(type);
		foreach (DictionaryEntry entry in parameters) {
			item.Fields[entry.Key.ToString()] = entry.Value;
		}
		items.Add(item);
		UnityEngine.Debug.Log("GA queued " + item);
	}

	/// <summary>
	/// Empties the queue, for a run that starts over.
	/// </summary>
	public static void Clear() {
		items.Clear();
	}
}
