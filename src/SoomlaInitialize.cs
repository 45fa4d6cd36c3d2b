using UnityEngine;
using Soomla.Store;

public class SoomlaInitialize : MonoBehaviour {
 
	private static CoinStoreEventHandler handler;

	// Use this for initialization
	void Start () 
	{
		// The static field keeps subscription and store initialization to once per process. The
		// handler is built before Initialize so it receives the initialized event.
		if(handler==null){
			handler = new CoinStoreEventHandler();
			SoomlaStore.Initialize(new CoinAssets());
		}
		
	}
		
	// Update is called once per frame
	void Update () {
	
	}

	
}
