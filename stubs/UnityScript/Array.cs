// Stand-in for UnityScript's growable Array (the engine maker's, not served here): a list of
// values with the members the game's scripts call.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : CollectionBase
	{
		public Array() { }
		public Array(params object[] values) { foreach (object v in values) List.Add(v); }

		public object this[int index] { get { return List[index]; } set { List[index] = value; } }
		public int length { get { return Count; } }
		public void Push(object value) { List.Add(value); }
		public void push(object value) { List.Add(value); }
		public override string ToString() { string s = ""; foreach (object v in List) s += (s.Length > 0 ? "," : "") + v; return s; }
	}
}
