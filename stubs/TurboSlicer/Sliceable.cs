// Stand-in for the Turbo Slicer package's Sliceable and SliceEventArgs: nothing is cut here; RaiseSliced is where the
// slicer would announce a cut of this object to the Sliced subscribers.
using System;
using UnityEngine;

public class SliceEventArgs : EventArgs {
}

public class Sliceable : MonoBehaviour {
	[field: NonSerialized]
	public event EventHandler<SliceEventArgs> Sliced;

	public void RaiseSliced() {
		EventHandler<SliceEventArgs> handler = Sliced;
		if (handler != null) handler(this, new SliceEventArgs());
	}
}
