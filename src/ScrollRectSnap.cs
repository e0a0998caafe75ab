/*
 * Snaps a horizontally scrolled panel to the button nearest the center marker, moving buttons
 * across to give a looping carousel. Start measures the button spacing and a wrap threshold. Each
 * Update shifts any button whose offset from center passes that threshold, finds the nearest
 * button and, unless a drag is active, eases the panel toward it. StartDrag and EndtDrag toggle
 * the dragging flag.
 */
using UnityEngine;

public class ScrollRectSnap : MonoBehaviour {
	public RectTransform panel;//to sroll 
	public GameObject[] bttn;
	public RectTransform center;

	/// <summary>
	/// Static, so every instance shares it.
	/// </summary>
	public static bool dragging = false;

	private float[] distance;
	private float[] distReposition;
	private int bttnDistance;
	private int minButtonnum;
	private int bttnLenght;

	private float maxDistanceToCenter;

	// Use this for initialization
	void Start () {
	
		bttnLenght = bttn.Length;
		distance = new float[bttnLenght];
		distReposition = new float[bttnLenght];
		// Spacing comes from the first two buttons, truncated to an int, so at least two buttons
		// are needed.
		bttnDistance = (int)Mathf.Abs(bttn[1].GetComponent<RectTransform> ().anchoredPosition.x - bttn[0].GetComponent<RectTransform> ().anchoredPosition.x);


		maxDistanceToCenter = center.GetComponent<RectTransform> ().position.x - bttn[bttn.Length - 1].GetComponent<RectTransform> ().position.x ;
		// The subtraction reduces to bttn[1].x minus the last button's x, taken once at Start.
		maxDistanceToCenter = maxDistanceToCenter - (center.GetComponent<RectTransform> ().position.x - bttn[1].GetComponent<RectTransform> ().position.x);
	}
	
	// Update is called once per frame
	void Update () {

		for (int i = 0; i < bttn.Length; i++) 
		{
			distReposition[i] = center.GetComponent<RectTransform>().position.x  - bttn[i].GetComponent<RectTransform>().position.x ;
			distance[i] = Mathf.Abs(distReposition[i]);
			
			// The shift spans the whole strip: five buttons spaced 200 move by 1000.
			if (distReposition [i] > maxDistanceToCenter) {

				float x = bttn [i].GetComponent<RectTransform> ().anchoredPosition.x;
				float y = bttn [i].GetComponent<RectTransform> ().anchoredPosition.y;

				Vector2 newAnchoredPos = new Vector2 
						(x + (bttnLenght * bttnDistance), y);

				bttn [i].GetComponent<RectTransform> ().anchoredPosition = newAnchoredPos;
				
			}

			if (distReposition [i] < -maxDistanceToCenter) {
				
				float x = bttn [i].GetComponent<RectTransform> ().anchoredPosition.x;
				float y = bttn [i].GetComponent<RectTransform> ().anchoredPosition.y;

				Vector2 newAnchoredPos = new Vector2 (x - (bttnLenght * bttnDistance), y);
				
				bttn [i].GetComponent<RectTransform> ().anchoredPosition = newAnchoredPos;
				
			}

			
		}

				
		float minDistance = Mathf.Min(distance); // get the min distance

		for(int a = 0; a < bttn.Length; a++)
		{
			// On ties the highest index wins, because later matches overwrite.
			if(minDistance == distance[a])
			{
				minButtonnum = a;
			}
		}

		if (!dragging) 
		{
			// Negating the button's anchored x moves the panel so that this button's offset is
			// cancelled.
			LerpToBttn(-bttn[minButtonnum].GetComponent<RectTransform>().anchoredPosition.x);
		}

	}
	void LerpToBttn(float position)
	{
		// At 60 fps this covers about a sixth of the remaining gap per frame, and at a deltaTime
		// of 0.1 or more it jumps straight there.
		float newX = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * 10f);
		Vector2 newPosition = new Vector2(newX, panel.anchoredPosition.y);
		
		panel.anchoredPosition = newPosition;
	}
	public void StartDrag()
	{
		dragging = true;
	}
	public void EndtDrag()
	{
		dragging = false;
	}
}
