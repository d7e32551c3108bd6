/*
 * Lets the pointer paint on a sprite. Start builds a private editable texture, eraseTex, from the
 * sprite, or a near-blank one the size of coverTex, and shows it. While canClear or canFill is set
 * and the job isn't done, Update draws a thick stroke from the last pointer position (from) to the
 * current one (to). The stroke either sets pixels to c or copies them from coverTex. After each
 * stroke a grid sample checks for completion; on success the whole texture is snapped to that
 * state and ClearFinish or FillFinish runs. Call setCanClear or setCanFill as a stroke begins so
 * from starts at the pointer.
 */
using UnityEngine;

public abstract class CanEraseable : MonoBehaviour {
	
	public Texture2D coverTex;
	
	public bool canClear;
	public bool canFill;
	public int R=30; //!radius to erase this radius*2 = size of X
	/// <summary>
	/// Near-transparent colour for cleared pixels. Its alpha is below the 0.01 threshold used by
	/// the checks, so these pixels count as empty.
	/// </summary>
	Color c= new Color(1,1,1,.002f);
	Vector3 adjust;
	
	SpriteRenderer render;
	Texture2D eraseTex;
	Texture2D currentTex;
	
	bool isClear;
	bool isFill;
	
	Vector3 from;
	Vector3 to;
	
	void Start ()
	{
		render = GetComponent<SpriteRenderer> ();
		if (render.sprite == null && coverTex != null)
		{
			currentTex = new Texture2D (coverTex.width, coverTex.height);
			for (int i = 0; i < currentTex.height; i++) {
				for (int j = 0; j < currentTex.width; j++) {
					currentTex.SetPixel (j, i, c);
				}
			}
			currentTex.Apply ();
		}
		else
			currentTex = render.sprite.texture;
		// Strokes change this new texture, not the sprite's own texture.
		eraseTex = new Texture2D (currentTex.width,currentTex.height);
		eraseTex.SetPixels (currentTex.GetPixels ());
		eraseTex.Apply ();
		
		render.sprite = (Sprite.Create(eraseTex,new Rect(0,0,currentTex.width,currentTex.height),new Vector2(0.5f,0.5f)));
	}
	
	public void setAdjust(Vector3 v) {
		adjust = v;
		
	}
	
	public void clearEraseTex() {
		for (int i = 0; i < eraseTex.height; i++) {
			for (int j = 0; j < eraseTex.width; j++) {
				eraseTex.SetPixel(j,i,c);
			}
		}
		eraseTex.Apply();
	}
	
	public void fillEraseTex() {
		for (int i = 0; i < eraseTex.height; i++) {
			for (int j = 0; j < eraseTex.width; j++) {
				eraseTex.SetPixel(j,i,coverTex.GetPixel(j,i));
			}
		}
		eraseTex.Apply();
	}
	
	public void setCanClear(bool bo) {
		canClear = bo;
		if (bo) 
		{
			isClear = false;
		}
		Vector3 q = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		q -= transform.position;
		// Maps the world offset to pixels at 100 per unit, with the texture centred on the object,
		// less R/2. Example: 0.1 units right of centre on a 200-wide texture with R 30 gives 10 +
		// 100 - 15 = 95.
		int pX = (int) (q.x*100) + eraseTex.width/2 - R/2;
		int pY = (int) (q.y*100) + eraseTex.height/2 - R/2;

		from.x = pX;
		from.y = pY;
	}
	
	public void setCanFill(bool bo) {
		canFill = bo;
		if (bo) 
		{
			isFill = false;
		}
		Vector3 w = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		w -= transform.position;
		int pX = (int) (w.x*100) + eraseTex.width/2 - R/2;
		int pY = (int) (w.y*100) + eraseTex.height/2 - R/2;
		
		from.x = pX;
		from.y = pY;

	}
	
	public void setFrom(Vector3 v) {
		from = v;

	}
	static Vector2 Normalize(Vector2 p) {
		float mag = p.magnitude;
		return p / mag;
	}
	
	static float GaussFalloff(float distance, float inRadius) {
		return Mathf.Clamp01(Mathf.Pow(360, -Mathf.Pow(distance / inRadius, 2.5f) - 0.01f));
	}
	
	
	void Update ()
	{
		if ((canClear && !isClear) || (canFill && !isFill))
		{
			Vector3 t = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			t = t - transform.position + adjust;
			int pX = (int) (t.x*100) + eraseTex.width/2 - R/2;
			int pY = (int) (t.y*100) + eraseTex.height/2 - R/2;

			to.x = pX;
			to.y = pY;
			
			float sqrRadius = R;
			int yMin = (int) Mathf.Clamp (Mathf.Min (from.y, to.y) - sqrRadius, 0, eraseTex.height);
			int xMin = (int) Mathf.Clamp (Mathf.Min (from.x, to.x) - sqrRadius, 0, eraseTex.width);
			float yMax = Mathf.Clamp (Mathf.Max (from.y, to.y) + sqrRadius , 0, eraseTex.height);
			float xMax = Mathf.Clamp (Mathf.Max (from.x, to.x) + sqrRadius , 0, eraseTex.width);
			
			int width = (int)( xMax - xMin);
			int height = ((int)(yMax - yMin));
			// The brush half-width is fixed whatever R is: a pixel is painted only if its squared
			// distance to the segment is at most 31 × 31 = 961.
			float in_radius = 30;
			float power = 1f;
			float sqrInRadius = in_radius * in_radius;
			float inRadius2 = (in_radius + 1) * (in_radius + 1);
			
			Color[] map_ = eraseTex.GetPixels(xMin, yMin, width, height, 0);
			// For clear, map2_ is the same array as map_. For fill it holds the same block of
			// coverTex, so painted pixels take the cover's colour.
			Color[] map2_ = map_;
			if (canFill)
				map2_ = coverTex.GetPixels(xMin, yMin, width, height, 0);
			
			Vector2 min = new Vector2(xMin, yMin);
			
			for (int j = 0; j < height; j++) 
			{
				for (int i = 0; i < width; i++) 
				{
					Vector2 pos = min + new Vector2(i, j);
					Vector2 center = pos + new Vector2(0.5f, 0.5f);
					float sqrDistanceToLine = (center - NearestPointStrict(from, to, center)).sqrMagnitude;
					
					if (sqrDistanceToLine > inRadius2) continue;
					
					if (canFill)
					{
						// Transparent cover pixels get c, which checkFill accepts, so filling
						// outside the cover's shape never blocks completion.
						if(map2_[j * width + i].a != 0)
						{
							map_[j * width + i] = map2_[j * width + i];  
							continue;
						}else
						{
							map_[j * width + i] = c;   
							continue;
						}
					}
					else if (canClear)
					{
						map_[j * width + i] = c; //!clear
						continue;
					}
				}
			}
			
			eraseTex.SetPixels (xMin, yMin, width, height, map_, 0);
			eraseTex.Apply ();
			// This stroke's end becomes the next one's start, so fast pointer moves still leave a
			// continuous line.
			from = to;

			if (!isClear && canClear)
				checkClear();
			else if (!isFill && canFill)
				checkFill();
		}
		
	}
	
	/// <summary>
	/// Samples 20 × 20 points spaced width/20 and height/20, starting half a step in. Any sample
	/// with alpha above 0.01 means not cleared yet. Example: a 200 × 100 texture samples x = 5, 15
	/// … 195 and y = 2, 7 … 97.
	/// </summary>
	public bool checkClear() {
		int xMax = eraseTex.width/20;
		int yMax = eraseTex.height/20;
		isClear = true;
		for (int i = xMax/2; i < eraseTex.width; i+=xMax) {
			for (int j = yMax/2; j < eraseTex.height; j+=yMax) {
				if (eraseTex.GetPixel(i,j).a > 0.01f )
				{
					isClear = false;
					return false;
				}
			}
		}
		clearEraseTex();
		ClearFinish();
		return true;
	}
	
	/// <summary>
	/// Same test on a coarser 5 × 5 grid. On success the whole texture is copied from coverTex, so
	/// unsampled gaps are filled too.
	/// </summary>
	public bool checkFill() {
		int xMax = eraseTex.width/5;
		int yMax = eraseTex.height/5;
		isFill = true;
		for (int i = xMax/2; i < eraseTex.width; i+=xMax) {
			for (int j = yMax/2; j < eraseTex.height; j+=yMax) {
				// A point fails if it is drawn but differs from the cover, or is less opaque than
				// the cover (not filled yet).
				if ( (eraseTex.GetPixel(i,j).a > 0.01f && eraseTex.GetPixel(i,j) != coverTex.GetPixel(i,j)) || eraseTex.GetPixel(i,j).a < coverTex.GetPixel(i,j).a )
				{
					isFill = false;
					return false;
				}
			}
		}
		fillEraseTex();
		FillFinish();
		return true;
	}
	
	public void setCoverTex(Texture2D _cover) {
		coverTex = _cover;
	}
	public abstract void ClearFinish();
	public abstract void FillFinish();
	/// <summary>
	/// Returns the point on the segment closest to point; Update uses it for each pixel's distance
	/// to the stroke.
	/// </summary>
	static Vector2 NearestPointStrict(Vector2 lineStart, Vector2 lineEnd, Vector2 point)
	{
		Vector2 fullDirection = lineEnd - lineStart;
		// A stroke that has not moved is a single point, so the brush stays round.
		if (fullDirection == Vector2.zero) return lineStart;
		Vector2 lineDirection = Normalize(fullDirection);
		float closestPoint = Vector2.Dot(point - lineStart, lineDirection) / Vector2.Dot(lineDirection, lineDirection);
		// Clamping keeps the nearest point on the segment.
		return lineStart + Mathf.Clamp(closestPoint, 0.0f, fullDirection.magnitude) * lineDirection;
	}
}
