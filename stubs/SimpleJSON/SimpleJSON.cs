// Stand-in for the SimpleJSON library: a node that reads as an int.
namespace SimpleJSON {
	/// <summary>A node with no value reads 0.</summary>
	public class JSONNode {
		public virtual int AsInt => 0;
	}

	public class JSONData : JSONNode {
		readonly int value;

		public JSONData (int value) {
			this.value = value;
		}

		public override int AsInt => value;
	}
}
