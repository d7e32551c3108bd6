using UnityEngine;

/// <summary>
/// Optionally sets the renderer sort order and destroys the object after timeLife seconds.
/// </summary>
public class SortingLayer : MonoBehaviour {
	
	public bool IsSortLayer=false;
	public bool IsDestroy=false;
	
	public int layer;
	public float timeLife;
	
	void Awake(){
		
		if(IsSortLayer){
			GetComponent<Renderer>().sortingOrder = layer;
		}
		
		if(IsDestroy){
			// Scheduled in Awake, so the lifetime counts from when the object is created.
			Invoke("Kill", timeLife);
		}
		
	}
	
	void Kill(){
		Destroy(gameObject);
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
