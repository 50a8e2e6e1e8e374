// Stand-in for the analytics service's client: its send queue. Items are kept in order in memory
// and each is written to the log; nothing is sent anywhere.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

/// <summary>
/// Queued analytics items, oldest first. Items lists them; Clear empties the queue.
/// </summary>
public static class GA_Queue {

	/// <summary>
	/// One queued item: its category and a copy of its fields (key -> value as given).
	/// </summary>
	public sealed class Item {
		private readonly GA_Submit.CategoryType category;
		private readonly IReadOnlyDictionary<string, object> fields;
		private readonly bool option;

		internal Item(GA_Submit.CategoryType category, IReadOnlyDictionary<string, object> fields, bool option) {
			this.category = category;
			this.fields = fields;
			this.option = option;
		}

		public GA_Submit.CategoryType Category {
			get { return category; }
		}

		public IReadOnlyDictionary<string, object> Fields {
			get { return fields; }
		}

		/// <summary>The third AddItem argument, kept as given; the stand-in does not act on it.</summary>
		public bool Option {
			get { return option; }
		}

		/// <summary>
		/// E.g. "GA_User: birth_year=1990, gender=M", keys in ordinal order.
		/// </summary>
		public override string ToString() {
			IEnumerable<string> parts = fields.Keys.OrderBy(k => k, System.StringComparer.Ordinal)
				.Select(k => k + "=" + fields[k]);
			return category + ": " + string.Join(", ", parts);
		}
	}

	private static readonly object gate = new object();
	private static readonly List<Item> items = new List<Item>();

	/// <summary>
	/// A snapshot of the queue, oldest first; later additions do not change it.
	/// </summary>
	public static IReadOnlyList<Item> Items {
		get {
			lock (gate) {
				return items.ToArray();
			}
		}
	}

	/// <summary>
	/// Copies the fields (a null table counts as empty), appends the item and logs
	/// "GA queued " + the item.
	/// </summary>
	public static void AddItem(Hashtable parameters, GA_Submit.CategoryType type, bool option) {
		Dictionary<string, object> fields = new Dictionary<string, object>();
		if (parameters != null) {
			foreach (DictionaryEntry entry in parameters) {
				fields[entry.Key.ToString()] = entry.Value;
			}
		}
		Item item = new Item(type, new ReadOnlyDictionary<string, object>(fields), option);
		lock (gate) {
			items.Add(item);
		}
		UnityEngine.Debug.Log("GA queued " + item);
	}

	/// <summary>
	/// Empties the queue (for tests and runs that start over).
	/// </summary>
	public static void Clear() {
		lock (gate) {
			items.Clear();
		}
	}
}
