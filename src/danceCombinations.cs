/*
 * Runs a dance memory game: a sequence of move names grows by two copies of a random move at a
 * time, the Animator is triggered from that sequence, and the player's move calls are checked
 * against one expected move. Start must create movesSofar before Restart, which clears score and
 * sequence and calls NextMove. Update takes the touch position on Android or the mouse position
 * elsewhere, then turns the object about its up axis. The public move methods add a point on a
 * match and trigger "fail" otherwise.
 */
using UnityEngine;
using System.Collections.Generic; 
using UnityEngine.UI;

public class danceCombinations : MonoBehaviour 
{
	public Animator anim;
	private List<string> movesSofar;
	public string nextMove;
	public string[] moves = new string[4] { "shimmy", "shake", "kick", "jump"};
	private int score;
	public Text scoreText;

	RuntimePlatform platform;
	private Vector3 virtualKeyPosition = Vector2.zero;

	public GameObject jumpSprite;
	public GameObject shakeSprite;
	public GameObject shimmySprite;
	public GameObject kickSprite;

	private int moveIterator;


	// Use this for initialization
	void Start () 
	{
		 platform = Application.platform;
		movesSofar = new List<string>();
		Restart();
		
	}
	
	// Update is called once per frame
	void Update () 
	{

		//touch input
		if(platform == RuntimePlatform.Android)
		{
			if (Input.touchCount > 0)
			{
				virtualKeyPosition = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);
			}
		}
		//mouse input
		else
		{
			if(Input.GetMouseButton(0))
			{
				virtualKeyPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y);
			}
		}

		if(Input.GetMouseButton(0))
		{
			Debug.Log(virtualKeyPosition);
			// The screen half picks the turn direction; with a width of 1080, x = 400 is below 540
			// and turns at +60 degrees per second, while x = 700 turns at -60.
			if(virtualKeyPosition.x < Screen.width/2f)
			{
				transform.Rotate( Vector3.up, Time.deltaTime * 60);
			}
			else
			{
				transform.Rotate( Vector3.up, -Time.deltaTime * 60);
			}
		}

	}

	void NextMove()
	{
	
		// Random.Range with ints excludes the upper bound, so any index of moves can come up.
		string proposedMove = moves[Random.Range(0, moves.Length)];

		string newNextMove = string.Empty;
		int next = Random.Range(0, 4);
		switch(next)
		{
			case 0:
				Debug.Log("add 2 " + proposedMove + " at end");
				movesSofar.Add(proposedMove);
				movesSofar.Add(proposedMove);

				newNextMove = proposedMove;
				break;
			case 1:
	
				Debug.Log("add 2 " + proposedMove + " in middle");
				// Each insert reads the current Count, so on a list of 4 the first copy goes to
				// index 2, Count becomes 5, and the second copy also lands at index 2, keeping the
				// pair together.
				movesSofar.Insert(movesSofar.Count/2, proposedMove);
				movesSofar.Insert(movesSofar.Count/2, proposedMove);


				// Middle and start inserts keep the previous expected move; after a start or restart
				// nextMove is empty, so the fallback below picks proposedMove.
				newNextMove = nextMove;
				break;
			case 2:
		
				Debug.Log("add 2 " + proposedMove  + " at start");
				movesSofar.Insert(0, proposedMove);
				movesSofar.Insert(0, proposedMove);

				newNextMove = nextMove;
				break;
			case 3:
				
				Debug.Log("add 2 " + proposedMove + " at either end");
				movesSofar.Insert(0, proposedMove);
				movesSofar.Add(proposedMove);
				newNextMove = proposedMove;
				break;
			default:
				break;
		
		}

		// Covers the first round, when nextMove is still empty.
		if(newNextMove == string.Empty)
		{
			newNextMove = proposedMove;
		}
		// The score label only refreshes here, not when Success adds a point.
		scoreText.text = "Score : " + score;
		PlayMoveSet();
		Debug.Log(movesSofar.ToString());
		nextMove = newNextMove;
	}

	void Restart()
	{
		score = 0;
		movesSofar.Clear();
		nextMove = string.Empty;
		NextMove();
	}

	void PlayMoveSet()
	{
		Debug.Log("Play move Set");

		moveIterator = 0;
		MoveIterator();
	}

	public void jump()
	{
		if("jump" == nextMove)
		{
			Success();
		}
		else
		{
			anim.SetTrigger("fail"); 
		}

	}

	public void shake()
	{
		if("shake" == nextMove)
		{
			Success();
		}
		else
		{
			anim.SetTrigger("fail"); 
		}
	}

	public void shimmy()
	{
		if("shimmy" == nextMove)
		{
			Success();
		}
		else
		{
			anim.SetTrigger("fail"); 
		}
	}

	public void kick()
	{
		if("kick" == nextMove)
		{
			Success();
		}
		else
		{
			anim.SetTrigger("fail"); 
		}
	}

	//plays the move set

	void MoveIterator()
	{
		// Each call advances moveIterator by one, but only triggers the move at that index while
		// the index is below Count - 1; with the two-move list of the first round, index 0 passes
		// and plays the first move.
		if(moveIterator < movesSofar.Count-1)
		{
			anim.SetTrigger(movesSofar[moveIterator]);
		}
		moveIterator++;
	}
	

	void Success()
	{
		anim.SetTrigger("Success");
		score++;
	}

	void splosion(GameObject sprite)
	{
		// The int overload of Random.Range excludes 3, so x and y are whole numbers from -3 to 2,
		// at z = -1.
		Instantiate(sprite, new Vector3( Random.Range(-3, 3), Random.Range(-3, 3), -1 ), Quaternion.identity );

	}
}
