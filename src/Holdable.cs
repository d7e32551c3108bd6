using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Base for draggable objects that follow the pointer and return to an origin when let go.
/// </summary>
public abstract class Holdable : MonoBehaviour {
	public EaseType type = EaseType.EaseInOutBack;
	public bool enableReset = true;
	public bool enableBoxWhenHold = true;
	public float timereset = 0.1f;
	BoxCollider2D box;
	public Transform originPos;
	bool isHold;
	protected Vector3 origin;//vi tri den
	Vector3 prepos;//vi tri trc da keo
	bool isEndMove;


	/// <summary>
	/// goi truoc khi bat dau su kien start()
	/// </summary>
	public abstract void Prepare ();


	void Awake(){
		// Runs before the origin is read, so a subclass may set originPos or move the object here.
		Prepare();
		if (originPos == null) {
			origin = transform.position;
		} else {
			origin = originPos.position;
		}
		box = GetComponent<BoxCollider2D> ();
	}
	/// <summary>
	/// goi khi ban dau hold
	/// </summary>
	public abstract void StartHold ();
	/// <summary>
	/// goi khi dang hold
	/// </summary>
	public abstract void Moving ();
	
	
	/// <summary>
	/// goi khi tha tay khi di chuyen ve vi tri chinh xac
	/// </summary>
	public abstract void EndMove ();
	/// <summary>
	/// goi moi lan gpu update duoc thuc hien
	/// </summary>
	public abstract void Holding ();
	/// <summary>
	/// goi khi buong hold
	/// </summary>
	public abstract void FinishHold ();
	
	/// <summary>
	/// goi khi ve vi tri chinh xac khi buong tay
	/// </summary>
	public abstract void End ();
	void OnMouseDown(){
		// Stops any return tween so it does not fight the drag.
		HOTween.Kill (transform);
		isHold = true;
		isEndMove = false;
		prepos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Uses the object's own z so the comparison with the pointer in Update is not thrown off
		// by depth.
		prepos.z = transform.position.z;
		if (!enableBoxWhenHold) {
			box.enabled = false;
		}

		AudioManager.ins.PlayMusic ("ui",0);
		StartHold ();
	}
	void OnMouseUp(){
		if (isHold) {
			isHold = false;
			isEndMove = true;
			if(!enableBoxWhenHold){
				box.enabled = true;
			}
			FinishHold ();
		}
	}

	// Update is called once per frame
	void Update () {
		if (isHold) {
			Vector3 screenPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			screenPos.z = transform.position.z;
			transform.position = screenPos;
			Holding();

			// Moving fires only on frames where the pointer actually moved.
			if(prepos != screenPos){
				Moving ();
			}
			prepos = screenPos;
		} else {
			// The origin follows originPos if that target moves.
			if(originPos!= null && Vector3.Distance(origin,originPos.position) != 0){
				origin = originPos.position;
			}
			// Returns at 10 units per second; EndMove fires once on arrival, and only after a
			// mouse release.
			transform.position = Vector3.MoveTowards(transform.position,origin,Time.deltaTime*10);
			if(transform.position == origin && isEndMove){
				isEndMove = false;
				EndMove();
			}
		}
	}
	public void reset(){
		// The collider stays off for the whole 1 second tween.
		box.enabled = false;
		TweenParms param = new TweenParms ();
		param.Prop ("position", origin);
		param.Ease (type);
		
		param.OnComplete (_endreset);
		HOTween.To (transform, 1f, param);
	}
	void _endreset(){
		// reset turned the collider off whatever enableBoxWhenHold is, so it comes back on here.
		box.enabled = true;
		End ();
	}

	public void reset_whenrelease(){
		
		box.enabled = false;
		TweenParms param = new TweenParms ();
		param.Prop ("position", origin);
		param.Ease (type);
		
		param.OnComplete (_endreset);
		HOTween.To (transform, 1f, param);
	}
	void _endreset_whenrelease(){
		End ();
	}

	public void releaseHold(){
		// Ends a hold from code. isEndMove is not set, so EndMove will not fire.
		FinishHold ();
		isHold = false;
		if (enableReset)
			reset_whenrelease ();
		else
			_endreset_whenrelease ();
	}
}
