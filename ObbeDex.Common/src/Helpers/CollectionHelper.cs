/*
 * Case-insensitive lookup helpers for lists of key/value pairs that serve as small ordered maps of
 * camera properties, file-name parts and numeric or text settings. Most comparisons turn both
 * sides to trimmed text and compare them ignoring case in the invariant culture, so a uint key 5
 * matches the argument 5, "5" or " 5 ". Each family has its own miss result: ContainKey and
 * ContainValue give false, GetValue gives the localized not-supported text or an empty string,
 * GetKey gives UInt32.MaxValue, the not-supported text or default(TKey), and FindByKey or
 * FindByValue fall back to the last pair or throw. Where a method calls ToString on its argument,
 * a null argument throws NullReferenceException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.Common.Helpers
{
	public static class CollectionHelper
	{
		#region ContainKeys

		public static bool ContainKey(this List<KeyValuePair<string, object>> list, object key)
		{
			// Both sides are trimmed, so a stored key " Iso" matches the argument "ISO".
			return list.Any(delegate(KeyValuePair<string, object> kvp) { return kvp.Key.Trim().Equals(key.ToString().Trim(), StringComparison.InvariantCultureIgnoreCase); });
		}

		public static bool ContainKey(this List<KeyValuePair<string, string>> list, string key)
		{
			// ToString with a culture returns a string unchanged, so this matches the same way as
			// the object overload above.
			return list.Any(delegate(KeyValuePair<string, string> kvp) { return kvp.Key.Trim().Equals(key.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim(), StringComparison.InvariantCultureIgnoreCase); });
		}

		public static KeyValuePair<string, object> FindByKey(this List<KeyValuePair<string, object>> list, object key)
		{
			// Unlike the numeric and string/string forms further down, this overload has no
			// last-pair fallback: a miss throws ArgumentOutOfRangeException even when the list is
			// not empty.
			foreach (var kvp in list)
			{
				var keyInList = kvp.Key.ToUpper().Trim();
				var keyToFind = key.ToString().ToUpper().Trim();
				if (keyInList.Equals(keyToFind, StringComparison.InvariantCultureIgnoreCase))
				{
					return kvp;
				}
			}
			throw new ArgumentOutOfRangeException(String.Format("FindByKey(List<KeyValuePair<uint, string>> list, {0})", key));
		}

		public static bool ContainKey(this List<KeyValuePair<CameraPropertyEnum, string>> list, CameraPropertyEnum key)
		{
			// Uses enum equality, while FindByKey and RemoveByKey below compare enum names as
			// text.
			return list.Any(kvp => kvp.Key.Equals(key));
		}


		public static KeyValuePair<CameraPropertyEnum, string> FindByKey(this List<KeyValuePair<CameraPropertyEnum, string>> list, CameraPropertyEnum key)
		{
			// Compares enum names as text; a miss throws instead of falling back to the last pair.
			foreach (var kvp in list)
			{
				var keyInList = kvp.Key.ToString().ToUpper().Trim();
				var keyToFind = key.ToString().ToUpper().Trim();
				if (keyInList.Equals(keyToFind, StringComparison.InvariantCultureIgnoreCase))
				{
					return kvp;
				}
			}
			throw new ArgumentOutOfRangeException(String.Format("FindByKey(List<KeyValuePair<CameraPropertyEnum, string>> list, {0})", key));
		}

		public static bool RemoveByKey(this List<KeyValuePair<CameraPropertyEnum, string>> list, CameraPropertyEnum key)
		{
			// Only the first matching pair is removed, and returning right after Remove matters:
			// continuing a foreach over a List that has just changed would throw
			// InvalidOperationException.
			foreach (var kvp in list)
			{
				if (kvp.Key.ToString().Trim().Equals(key.ToString().Trim(), StringComparison.InvariantCultureIgnoreCase))
				{
					list.Remove(kvp);
					return true;
				}
			}
			return false;
		}

		public static string GetValue(this List<KeyValuePair<CameraPropertyEnum, string>> list, CameraPropertyEnum key)
		{
			// ForEach visits every pair and overwrites value on each match, so with duplicate keys
			// the last pair wins; with no match the localized not-supported text is returned.
			var value = SystemText.Message_NotSupported;
			list.ForEach(delegate(KeyValuePair<CameraPropertyEnum, string> kvp)
			               {
			                   if (kvp.Key.Equals(key))
			                   {
			                       value = kvp.Value;
			                   }
			               });
			return value;
		}

		public static string GetValue(this List<KeyValuePair<FileNamePropertyEnum, string>> list, FileNamePropertyEnum key)
		{
			// Same last-match rule, but a miss or a null stored value gives an empty string.
			var value = "";
			list.ForEach(delegate(KeyValuePair<FileNamePropertyEnum, string> kvp)
			{
				if (kvp.Key.Equals(key))
				{
					value = kvp.Value ?? "";
				}
			});
			return value;
		}

		public static void AddOrReplaceByKey(this List<KeyValuePair<FileNamePropertyEnum, string>> list, FileNamePropertyEnum key, string value)
		{
			// At most one existing pair is removed before the append, so the replaced entry moves
			// to the end; if a duplicate of the key remains, GetValue still returns the new value
			// because its last match wins.
			RemoveByKey(list, key);
			list.Add(new KeyValuePair<FileNamePropertyEnum, string>(key, value));
		}

		public static bool RemoveByKey(this List<KeyValuePair<FileNamePropertyEnum, string>> list, FileNamePropertyEnum key)
		{
			foreach (var kvp in list)
			{
				if (kvp.Key.ToString().Trim().Equals(key.ToString().Trim(), StringComparison.InvariantCultureIgnoreCase))
				{
					list.Remove(kvp);
					return true;
				}
			}
			return false;
		}

		public static bool ContainKey(this List<KeyValuePair<uint, string>> list, object key)
		{
			// The uint key is compared as invariant-culture text, so key 200 matches the argument
			// 200, "200" or " 200 ". FindFirstOccurenceByKeys relies on this overload.
			return list.Any(delegate(KeyValuePair<uint, string> kvp) { return kvp.Key.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim().Equals(key.ToString().Trim(), StringComparison.InvariantCultureIgnoreCase); });
		}

		public static bool ContainKey(this List<KeyValuePair<int, string>> list, object key)
		{
			return list.Any(delegate(KeyValuePair<int, string> kvp) { return kvp.Key.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim().Equals(key.ToString().Trim(), StringComparison.InvariantCultureIgnoreCase); });
		}

		public static bool ContainKey(this List<KeyValuePair<int, int>> list, object key)
		{
			// Integer keys are compared as text as well, so key -1 matches the argument "-1".
			return list.Any(
				delegate(KeyValuePair<int, int> kvp) { return kvp.Key.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim().Equals(key.ToString().Trim(), StringComparison.InvariantCultureIgnoreCase); });
		}

		#endregion

		#region ContainValue

		public static bool ContainValue(this List<KeyValuePair<uint, string>> list, object value)
		{
			// The argument may be any object; stored "100 " matches the argument 100 once both
			// sides are trimmed.
			return list.Any(delegate(KeyValuePair<uint, string> kvp) { return kvp.Value.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim().Equals(value.ToString().Trim(), StringComparison.InvariantCultureIgnoreCase); });
		}

		public static bool ContainValue(this List<KeyValuePair<int, string>> list, object value)
		{
			return list.Any(delegate(KeyValuePair<int, string> kvp) { return kvp.Value.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim().Equals(value.ToString().Trim(), StringComparison.InvariantCultureIgnoreCase); });
		}

		public static bool ContainValue(this List<KeyValuePair<string, string>> list, object value)
		{
			return list.Any(
				delegate(KeyValuePair<string, string> kvp) { return kvp.Value.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim().Equals(value.ToString().Trim(), StringComparison.InvariantCultureIgnoreCase); });
		}

		#endregion

		#region RemoveByValue

		public static bool RemoveByValue(this List<KeyValuePair<uint, string>> list, object value)
		{
			foreach (var kvp in list)
			{
				// Removes only the first pair with a matching value; the early return stops the
				// loop before it goes on over the changed list.
				if (kvp.Value.Trim().Equals(value.ToString().Trim(), StringComparison.InvariantCultureIgnoreCase))
				{
					list.Remove(kvp);
					return true;
				}
			}
			return false;
		}

		#endregion

		#region RemoveByKey

		public static bool RemoveByKey(this List<KeyValuePair<uint, string>> list, object key)
		{
			foreach (var kvp in list)
			{
				if (kvp.Key.ToString().Trim().Equals(key.ToString().Trim(), StringComparison.InvariantCultureIgnoreCase))
				{
					list.Remove(kvp);
					return true;
				}
			}
			return false;
		}

		#endregion

		#region FindByKey

		public static KeyValuePair<uint, string> FindByKey(this List<KeyValuePair<uint, string>> list, object key)
		{
			foreach (var kvp in list)
			{
				var keyInList = kvp.Key.ToString().ToUpper().Trim();
				var keyToFind = key.ToString().ToUpper().Trim();
				if (keyInList.Equals(keyToFind, StringComparison.InvariantCultureIgnoreCase))
				{
					return kvp;
				}
			}
      // On a miss in a non-empty list the last pair is returned, not an error: keys 1, 2, 3 and
      // lookup 9 give the pair with key 3. Only an empty list throws.
      if (list.Count > 0) return list[list.Count - 1];
		  throw new ArgumentOutOfRangeException(String.Format("FindByKey(List<KeyValuePair<uint, string>> list, {0})", key));
		}

		public static KeyValuePair<int, string> FindByKey(this List<KeyValuePair<int, string>> list, object key)
		{
			foreach (var kvp in list)
			{
				var keyInList = kvp.Key.ToString().ToUpper().Trim();
				var keyToFind = key.ToString().ToUpper().Trim();
				if (keyInList.Equals(keyToFind, StringComparison.InvariantCultureIgnoreCase))
				{
					return kvp;
				}
			}
			if (list.Count > 0) return list[list.Count - 1];
      throw new ArgumentOutOfRangeException(String.Format("FindByKey(List<KeyValuePair<int, string>> list, {0})", key));
		}

		public static KeyValuePair<int, int> FindByKey(this List<KeyValuePair<int, int>> list, object key)
		{
			// Same matching as the loop forms, written as a query; the loop body returns the first
			// pair that passes the filter.
			foreach (var kvp in list.Select(x => new { kvp = x, key = x.Key.ToString(System.Globalization.CultureInfo.InvariantCulture).ToUpper().Trim() }).Select(a => new { a, xkey = key.ToString().ToUpper().Trim() }).Where(a => a.a.key.Equals(a.xkey, StringComparison.InvariantCultureIgnoreCase)).Select(a => a.a.kvp))
			{
				return kvp;
			}
			if (list.Count > 0) return list[list.Count - 1];
			throw new ArgumentOutOfRangeException(String.Format("FindByKey(List<KeyValuePair<int, int>> list, {0})", key));
		}

		public static KeyValuePair<string, string> FindByKey(this List<KeyValuePair<string, string>> list, object key)
		{
			foreach (var kvp in list)
			{
				var keyInList = kvp.Key.ToString().ToUpper().Trim();
				var keyToFind = key.ToString().ToUpper().Trim();
				if (keyInList.Equals(keyToFind, StringComparison.InvariantCultureIgnoreCase))
				{
					return kvp;
				}
			}
			if (list.Count > 0) return list[list.Count - 1];
			throw new ArgumentOutOfRangeException(String.Format("FindByKey(List<KeyValuePair<int, string>> list, {0})", key));
		}

		#endregion

		#region FindByValue

		public static KeyValuePair<string, string> FindByValue(this List<KeyValuePair<string, string>> list, object value)
		{
			foreach (var kvp in list)
			{
				// Same fallback rule as FindByKey, applied to values: first value match, else the
				// last pair, else a throw on an empty list.
				var keyInList = kvp.Value.ToUpper().Trim();
				var keyToFind = value.ToString().ToUpper().Trim();
				if (keyInList.Equals(keyToFind, StringComparison.InvariantCultureIgnoreCase))
				{
					return kvp;
				}
			}
			if (list.Count > 0) return list[list.Count - 1];
			throw new ArgumentOutOfRangeException(String.Format("FindByValue(List<KeyValuePair<int, string>> list, {0})", value));
		}

		public static KeyValuePair<int, string> FindByValue(this List<KeyValuePair<int, string>> list, object value)
		{
			foreach (var kvp in list)
			{
				var keyInList = kvp.Value.ToUpper().Trim();
				var keyToFind = value.ToString().ToUpper().Trim();
				if (keyInList.Equals(keyToFind, StringComparison.InvariantCultureIgnoreCase))
				{
					return kvp;
				}
			}
      if (list.Count > 0) return list[list.Count - 1];
			throw new ArgumentOutOfRangeException(String.Format("FindByValue(List<KeyValuePair<int, string>> list, {0})", value));
		}

		/// <summary>
		/// Finds the by value.
		/// </summary>
		/// <param name="list">The list.</param>
		/// <param name="value">The value to find in a list of pairs.</param>
		/// <returns>The first pair whose value is identical to the value to find. If not found, return the last pair in the list.</returns>
		public static KeyValuePair<uint, string> FindByValue(this List<KeyValuePair<uint, string>> list, object value)
		{
			foreach (var kvp in list)
			{
				var keyInList = kvp.Value.ToUpper().Trim();
				var keyToFind = value.ToString().ToUpper().Trim();
				if (keyInList.Equals(keyToFind, StringComparison.InvariantCultureIgnoreCase))
				{
					return kvp;
				}
			}
      if (list.Count > 0) return list[list.Count - 1];
      throw new ArgumentOutOfRangeException(String.Format("FindByValue(List<KeyValuePair<string, string>> list, {0})", value));
		}

		#endregion

		#region GetKey by its value

		public static uint GetKey(this List<KeyValuePair<uint, string>> list, string value)
		{
			// UInt32.MaxValue is the miss result; the value must match exactly apart from case,
			// with no trimming, and the break keeps the first match.
			var key = UInt32.MaxValue;
			foreach (var pair in list.Where(kvp => kvp.Value.Equals(value, StringComparison.InvariantCultureIgnoreCase)))
			{
				key = pair.Key;
				break;
			}
			return key;
		}

		public static string GetValue(this List<KeyValuePair<uint, string>> list, uint key)
		{
			// The last pair with a matching key wins, as in the other ForEach-based GetValue
			// forms.
			var value = SystemText.Message_NotSupported;
			list.ForEach(delegate(KeyValuePair<uint, string> kvp)
			{
				if (kvp.Key.Equals(key))
				{
					value = kvp.Value;
				}
			});
			return value;
		}

		public static string GetKey(this List<KeyValuePair<string, string>> list, string value)
		{
			// Unlike the uint GetKey above, ForEach keeps the last pair whose value matches, and a
			// miss returns the not-supported text in place of a key.
			var key = SystemText.Message_NotSupported;
			list.ForEach(delegate(KeyValuePair<string, string> kvp)
			{
				if (kvp.Value.Equals(value, StringComparison.InvariantCultureIgnoreCase))
				{
					key = kvp.Key;
				}
			});
			return key;
		}

		public static string GetValue(this List<KeyValuePair<string, string>> list, string key)
		{
			var value = SystemText.Message_NotSupported;
			list.ForEach(delegate(KeyValuePair<string, string> kvp)
			{
				// The key is compared ignoring case but without trimming.
				if (kvp.Key.Equals(key, StringComparison.InvariantCultureIgnoreCase))
				{
					value = kvp.Value;
				}
			});
			return value;
		}

		public static uint GetKey(Hashtable hashtable, string value)
		{
			// Hashtable enumeration order is unspecified, so when several entries hold equal
			// values, which key is returned is not fixed; Convert.ToUInt32 throws if that key
			// cannot be converted, and a miss gives UInt32.MaxValue.
			foreach (var keypair in hashtable.Cast<DictionaryEntry>().Where(
				keypair => keypair.Value.ToString().Equals(value, StringComparison.InvariantCultureIgnoreCase)))
			{
				return Convert.ToUInt32(keypair.Key);
			}
			return UInt32.MaxValue;
		}

		#endregion

		#region FindFirstOccurenceByKeys

		public static uint FindFirstOccurenceByKeys(this List<KeyValuePair<uint, string>> list, List<uint> keys)
		{
			// Candidate keys are tried in the caller's order, not the list's, so keys {7, 3}
			// against a list holding 3 and 7 return 7; UInt32.MaxValue means none was found.
			foreach (var i in keys)
			{
				if (ContainKey(list, i))
				{
					return i;
				}
			}
			return UInt32.MaxValue;
		}

		#endregion

		#region Generic forms over any collection of pairs

		/// <summary>
		/// Same rule as the list forms: the last pair whose key matches wins, and a miss gives the
		/// localized "not supported" text.
		/// </summary>
		public static string GetValue<TKey>(ICollection<KeyValuePair<TKey, string>> collection, TKey key)
		{
			var value = SystemText.Message_NotSupported;
			// Static Equals accepts null on either side, and keys are compared by equality rather
			// than as text.
			foreach (var kvp in collection.Where(kvp => Equals(kvp.Key, key)))
			{
				value = kvp.Value;
			}
			return value;
		}

		/// <summary>
		/// Values compare as trimmed text, ignoring case.
		/// </summary>
		public static bool ContainValue<TKey, TValue>(ICollection<KeyValuePair<TKey, TValue>> collection, object value)
		{
			return collection.Any(kvp => SameText(kvp.Value, value));
		}

		/// <summary>
		/// Falls back to the last pair on a miss, as the list forms do; only an empty collection
		/// throws.
		/// </summary>
		public static KeyValuePair<TKey, TValue> FindByValue<TKey, TValue>(ICollection<KeyValuePair<TKey, TValue>> collection, object value)
		{
			// The fallback is the last pair in the collection's enumeration order.
			foreach (var kvp in collection.Where(kvp => SameText(kvp.Value, value)))
			{
				return kvp;
			}
			if (collection.Count > 0) return collection.Last();
			throw new ArgumentOutOfRangeException(String.Format("FindByValue(ICollection<KeyValuePair<TKey, TValue>> collection, {0})", value));
		}

		/// <summary>
		/// Key of the first pair whose value matches; default(TKey) on a miss.
		/// </summary>
		public static TKey GetKey<TKey, TValue>(ICollection<KeyValuePair<TKey, TValue>> collection, object value)
		{
			// On a miss, uint keys give 0 and string keys give null, not the sentinels of the list
			// forms.
			return collection.Where(kvp => SameText(kvp.Value, value)).Select(kvp => kvp.Key).FirstOrDefault();
		}

		private static bool SameText(object left, object right)
		{
			// Stored " Auto" matches the argument "AUTO", and a null on either side never matches,
			// so pairs with null values are skipped by every generic form.
			return left != null && right != null && left.ToString().Trim().Equals(right.ToString().Trim(), StringComparison.InvariantCultureIgnoreCase);
		}

		#endregion
	}
}
