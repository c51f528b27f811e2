/*
 * An ArrayList whose add and remove overrides just defer to the base class, plus a Sort that
 * bubble-sorts in place using a comparison supplied by the caller.
 */
using System.Collections;

public class ListCollection : ArrayList{

	public delegate int CompareFunc (object left, object right);

	public ListCollection () { }

	public ListCollection (ICollection c) : base (c) { }

	public new int Add (object value) {
		int i = base.Add (value);

		return i;
	}

	public new void RemoveAt (int index) {
		object obj = this[index];
		base.RemoveAt (index);
	}
	public new void Remove (object obj) {
		base.Remove(obj);
	}
	
	public new void Clear () {
		base.Clear ();
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.Diagnostics.DebuggerHidden]
	public void Sort (CompareFunc comparer) {
		int start = 0;
		int end = Count - 1;
		bool inOrder = true;

		while (inOrder) {
			inOrder = false;

			for (int i = start; i < end; i++) {
				if (comparer(this[i], this[i + 1]) > 0) {
					object tmp = this[i];
					this[i] = this[i + 1];
					this[i + 1] = tmp;
					inOrder = true;
				} else if (!inOrder) {
					start = (i == 0) ? 0 : i - 1;
				}
			}
		}
	}
}
