using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class ToolController : MonoBehaviour {

	[HideInInspector]
	private int currentTool;
	
	private List<Vector3> tools;

	private Vector3 origin;
	private bool hold;
	private Vector3 currentPos=Vector3.zero;
	public GameObject[] UI;
	
	public float dx=1;
	
	public EaseType type = EaseType.EaseInOutBack;
	
	public int lv=1;
	

	void Start () 
	{
		// tools stays null until this tween completes and init runs; touches wait for it.
		TweenParms parms = new TweenParms();
		parms.Prop("position", Vector3.zero);
		parms.OnComplete(init);
        parms.Ease(EaseType.Linear);
        HOTween.To(this.transform,1,parms);
	}
	
	public void init()
	{
		tools =  new List<Vector3>();
		foreach(Transform t in transform)
		{
			Vector3 v = t.position;
			Vector3 pos= this.transform.position;
			v.z=pos.z;
			// Stores the negated child position: moving the strip to -v brings that child to the
			// world origin, e.g. a child at x=2 gives a target x of -2.
			tools.Add(-v);
		}
	}
	
	void OnMouseDown () 
	{
		// Until the start tween ends and init runs there are no slots, so a touch is ignored.
		if(tools == null) return;
		// Stops any running ease so the drag does not fight the tween.
		HOTween.Kill(this.transform);
		origin =getMousePosition();
		hold=true;
	}
	
	void OnMouseUp()
	{
		if(tools == null) return;
		hold=false;
		okGetTooL();
	}
	
	

	// Update is called once per frame
	void Update () 
	{
		if(hold)
		{
			// Applies only the horizontal mouse delta since the previous frame.
			this.transform.position+= Vector3.right * (getMousePosition().x - origin.x);
			origin =getMousePosition();
		}
		

	}
	
	
	public Vector3 getMousePosition()
	{
		return Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}
	
	public void okGetTooL()
	{
		Vector3 r = currentPos;
		Vector3 e = this.transform.position;		
		
		
		// Dragging right by more than dx steps one slot back, dragging left steps one forward;
		// smaller drags snap back to the current slot.
		if(e.x-r.x >dx)
		{
			currentTool--;
		}
		else
		if(e.x-r.x <-dx)
		{
			currentTool++;
		}
		
		if(currentTool<=0)
		{
			currentTool=0;
		}
		
		if(currentTool>=tools.Count)
		{
			currentTool=tools.Count-1;
		}
		
		Debug.Log(currentTool);
				
		if(lv ==3)
			{
			}
	

		MoveTo(tools[currentTool]);
	}
	
	
	public int getToolId()
	{
		float x = this.transform.position.x;
		
		for(int i=tools.Count-1;i>=0;i--)
		{
			if(x <tools[i].x)
			{
				if(i<tools.Count-1)
				{
					// Twice the distance from the midpoint of slots i and i+1; a positive value
					// means x is nearer slot i+1.
					float dt = tools[i+1].x + tools[i].x -2*x;	
					if(dt >0 )
					{
						return i+1;
					}
					else
					return i;
				}
				else
				{
					
					return tools.Count-1;
				}
			}
			
		}
	
	
		return 0;
	}
	
	
	
	public void MoveTo(Vector3 v)
	{
		// Set now as well, so a snap cut short by a new touch still counts from its slot.
		currentPos = v;
		TweenParms parms = new TweenParms();
		parms.Prop("position",v);
		parms.OnComplete(_EndMove);
		parms.Ease(type);
		HOTween.To(this.transform, 0.5f, parms);
	}
	
	
	void _EndMove()
	{
		currentPos = tools[currentTool];
		
	}
	
	
	
}
